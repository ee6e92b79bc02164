// Stand-in for the Unity engine's static services (UnityEngine.PlayerPrefs, Input, Time, Random,
// Application, Debug) and inspector attributes: prefs in memory, the mouse as the host sets it,
// levels, URLs and quitting recorded rather than carried out.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			return HasKey (key) && prefs [key] is int ? (int)prefs [key] : 0;
		}

		public static void SetInt (string key, int value) { prefs [key] = value; }

		public static float GetFloat (string key, float defaultValue = 0)
		{
			return HasKey (key) && prefs [key] is float ? (float)prefs [key] : defaultValue;
		}

		public static void SetFloat (string key, float value) { prefs [key] = value; }

		public static bool HasKey (string key) { return prefs.ContainsKey (key); }

		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Input
	{
		// Set by the host: whether the left mouse button is held in the coming frame.
		public static bool mouseHeld;
		static bool wasHeld, down, up;

		internal static void NextFrame ()
		{
			down = mouseHeld && !wasHeld;
			up = !mouseHeld && wasHeld;
			wasHeld = mouseHeld;
		}

		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }

		public static bool GetMouseButton (int button) { return button == 0 && wasHeld; }

		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)(random.Next (int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static string openedURL;
		public static bool quitRequested;

		// The current scene's objects go at the end of the frame; the host then lays out the level.
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Engine.levelLoading = true;
		}

		public static void OpenURL (string url) { openedURL = url; }

		public static void Quit () { quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max) { }
	}
}
