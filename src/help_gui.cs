using System;
using UnityEngine;

/// <summary>
/// Holds the skin the GUI scripts draw with, and shows the frame-rate window once showfps asks for
/// it.
/// </summary>
[Serializable]
public class help_gui : MonoBehaviour
{
	/// <summary>
	/// Null draws with the built-in skin.
	/// </summary>
	public static GUISkin CurrentGUISkin;

	private static bool _showFrameRateIssue;

	public static void showFrameRateIssue()
	{
		_showFrameRateIssue = true;
	}

	public virtual void OnGUI()
	{
		if (!_showFrameRateIssue)
			return;
		GUI.skin = CurrentGUISkin;
		GUI.Window(3, new Rect(Screen.width / 2 - 150, Screen.height / 2 - 150, 300, 300), doFrameRateIssueWindow, languageManager.translate("Frame rate issue"), GUI.skin.GetStyle("window"));
	}

	public virtual void doFrameRateIssueWindow(int windowID)
	{
		GUILayout.BeginVertical();
		GUILayout.Label(languageManager.translate("__SLOWFPSWARNING__"));
		GUILayout.Label(languageManager.translate("What now?"));
		GUILayout.Label(languageManager.translate(Application.isWebPlayer ? "__SLOWFPSWEBWARNING__" : "__SLOWFPSEXEWARNING__"));
		if (GUILayout.Button(languageManager.translate("Continue")))
		{
			_showFrameRateIssue = false;
		}
		GUILayout.EndVertical();
	}
}
