/*
 * Orbits this object around a target in LateUpdate. Yaw and pitch build up from the InputBroker
 * view axes, and the scroll wheel changes the distance. Pitch and distance are clamped, and the
 * object is then placed at that distance behind the target along the resulting rotation.
 */
using System;


using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbit : MonoBehaviour
{
	public Transform target;

	public float distance = 10;

	public float xSpeed = 250;

	public float ySpeed = 120;

	public int scrollSpeed = 2;

	//
	// Limits
	//
	public int yMinLimit = -20;

	public int yMaxLimit = 80;

	public int distanceMinLimit = 1;

	public int distanceMaxLimit = 50;

	private float x;

	private float y;

	public virtual void Start()
	{
		Vector3 angles = transform.eulerAngles;
		// x stores yaw (Euler y) and y stores pitch (Euler x), matching their use in
		// Quaternion.Euler(y, x, 0).
		x = angles.y;
		y = angles.x;
		// Freezing rotation stops physics from turning the object against the orbit.
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
	}

	public virtual void LateUpdate()
	{
		if (target)
		{
			x += InputBroker.viewX * xSpeed * 0.02f;
			y -= InputBroker.viewY * ySpeed * 0.02f;
			distance = Mathf.Clamp(distance - Input.GetAxis("Scrollwheel") * scrollSpeed, distanceMinLimit, distanceMaxLimit);
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// With identity rotation and distance 10, the object sits at the target position plus
			// (0, 0, -10).
			Vector3 position = rotation * new Vector3(0, 0, -distance) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}

	public static float ClampAngle(float angle, float min, float max)
	{
		// The angle is wrapped by 360 only once, and only when it lies outside ±360. For example,
		// -370 becomes -10, which then stays inside the -20 to 80 pitch clamp.
		if (!(angle >= -360))
		{
			angle += 360;
		}
		if (!(angle <= 360))
		{
			angle -= 360;
		}
		return Mathf.Clamp(angle, min, max);
	}

	public virtual void Main()
	{
	}
}
