using System;


using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbit : MonoBehaviour
{
	public Transform target;

	public float distance = (float)10;

	public float xSpeed = (float)250;

	public float ySpeed = (float)120;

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
		Vector3 angles = ((Component)this).transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		if ((UnityEngine.Object)((Component)this).rigidbody)
		{
			((Component)this).rigidbody.freezeRotation = true;
		}
	}

	public virtual void LateUpdate()
	{
		if ((UnityEngine.Object)target)
		{
			// Turn is per frame and not scaled by frame time; full input with xSpeed 250 turns 5
			// degrees a frame.
			x += InputBroker.viewX * xSpeed * (float)0.02;
			y -= InputBroker.viewY * ySpeed * (float)0.02;
			distance = Mathf.Clamp(distance - Input.GetAxis("Scrollwheel") * (float)scrollSpeed, (float)distanceMinLimit, (float)distanceMaxLimit);
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler(y, x, (float)0);
			// The camera sits distance units behind the target along its own view direction, so it
			// faces the target.
			Vector3 position = rotation * new Vector3((float)0, (float)0, 0 - distance) + target.position;
			((Component)this).transform.rotation = rotation;
			((Component)this).transform.position = position;
		}
	}

	public static float ClampAngle(float angle, float min, float max)
	{
		// Only one 360 degree wrap is applied before clamping: -400 becomes -40, then -20 with the
		// default limits.
		if (!(angle >= -360))
		{
			angle += (float)360;
		}
		if (!(angle <= (float)360))
		{
			angle -= (float)360;
		}
		return Mathf.Clamp(angle, min, max);
	}

	public virtual void Main()
	{
	}
}
