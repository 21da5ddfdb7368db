// Stand-in for the engine's immediate-mode GUI (UnityEngine): layout calls only group; each
// frame's labels and buttons are recorded in draw order for the host to print, and a button
// returns true in the frame after the host pressed it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleLeft, MiddleCenter
	}

	public class Font : Object
	{
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
		public Font font;
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle (), label = new GUIStyle ();
	}

	public class GUILayoutOption
	{
	}

	public struct GUIControl
	{
		public bool isButton;
		public string text;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static GUISkin skin = new GUISkin ();
		static List<GUIControl> drawing = new List<GUIControl> ();
		static int pressed = -1, pressNext = -1;

		// The controls of the last frame, in draw order.
		public static List<GUIControl> controls = new List<GUIControl> ();

		// Presses the control at this index of the last frame's list, in the next frame.
		public static void press (int index) { pressNext = index; }

		internal static void beginFrame ()
		{
			drawing = new List<GUIControl> ();
			pressed = pressNext;
			pressNext = -1;
		}

		internal static void endFrame () { controls = drawing; }

		internal static bool draw (bool isButton, string text)
		{
			drawing.Add (new GUIControl { isButton = isButton, text = text });
			return isButton && drawing.Count - 1 == pressed;
		}
	}

	public static class GUILayout
	{
		public static bool Button (string text, params GUILayoutOption[] options) { return GUI.draw (true, text); }
		public static void Label (string text, params GUILayoutOption[] options) { GUI.draw (false, text); }
		public static void Label (string text, GUIStyle style, params GUILayoutOption[] options) { GUI.draw (false, text); }
		public static void BeginArea (Rect area) { }
		public static void EndArea () { }
		public static void BeginHorizontal () { }
		public static void EndHorizontal () { }
		public static void BeginVertical () { }
		public static void EndVertical () { }
		public static void FlexibleSpace () { }
		public static void Space (float pixels) { }
		public static GUILayoutOption MinWidth (float width) { return new GUILayoutOption (); }
		public static GUILayoutOption MaxWidth (float width) { return new GUILayoutOption (); }
		public static GUILayoutOption MinHeight (float height) { return new GUILayoutOption (); }
		public static GUILayoutOption MaxHeight (float height) { return new GUILayoutOption (); }
	}
}
