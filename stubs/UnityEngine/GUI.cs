// Stand-in for Unity's engine API (UnityEngine): immediate-mode GUI, textures, sprites and
// Resources. Not Unity: nothing is rendered; what the GUI draws is listed in GUI.drawn for the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Rect rect;
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { rect = rect, texture = texture, name = texture.name }; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public enum FontStyle { Normal, Bold }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}

	// One thing the GUI drew: its kind (texture, label or button), rect, and texture name or text.
	public struct GUIItem
	{
		public string kind, what;
		public Rect rect;

		public override string ToString() { return kind + " " + what + " " + rect; }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static bool enabled = true;
		public static int depth;
		// The host reads and clears this each frame.
		public static readonly List<GUIItem> drawn = new List<GUIItem>();

		public static void DrawTexture(Rect rect, Texture2D image) { drawn.Add(new GUIItem { kind = "texture", rect = rect, what = image.name }); }

		public static void Label(Rect rect, string text) { drawn.Add(new GUIItem { kind = "label", rect = rect, what = text }); }

		// True when mouse button 0 went up this frame inside the rect (y from the top).
		public static bool Button(Rect rect, string text)
		{
			Texture2D background = skin == null ? null : skin.button.normal.background;
			drawn.Add(new GUIItem { kind = "button", rect = rect, what = text == "" && background != null ? background.name : text });
			return enabled && Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	// Reads the output folder's Resources/: path.png for textures and skins, path.wav for clips.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (systemTypeInstance == typeof(AudioClip))
				return File.Exists(file + ".wav") ? new AudioClip { name = path } : null;
			if (!File.Exists(file + ".png"))
				return null;
			byte[] header = new byte[24];
			using (FileStream f = File.OpenRead(file + ".png"))
				f.ReadExactly(header);
			Texture2D texture = new Texture2D(BigEndian(header, 16), BigEndian(header, 20)) { name = path };
			if (systemTypeInstance != typeof(GUISkin))
				return texture;
			GUISkin skin = new GUISkin { name = path };
			skin.button.normal.background = skin.button.active.background = texture;
			return skin;
		}

		private static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}
