using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the tests: a fresh world, objects whose fields are set before Awake
/// as a scene's saved fields are, and frames.
/// </summary>
static class Scene
{
	public static void Reset()
	{
		EngineHost.Reset();
		GameManager.displayFPS = false;
		GameManager.showReflection = true;
		GameManager.engineLoad = 0;
		GameManager.paused = false;
		showfps.FPSTOOLOW = false;
	}

	public static T Add<T>(string name, Action<T> set) where T : Component
	{
		GameObject go = new GameObject(name) { active = false };
		T component = go.AddComponent<T>();
		set(component);
		go.active = true;
		return component;
	}

	public static GameObject Part(string name, Transform parent, Vector3 localPosition, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	public static void Frames(int count, float deltaTime)
	{
		for (int i = 0; i < count; i++) EngineHost.Frame(deltaTime);
	}

	public static bool Shows(string text)
	{
		return EngineHost.LastGUI.Exists(d => d.text == text);
	}

	/// <summary>The languages, so the GUI scripts can translate.</summary>
	public static languageManager Languages()
	{
		return new GameObject("languages").AddComponent<languageManager>();
	}
}
