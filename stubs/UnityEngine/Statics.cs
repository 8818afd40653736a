// Stand-in for the Unity engine's static services (a whole engine is not rebuilt): prefs kept in a file,
// resources read from the Resources folder, scene loading, time, input, screen, the phone's settings and
// keyboard, and sound sources that play blank clips. Only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = Read();

		// Read again at each start of the player, so what was saved survives a restart.
		internal static Dictionary<string, string> Read()
		{
			prefs = new Dictionary<string, string>();
			if (File.Exists(FILE))
				foreach (string line in File.ReadAllLines(FILE))
					prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return prefs;
		}

		static void Set(string key, string value)
		{
			prefs[key] = value;
			File.WriteAllLines(FILE, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue) { return prefs.ContainsKey(key) ? int.Parse(prefs[key]) : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key, string defaultValue) { return prefs.ContainsKey(key) ? prefs[key] : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Resources
	{
		// A layout (PATH.txt) gives a prefab, a sound (PATH.wav) a clip; anything else null.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".txt")) return new Prefab { lines = File.ReadAllLines(file + ".txt") };
			if (File.Exists(file + ".wav")) return new AudioClip { name = path };
			return null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		internal static string pending;

		public static void LoadLevel(string name) { pending = name; }
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }

		// At the end of the frame: all but the objects kept by DontDestroyOnLoad go, then the scene's object is made.
		internal static void Load()
		{
			string name = pending;
			pending = null;
			foreach (GameObject go in GameObject.world.ToArray())
				if (!go.kept && go.transform.parent == null) Object.Destroy(go);
			loadedLevelName = name;
			Console.WriteLine("scene " + name);
			if (Player.scenes.ContainsKey(name)) new GameObject(name).AddComponent(Player.scenes[name]);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
		public static int frameCount;
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, JoystickButton0, JoystickButton1, Escape }

	public static class Input
	{
		internal static KeyCode? pressed;
		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
	}

	// The Xperia Play's screen.
	public static class Screen
	{
		public static int width { get { return 854; } }
		public static int height { get { return 480; } }
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
	}

	public static class iPhoneUtils
	{
		public static bool isApplicationGenuineAvailable = false;
	}

	// The on-screen keyboard: the player's `type` enters its text and closes it.
	public class iPhoneKeyboard
	{
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight, autorotateToLandscapeLeft;
		internal static iPhoneKeyboard open;
		public string text;
		public bool done;

		public static iPhoneKeyboard Open(string text)
		{
			open = new iPhoneKeyboard { text = text };
			return open;
		}
	}

	public class AudioClip : Object { }

	// Plays nothing aloud: the clips are blank.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { }
	}
}
