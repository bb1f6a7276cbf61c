// Stands in for the Unity engine: the immediate-mode GUI, the screen, saved preferences, levels and the device.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains (float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public static GUISkin skin;
		// The textures drawn in the last OnGUI pass: what the screen shows.
		public static readonly List<Texture> drawn = new List<Texture>();

		public static void DrawTexture (Rect position, Texture image) { drawn.Add(image); }
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Pressed(position); }
		public static bool Button (Rect position, string text, GUIStyle style) { return Pressed(position); }

		// The first button of the pass that holds the host's pending click takes it.
		static bool Pressed (Rect r)
		{
			if (Host.click == null || !r.Contains(Host.click.Value.x, Host.click.Value.y)) return false;
			Host.click = null;
			return true;
		}
	}

	public static class Screen
	{
		public static readonly int width = 1280, height = 720;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, string> saved = new Dictionary<string, string>();
		public static string GetString (string key) { string v; return saved.TryGetValue(key, out v) ? v : ""; }
		public static void SetString (string key, string value) { saved[key] = value; }
		// The store lives as long as the process does.
		public static void Save () { }
	}

	public static class Application
	{
		// Scenes are not written here: the host builds what the loaded level holds.
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { loadedLevel = index; }
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	// A device: these only record.
	public static class Handheld
	{
		public static int activityIndicatorStarts { get; internal set; }
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator () { activityIndicatorStarts++; }
	}
}
