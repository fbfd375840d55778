// Stand-in for the Unity engine: immediate-mode GUI. A button is pressed when the frame's click or
// touch falls inside it; every call of the frame is kept so that the host can print the screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum EventType { Repaint }

	// The event that OnGUI runs for: the stand-in runs OnGUI once a frame, as that frame's repaint.
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		// Screen position from the bottom-left, as a touch gives it.
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GuiCall
	{
		public string kind, style, text;
		public Rect rect;
		public override string ToString()
		{
			return kind == "button" ? "button " + style + " " + rect : kind == "label" ? "label \"" + text + "\" " + rect : "texture " + text + " " + rect;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		static List<Vector2> groups = new List<Vector2>();
		static Rect Place(Rect r)
		{
			foreach (Vector2 g in groups) { r.x += g.x; r.y += g.y; }
			return r;
		}
		internal static void NewFrame() { groups.Clear(); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Place(position);
			Engine.gui.Add(new GuiCall { kind = "button", style = style == null ? "" : style.name, text = text, rect = r });
			// As with a hot control, one click presses one button: the first one it falls on.
			if (!Input.click.HasValue || !r.Contains(Input.click.Value)) return false;
			Input.click = null;
			return true;
		}
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.gui.Add(new GuiCall { kind = "label", text = text, rect = Place(position) });
		}
		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.gui.Add(new GuiCall { kind = "texture", text = image == null ? "(none)" : image.name, rect = Place(position) });
		}
		public static void BeginGroup(Rect position) { groups.Add(new Vector2(position.x, position.y)); }
		public static void EndGroup() { if (groups.Count > 0) groups.RemoveAt(groups.Count - 1); }
	}
}
