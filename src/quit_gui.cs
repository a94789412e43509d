using System;


using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class quit_gui : MonoBehaviour
{
	public virtual void OnGUI()
	{
		GUI.skin = help_gui.CurrentGUISkin;
		GUILayout.BeginArea(new Rect((float)(Screen.width - 100), (float)10, (float)90, (float)20));
		GUILayout.BeginHorizontal((GUILayoutOption[])new GUILayoutOption[0]);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical((GUILayoutOption[])new GUILayoutOption[0]);
		GUILayout.FlexibleSpace();
		GUILayout.Label(languageManager.translate("Quit"), (GUILayoutOption[])new GUILayoutOption[0]);
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		// The toggle is drawn as on every frame; a click returns false for that frame only, which
		// quits. Application.Quit is ignored in the editor.
		if (!GUILayout.Toggle(true, string.Empty, (GUILayoutOption[])new GUILayoutOption[0]))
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
