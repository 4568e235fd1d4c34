// Stand-in for Unity's immediate-mode GUI (not rebuilt): each control records what it draws, with
// its on-screen rect after the enclosing groups and scroll views, into Engine.drawn; a Button is
// pressed when the host's click point falls inside what shows of it, in that pass only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public RectOffset margin = new RectOffset();

		public static implicit operator GUIStyle(string name)
		{
			var style = GUI.skin.FindStyle(name);
			if (style == null) Debug.LogError("Unable to find style '" + name + "' in skin");
			return style ?? new GUIStyle { name = name };
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" }, button = new GUIStyle { name = "button" };
		public GUIStyle box = new GUIStyle { name = "box" }, textField = new GUIStyle { name = "textfield" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle FindStyle(string name) => new[] { label, button, box, textField }.Concat(customStyles)
			.FirstOrDefault(s => string.Equals(s.name, name, System.StringComparison.OrdinalIgnoreCase));
	}

	public static class GUI
	{
		static readonly GUISkin builtIn = new GUISkin();
		static GUISkin current;
		internal static readonly Stack<(Vector2 origin, Rect clip)> areas = new Stack<(Vector2, Rect)>();

		public static GUISkin skin { get => current ?? builtIn; set => current = value; }

		internal static void Begin()
		{
			current = null;
			areas.Clear();
			areas.Push((Vector2.zero, new Rect(0, 0, Screen.width, Screen.height)));
		}

		public static void BeginGroup(Rect r) => Push(r, Vector2.zero);
		public static void EndGroup() => areas.Pop();
		/// <summary>
		/// Returns the scroll position it was given, so views never scroll here. Unity returns the
		/// position after the user drags.
		/// </summary>
		public static Vector2 BeginScrollView(Rect r, Vector2 scroll, Rect view) { Push(r, scroll); return scroll; }
		public static void EndScrollView() => areas.Pop();

		public static void Label(Rect r, string text) => Draw("Label", r, text, skin.label);
		public static void Label(Rect r, string text, GUIStyle style) => Draw("Label", r, text, style);
		public static void Box(Rect r, string text) => Draw("Box", r, text, skin.box);
		public static void Box(Rect r, string text, GUIStyle style) => Draw("Box", r, text, style);
		public static bool Button(Rect r, string text) => Draw("Button", r, text, skin.button);
		public static bool Button(Rect r, string text, GUIStyle style) => Draw("Button", r, text, style);

		static Rect OnScreen(Rect r) { var o = areas.Peek().origin; return new Rect(o.x + r.x, o.y + r.y, r.width, r.height); }

		static Rect Intersect(Rect a, Rect b)
		{
			float x = System.Math.Max(a.x, b.x), y = System.Math.Max(a.y, b.y);
			return new Rect(x, y, System.Math.Min(a.x + a.width, b.x + b.width) - x, System.Math.Min(a.y + a.height, b.y + b.height) - y);
		}

		static void Push(Rect r, Vector2 scroll)
		{
			var s = OnScreen(r);
			areas.Push((new Vector2(s.x - scroll.x, s.y - scroll.y), Intersect(areas.Peek().clip, s)));
		}

		static bool Draw(string kind, Rect r, string text, GUIStyle style)
		{
			var s = OnScreen(r);
			var shown = Intersect(areas.Peek().clip, s);
			if (shown.width <= 0 || shown.height <= 0) return false;
			Engine.drawn.Add($"{kind} \"{text}\" ({style.name}, {style.fontSize}px) at {s.x:0.#},{s.y:0.#} {s.width:0.#}x{s.height:0.#}");
			// Unity reports a press on the mouse-up that follows a mouse-down on the button; here
			// one host click point stands for both.
			return Engine.click is Vector2 p && shown.Contains(p);
		}
	}

	public static class GUIUtility
	{
		public static Vector2 ScreenToGUIPoint(Vector2 p)
		{
			var o = GUI.areas.Count > 0 ? GUI.areas.Peek().origin : Vector2.zero;
			return new Vector2(p.x - o.x, p.y - o.y);
		}
	}
}
