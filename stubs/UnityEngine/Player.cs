// Stand-in for the host's part of the Unity player on the phone: loads the first scene, then reads typed
// commands, one a line (tap NAME, key up|down|left|right|select|return|back, pad open|close, type TEXT),
// lets one second of game time pass after each and prints the screen.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		// Scenes are not written: each scene's one object carries the component named here; any other name is empty.
		internal static readonly Dictionary<string, Type> scenes = new Dictionary<string, Type>
		{
			{ "RR_INTRO", typeof(RRIntroController) },
			{ CONST.MAIN_MENU, typeof(MainMenuHandler) },
			{ "SESSION_RESULT", typeof(SessionResultHandler) },
		};

		static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
		{
			{ "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow },
			{ "select", KeyCode.JoystickButton0 }, { "return", KeyCode.JoystickButton1 }, { "back", KeyCode.Escape },
		};

		public static void Main(string[] args)
		{
			Start(args.Length > 0 ? args[0] : "RR_INTRO");
			for (string line = ""; line != null; line = Console.ReadLine())
			{
				Do(line);
				Wait(1);
				Console.Write(Show());
			}
		}

		// Starts the game in a scene as a new process would: no objects, and PlayerPrefs read from their file.
		public static void Start(string scene)
		{
			foreach (GameObject go in GameObject.world.ToArray())
				if (go.transform.parent == null) Object.Destroy(go);
			MonoBehaviour.timed.Clear();
			iPhoneKeyboard.open = null;
			PlayerPrefs.Read();
			Application.pending = scene;
			Application.Load();
		}

		public static void Do(string line)
		{
			string[] words = line.Split(new char[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1] : "";
			if (words[0] == "tap") Tap(arg);
			else if (words[0] == "key") Input.pressed = keys[arg];
			else if (words[0] == "pad")
			{
				// As the phone's plugin tells the game: a message to the object of that name.
				foreach (GameObject go in GameObject.world.ToArray())
					if (go.name == "RRXperiaController") go.SendMessage(arg == "open" ? "OnKeypadOpened" : "OnKeypadClosed", arg);
			}
			else if (words[0] == "type" && iPhoneKeyboard.open != null)
			{
				iPhoneKeyboard.open.text = arg;
				iPhoneKeyboard.open.done = true;
				iPhoneKeyboard.open = null;
			}
		}

		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) MonoBehaviour.Frame();
		}

		// A hidden button takes no touch.
		static void Tap(string name)
		{
			foreach (GameObject go in GameObject.world)
			{
				UIButton button = go.GetComponent<UIButton>();
				if (go.name == name && button != null && !button.IsHidden())
				{
					button.Touch();
					return;
				}
			}
			Console.WriteLine("no button " + name);
		}

		public static string Show()
		{
			StringBuilder screen = new StringBuilder("--- " + Application.loadedLevelName + " ---\n");
			foreach (GameObject go in GameObject.world)
				foreach (Component c in go.components)
				{
					SpriteRoot sprite = c as SpriteRoot;
					RRUIButton button = c as RRUIButton;
					if (sprite == null || sprite.IsHidden()) continue;
					if (c is SpriteText) screen.Append("text " + go.name + ": " + ((SpriteText)c).Text + "\n");
					else if (c is UIButton) screen.Append("button " + go.name + (button != null && button.controlState == RRUIButton.ControlState.HIGHLIGHT ? " (highlighted)" : "") + "\n");
				}
			if (iPhoneKeyboard.open != null) screen.Append("keyboard open: " + iPhoneKeyboard.open.text + "\n");
			return screen.ToString();
		}
	}
}
