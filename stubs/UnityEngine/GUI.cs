// Stands in for the Unity engine: the immediate-mode GUI (debug panels). The headless player never
// draws and no input reaches a control, so a button is not pressed and a field returns what it shows.
using System;

namespace UnityEngine
{
	public enum EventType { MouseUp = 1, Repaint = 7, Layout = 8 }

	public sealed partial class Event
	{
		// Set only while the engine hands an event to OnGUI, which the headless player never does.
		public static Event current { get; set; }

		public EventType type { get; set; }
	}

	public partial class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
		public Texture2D background { get; set; }
	}

	public partial class GUIStyle
	{
		public GUIStyle() {}
		/// <summary>
		/// Copies only fontSize, wordWrap and the normal state, so name, margin, fixedWidth and
		/// fixedHeight keep their defaults, while Unity copies every setting of the style.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			wordWrap = other.wordWrap;
			normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
		}

		/// <summary>
		/// Makes a new, empty style that only carries the name, while Unity looks that name up in
		/// the current skin.
		/// </summary>
		public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }

		public string name { get; set; } = "";
		public int fontSize { get; set; }
		public bool wordWrap { get; set; }
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		public RectOffset margin { get; set; } = new RectOffset();
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public partial class RectOffset
	{
		public RectOffset() {}
		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }
	}

	// A font: nothing is rasterized, so asking for characters leaves nothing to do.
	public partial class Font : Object
	{
		public void RequestCharactersInTexture(string characters) {}
	}

	public sealed partial class GUISkin : ScriptableObject
	{
		public Font font { get; set; }
		public GUIStyle box { get; set; } = new GUIStyle { name = "box" };
		public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
		public GUIStyle toggle { get; set; } = new GUIStyle { name = "toggle" };
		public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
		public GUIStyle textField { get; set; } = new GUIStyle { name = "textfield" };
		public GUIStyle textArea { get; set; } = new GUIStyle { name = "textarea" };
		public GUIStyle verticalScrollbar { get; set; } = new GUIStyle { name = "verticalscrollbar" };
		public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle { name = "verticalscrollbarthumb" };
		public GUIStyle horizontalScrollbar { get; set; } = new GUIStyle { name = "horizontalscrollbar" };
		public GUIStyle horizontalScrollbarThumb { get; set; } = new GUIStyle { name = "horizontalscrollbarthumb" };
	}

	public static partial class GUI
	{
		static GUISkin m_Skin;

		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static GUISkin skin
		{
			get { return m_Skin ?? (m_Skin = ScriptableObject.CreateInstance<GUISkin>()); }
			set { m_Skin = value; }
		}

		public static void Box(Rect position, string text) {}
		public static void Label(Rect position, string text) {}
		public static bool Button(Rect position, string text) { return false; }
	}

	public sealed partial class GUILayoutOption
	{
		internal readonly float value;
		internal GUILayoutOption(float value) { this.value = value; }
	}

	public partial class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(width); }

		public static void Label(string text, params GUILayoutOption[] options) {}
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) {}
		public static void Box(string text, params GUILayoutOption[] options) {}
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return false; }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return value; }
		public static string TextField(string text, params GUILayoutOption[] options) { return text; }
		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return text; }
		public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
		public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) { return text; }
		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return selected; }
		public static void Space(float pixels) {}
		public static void BeginHorizontal(params GUILayoutOption[] options) {}
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) {}
		public static void EndHorizontal() {}
		public static void BeginVertical(params GUILayoutOption[] options) {}
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) {}
		public static void EndVertical() {}
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style) { return scrollPosition; }
		public static void EndScrollView() {}

		public class HorizontalScope : IDisposable
		{
			public HorizontalScope(params GUILayoutOption[] options) {}
			public HorizontalScope(GUIStyle style, params GUILayoutOption[] options) {}
			public void Dispose() {}
		}

		public class VerticalScope : IDisposable
		{
			public VerticalScope(params GUILayoutOption[] options) {}
			public VerticalScope(GUIStyle style, params GUILayoutOption[] options) {}
			public void Dispose() {}
		}
	}
}
