using System;
using UnityEngine;

/// <summary>
/// The one place the scripts read input through; every read is passed on to Input.
/// </summary>
[Serializable]
public class InputBroker
{
	public static float viewX { get { return Input.GetAxis("Mouse X"); } }

	public static float viewY { get { return Input.GetAxis("Mouse Y"); } }

	/// <summary>
	/// True in the frame the key goes down.
	/// </summary>
	public static bool getCharDown(string aChar)
	{
		return Input.GetKeyDown(aChar);
	}

	public static void ResetInputAxes()
	{
		Input.ResetInputAxes();
	}

	public static float GetAxis(string axisName)
	{
		return Input.GetAxis(axisName);
	}
}
