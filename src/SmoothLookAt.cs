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
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float damping = 6.0f;
    public bool smooth = true;
    
    public virtual void LateUpdate()
    {
        if (target)
        {
            if (smooth)
            {
                // Turns by a fraction of damping times frame time each frame. With damping 6 at 60
                // fps that is 10% of the remaining angle, and Slerp clamps a factor above 1 to a
                // full snap.
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                // Faces the target at once, with no damping.
                transform.LookAt(target);
            }
        }
    }
    
    public virtual void Start()
    {
        // Freezing rotation stops physics from turning the body, so only this script sets its
        // rotation.
        if (rigidbody)
        {
            rigidbody.freezeRotation = true;
        }
    }
    
	public virtual void Main() {}
}
