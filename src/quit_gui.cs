/*
 * Draws a small Quit label and toggle in the top-right corner every frame, using the shared skin,
 * and quits the application when the toggle is clicked.
 */
using System;


using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class quit_gui : MonoBehaviour
{
	public virtual void OnGUI()
	{
		GUI.skin = help_gui.CurrentGUISkin;
		GUILayout.BeginArea(new Rect(Screen.width - 100, 10, 90, 20));
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.Label(languageManager.translate("Quit"));
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		// The toggle is always drawn as on, so it returns false only on the frame it is clicked.
		if (!GUILayout.Toggle(true, string.Empty))
		{
			print("quit");
			Application.Quit();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	public virtual void Main()
	{
	}
}
