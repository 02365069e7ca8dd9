// Stand-in for the Unity 3.x engine: the immediate-mode GUI, plain. TextArea gives back its text
// plus what was typed this frame while it has the keyboard focus (the area clicked last); Button
// is true in the frame the host clicks inside it; nothing is drawn, but the labels of the last
// OnGUI pass are kept for the host to read (EngineHost.Labels).
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState { public Color textColor; public Texture2D background; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public int fontSize;
		public bool wordWrap;
	}
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(), button = new GUIStyle(), window = new GUIStyle(); }

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static Color color = new Color(1, 1, 1, 1);
		static Vector2? click;
		static Rect? focus;
		internal static readonly List<(Rect position, string text)> shownLabels = new List<(Rect, string)>();

		internal static void Click(Vector2 at) { click = at; }
		internal static void BeginFrame() { shownLabels.Clear(); }
		static bool Clicked(Rect r) { return click.HasValue && r.Contains(click.Value); }

		public static string TextArea(Rect position, string text)
		{
			if (Clicked(position)) focus = position;
			return focus.HasValue && focus.Value.Equals(position) ? text + Input.inputString : text;
		}
		public static void Label(Rect position, string text) { shownLabels.Add((position, text)); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static bool Button(Rect position, string text) { return Clicked(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(position); }
		public static void DrawTexture(Rect position, Texture image) { }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			func(id);
			return clientRect;
		}
		internal static void EndFrame() { click = null; }
		internal static void Reset() { click = null; focus = null; skin = null; shownLabels.Clear(); }
	}
}
