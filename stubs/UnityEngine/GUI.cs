// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle): it draws
// nothing. Each OnGUI pass records what was drawn in EngineHost.LastGUI, and a control that the host
// clicked answers clicked in the next pass. GUILayout stacks its controls down the current area or
// window, 20 px each, 10 px in from a window's sides.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle GetStyle(string styleName) { return new GUIStyle { name = styleName }; }
	}

	public sealed class GUILayoutOption
	{
		internal float width;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		static GUISkin _skin;
		static readonly GUISkin builtinSkin = new GUISkin { name = "builtin" };
		public static Color color = Color.white, contentColor = Color.white;

		/// <summary>Null gives the built-in skin.</summary>
		public static GUISkin skin { get { return _skin ?? builtinSkin; } set { _skin = value; } }

		public static bool Button(Rect position, string text) { return EngineHost.Control("Button", text, position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return EngineHost.Control("Button", image ? image.name : null, position); }
		public static void Box(Rect position, string text, GUIStyle style) { EngineHost.Draw("Box", text, position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { EngineHost.Draw("Texture", image ? image.name : null, position); }
		/// <summary>
		/// Does nothing here; in Unity it raises the window above the others.
		/// </summary>
		public static void BringWindowToFront(int windowID) {}

		/// <summary>
		/// Calls the window function once and returns the rect as given; in Unity the returned rect
		/// changes when the player drags the window.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			EngineHost.Draw("Window", text, clientRect);
			GUILayout.Begin(new Rect(0, 0, clientRect.width, clientRect.height), 20, 10);
			func(id);
			GUILayout.End();
			return clientRect;
		}
	}

	public static class GUILayoutUtility
	{
		internal static Rect last;
		public static Rect GetLastRect() { return last; }
	}

	public static class GUILayout
	{
		struct Area { public Rect rect; public float y, padding; }
		static readonly Stack<Area> areas = new Stack<Area>();
		static Area current;

		internal static void Reset() { areas.Clear(); current = new Area { rect = new Rect(0, 0, Screen.width, Screen.height) }; }
		internal static void Begin(Rect rect, float top, float padding) { areas.Push(current); current = new Area { rect = rect, y = rect.y + top, padding = padding }; }
		internal static void End() { if (areas.Count > 0) current = areas.Pop(); }

		static Rect Next(GUILayoutOption[] options)
		{
			float width = current.rect.width - 2 * current.padding;
			foreach (GUILayoutOption o in options) if (o != null) width = o.width;
			Rect r = new Rect(current.rect.x + current.padding, current.y, width, 20);
			current.y += 20;
			return GUILayoutUtility.last = r;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }
		public static void BeginArea(Rect screenRect) { Begin(screenRect, 0, 0); }
		public static void EndArea() { End(); }
		/// <summary>
		/// These groups are empty here, so controls inside a horizontal group still stack downward,
		/// where Unity lays them side by side.
		/// </summary>
		public static void BeginHorizontal(params GUILayoutOption[] options) {}
		public static void EndHorizontal() {}
		public static void BeginVertical(params GUILayoutOption[] options) {}
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) {}
		public static void EndVertical() {}
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() {}
		public static void FlexibleSpace() {}
		public static void Space(float pixels) { current.y += pixels; }
		public static void Label(string text, params GUILayoutOption[] options) { EngineHost.Draw("Label", text, Next(options)); }
		public static void Label(Texture image, params GUILayoutOption[] options) { EngineHost.Draw("Label", image ? image.name : null, Next(options)); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { EngineHost.Draw("Box", text, Next(options)); }
		public static bool Button(string text, params GUILayoutOption[] options) { return EngineHost.Control("Button", text, Next(options)); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return Button(text, options); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return EngineHost.Control("Toggle", text, Next(options)) ? !value : value; }
	}
}
