// Stand-in for Unity's engine API (UnityEngine): levels, URLs, saved prefs, sound, animation and
// the log. Not Unity: there are no scenes or sound; levels and URLs are recorded for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		// The level last loaded, -1 for none.
		public static int loadedLevel = -1;
		public static string openedURL;

		public static void LoadLevel(int index) { loadedLevel = index; }

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("OpenURL " + url);
		}
	}

	// In memory. A key holds one int or one string; reading it as the other type gives the default.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void Save() { }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool isPlaying;
		public AudioClip clip;

		// A missing clip plays nothing.
		public void Play() { if (clip != null) isPlaying = true; }

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) isPlaying = true;
		}
	}

	public class Animation : Component
	{
		private string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) { return playing == name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
