// Stand-in for the Unity engine's static services: Time, Input, Screen, PlayerPrefs (an in-memory
// store), Application (level loads go to the host; quitting and opening addresses are recorded and
// printed, never done) and Debug (written out and kept for the host).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return EngineHost.screenWidth; } }
		public static int height { get { return EngineHost.screenHeight; } }
	}

	public static class Input
	{
		/// <summary>After ResetInputAxes every axis and key reads zero until the next frame.</summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return !EngineHost.inputReset && EngineHost.axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKeyDown(string name) { return !EngineHost.inputReset && EngineHost.keysDown.Contains(name); }
		public static void ResetInputAxes() { EngineHost.inputReset = true; }
		public static string[] GetJoystickNames() { return (string[])EngineHost.joystickNames.Clone(); }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage { get { return EngineHost.systemLanguage; } }
		public static RuntimePlatform platform { get { return EngineHost.platform; } }
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return EngineHost.isWebPlayer; } }

		/// <summary>The level is loaded at the end of the current frame.</summary>
		public static void LoadLevel(int index) { EngineHost.pendingLevel = index; }

		public static float GetStreamProgressForLevel(int levelIndex)
		{
			float progress;
			return EngineHost.streamProgress.TryGetValue(levelIndex, out progress) ? progress : 1;
		}

		public static void Quit() { EngineHost.QuitRequested = true; Console.WriteLine("[Application.Quit]"); }
		public static void OpenURL(string url) { EngineHost.OpenedURLs.Add(url); Console.WriteLine("[Application.OpenURL] " + url); }
		public static void ExternalEval(string script) { EngineHost.EvaluatedScripts.Add(script); Console.WriteLine("[Application.ExternalEval] " + script); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Log.Add(message + ""); Console.WriteLine(message); }
		public static void LogError(object message) { EngineHost.Log.Add(message + ""); Console.WriteLine("Error: " + message); }
	}

	public enum SystemLanguage { English, French, German, Russian, Spanish, Unknown }
	public enum RuntimePlatform { WindowsPlayer, WindowsWebPlayer, LinuxPlayer }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
}
