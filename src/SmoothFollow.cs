using System;
using UnityEngine;
/*
This camera smoothes out rotation around the y-axis and height.
Horizontal Distance to the target is always fixed.

There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.

For every of those smoothed values we calculate the wanted value and the current value.
Then we smooth it using the Lerp function.
Then we apply the smoothed values to the transform's position.
*/

// The target we are following
[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    // The distance in the x-z plane to the target
    public float distance = 10.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;
    // How much we 
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    
    /// <summary>
    /// Runs in LateUpdate so the camera reads the target after it has moved this frame.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (!target)
        {
            return ;
        }
        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        // LerpAngle below takes the short way across 0/360, so going from 350 to 10 turns 20
        // degrees, not 340. The factor is damping times frame time: with rotationDamping 3 at 60
        // fps, each frame closes 5% of the gap. Lerp clamps a factor above 1, so a frame longer
        // than a third of a second snaps straight to the wanted angle.
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // The rotation is only about y, so this offset stays in the x-z plane and the horizontal
        // distance is exactly distance at any height.
        transform.position = transform.position - currentRotation * Vector3.forward * distance;
        // Set the height of the camera
        Vector3 position = transform.position;
        // Vector3 is a value type, so the position is copied, changed and assigned back. Setting
        // transform.position.y directly would not compile in C#.
        position.y = currentHeight;
        transform.position = position;
        // Comes last so the camera aims from its final position this frame.
        transform.LookAt(target);
    }
    
	public virtual void Main() {}
}
