// Stand-in for the host program, the Unity engine's player loop: the controls that the example and
// the tests use to play the engine's part (reset the world, run frames, give input, click, set the
// platform and the screen, build levels) and to read what the scripts did.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Boo.Lang.Runtime;

namespace UnityEngine
{
	/// <summary>One thing drawn in an OnGUI pass: its kind (Window, Label, Button, Toggle, Box, Texture), text or texture name, and rect.</summary>
	public class Drawn
	{
		public string kind, text;
		public Rect rect;
		public override string ToString() { return kind + " \"" + text + "\" " + rect; }
	}

	public static class EngineHost
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float next, rate; }
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly Dictionary<int, float> streamProgress = new Dictionary<int, float>();
		internal static HashSet<string> keysDown = new HashSet<string>(), keysNext = new HashSet<string>();
		internal static string[] joystickNames = new string[0];
		internal static bool inputReset;
		internal static int pendingLevel = -1;
		static string pendingClick;

		public static SystemLanguage systemLanguage;
		public static RuntimePlatform platform;
		public static bool isWebPlayer;
		public static int screenWidth, screenHeight;
		/// <summary>What builds each level when Application.LoadLevel asks for it.</summary>
		public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();
		public static readonly List<string> Log = new List<string>(), OpenedURLs = new List<string>(), EvaluatedScripts = new List<string>();
		public static List<Drawn> LastGUI = new List<Drawn>();
		public static int LoadedLevel;
		public static bool QuitRequested;

		static EngineHost() { Reset(); }

		/// <summary>Ends every object and puts time, input, settings and records back to their start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.Destroy();
			objects.Clear(); invokes.Clear(); axes.Clear(); streamProgress.Clear(); keysDown.Clear(); keysNext.Clear();
			Levels.Clear(); Log.Clear(); OpenedURLs.Clear(); EvaluatedScripts.Clear(); LastGUI.Clear(); PlayerPrefs.ints.Clear();
			joystickNames = new string[0];
			inputReset = QuitRequested = isWebPlayer = false;
			pendingLevel = -1; LoadedLevel = 0; pendingClick = null;
			systemLanguage = SystemLanguage.English;
			platform = RuntimePlatform.LinuxPlayer;
			screenWidth = 1024; screenHeight = 768;
			Time.deltaTime = Time.time = Time.realtimeSinceStartup = 0;
			GUI.skin = null; GUI.color = GUI.contentColor = Color.white;
			AudioListener.volume = 1;
			Physics.solverIterationCount = 6;
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		/// <summary>The key goes down in the next frame.</summary>
		public static void PressKey(string name) { keysNext.Add(name); }
		public static void SetJoystickNames(params string[] names) { joystickNames = names; }
		public static void SetStreamProgress(int level, float progress) { streamProgress[level] = progress; }
		/// <summary>The Button or Toggle showing this text or texture name answers clicked in the next OnGUI pass.</summary>
		public static void Click(string textOrTextureName) { pendingClick = textOrTextureName; }

		/// <summary>Runs one frame: Start where due, Update, due invokes, LateUpdate, OnGUI, then a level load asked for.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			keysDown = keysNext;
			keysNext = new HashSet<string>();
			inputReset = false;
			foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in Live()) if (b.started) Send(b, "Update");
			foreach (Invocation i in invokes.ToArray())
				if (invokes.Contains(i) && i.target && Time.time >= i.next) { i.next += i.rate; Send(i.target, i.method); }
			foreach (MonoBehaviour b in Live()) if (b.started) Send(b, "LateUpdate");
			LastGUI = new List<Drawn>();
			GUILayout.Reset();
			foreach (MonoBehaviour b in Live()) Send(b, "OnGUI");
			pendingClick = null;
			if (pendingLevel >= 0) LoadLevel();
		}

		static void LoadLevel()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
				if (go && go.transform.parent == null && (go.hideFlags & HideFlags.DontSave) == 0) go.Destroy();
			invokes.RemoveAll(i => !i.target);
			LoadedLevel = level;
			Action build;
			if (Levels.TryGetValue(level, out build)) build();
		}

		/// <summary>The enabled behaviours on active objects, each checked again when its turn comes.</summary>
		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b && b.enabled && go.activeInHierarchy) yield return b;
				}
		}

		internal static void Draw(string kind, string text, Rect rect) { LastGUI.Add(new Drawn { kind = kind, text = text, rect = rect }); }

		internal static bool Control(string kind, string text, Rect rect)
		{
			Draw(kind, text, rect);
			if (pendingClick == null || pendingClick != text) return false;
			pendingClick = null;
			return true;
		}

		/// <summary>Calls the named method taking the arguments, or taking none; false when the target has neither.</summary>
		internal static bool Send(object target, string methodName, params object[] args)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != methodName || (ps.Length != args.Length && ps.Length != 0)) continue;
				object[] values = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++) values[i] = RuntimeServices.Coerce(args[i], ps[i].ParameterType);
				try { m.Invoke(target, values); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return true;
			}
			return false;
		}

		internal static Type FindType(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == className && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("Can't add component because class '" + className + "' doesn't exist!");
		}
	}
}
