/*
 * Drives the game headlessly from a command script. Main prepares a persistent data folder,
 * registers the scene builders, runs the start-up sequence and prints state and texts. It then
 * feeds each line of a file (the first argument) or of standard input to Run, which turns the line
 * into engine calls and, for input commands, advances one frame so the input takes effect. Find
 * and PathOf work as inverses over the object hierarchy, so a path printed by texts can be passed
 * back to tap, press or release. Main returns 0 whether it stops on quit or at the end of input.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		const string Help =
			"load <Scene> | run <frames> | key <KeyCode> | touch | tap <path> | press <path> | release <path> | " +
			"click <OnGUI button label> | alert <button label> | pause on|off (the app leaves / comes back) | texts | state | " +
			"server start|stop | help | quit\n(key, touch, tap, press, release, click, alert and pause run one frame after the input)";

		static int Main(string[] args)
		{
			// The path is set only when the engine left it empty, and the folder then sits under
			// the working directory; the folder is created in both cases before any scene is
			// built.
			if (string.IsNullOrEmpty(Application.persistentDataPath))
				Application.persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
			Directory.CreateDirectory(Application.persistentDataPath);
			Scenes.RegisterAll();
			Start();
			Run("state");
			Run("texts");

			// A file path given as the first argument replaces standard input; blank lines and
			// lines starting with # are skipped.
			TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
			string line;
			while ((line = input.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				Console.WriteLine("> " + line);
				// Run returns false only for quit, which has already called Engine.Quit, so the
				// trailing quit below runs only when the input ends.
				if (!Run(line))
					return 0;
			}
			Run("quit");
			return 0;
		}

		// The first scene, then frames until the menu is up and the intro movie has ended.
		public static void Start()
		{
			Run("load FirstScene");
			// This loop runs at most 300 frames and stops as soon as StartMenuScene is loaded and
			// no movie is playing; one extra frame follows either way.
			for (int i = 0; i < 300 && (Application.loadedLevelName != "StartMenuScene" || AVPlayerManager.playingMovie); i++)
				Engine.RunFrames(1);
			Engine.RunFrames(1);
		}

		public static bool Run(string line)
		{
			// The line is split at the first space only, so "click Play Again" gives cmd "click"
			// and arg "Play Again"; a line without a space gets an empty arg.
			int space = line.IndexOf(' ');
			string cmd = space < 0 ? line : line.Substring(0, space);
			string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
			// Any exception, such as a FormatException from "run abc", is printed and the script
			// goes on, because true is still returned.
			try
			{
				switch (cmd)
				{
				case "load": Engine.LoadScene(arg); break;
				case "run": Engine.RunFrames(int.Parse(arg)); break;
				// KeyCode names are parsed case-insensitively, so "key space" and "key Space" both
				// work.
				case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); Engine.RunFrames(1); break;
				case "touch": Engine.Touch(new Vector2(Screen.width / 2f, Screen.height / 2f)); Engine.RunFrames(1); break;
				// tap sends PRESS then TAP to the same control before its single frame; press and
				// release send one event each, so a held press can span run commands.
				case "tap": Control(arg, POINTER_INFO.INPUT_EVENT.PRESS, POINTER_INFO.INPUT_EVENT.TAP); break;
				case "press": Control(arg, POINTER_INFO.INPUT_EVENT.PRESS); break;
				case "release": Control(arg, POINTER_INFO.INPUT_EVENT.RELEASE); break;
				case "click":
					if (!Engine.ClickButton(arg))
						Console.WriteLine("no button: " + arg);
					Engine.RunFrames(1);
					break;
				case "alert":
					if (!EtceteraAndroid.AnswerAlert(arg))
						Console.WriteLine("no alert button: " + arg);
					Engine.RunFrames(1);
					break;
				case "pause": Engine.Pause(arg == "on"); Engine.RunFrames(1); break;
				case "texts": Texts(); break;
				case "state": State(); break;
				case "server":
					// Any argument other than start stops the server.
					if (arg == "start") BackendTestScene.StartServer();
					else BackendTestScene.StopServer();
					break;
				case "help": Console.WriteLine(Help); break;
				case "quit": Engine.Quit(); return false;
				default: Console.WriteLine("unknown command, try help"); break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("[exception] " + e);
			}
			return true;
		}

		/// <summary>
		/// Input reaches the control only when the path resolves to an object with an
		/// AutoSpriteControlBase, that object is active, and its collider, if it has one, is
		/// enabled. An object without a collider is not blocked. No frame runs when any check
		/// fails.
		/// </summary>
		static void Control(string path, params POINTER_INFO.INPUT_EVENT[] events)
		{
			GameObject go = Find(path);
			AutoSpriteControlBase control = go == null ? null : go.GetComponent<AutoSpriteControlBase>();
			if (control == null)
			{
				Console.WriteLine("no control at " + path);
				return;
			}
			Collider collider = go.GetComponent<Collider>();
			if (!go.active || (collider != null && !collider.enabled))
			{
				Console.WriteLine("blocked: " + path);
				return;
			}
			foreach (POINTER_INFO.INPUT_EVENT evt in events)
				control.OnInput(evt);
			Engine.RunFrames(1);
		}

		// A path step "Name[2]" is the third child of that name (rows of a list share their name).
		static GameObject Find(string path)
		{
			// The first step is looked up by name across the whole scene; later steps search
			// direct children only, and a missing child makes go null, which ends the walk.
			string[] steps = path.Split('/');
			GameObject go = GameObject.Find(steps[0]);
			for (int i = 1; i < steps.Length && go != null; i++)
			{
				string name = steps[i];
				int nth = 0;
				int open = name.IndexOf('[');
				if (open > 0)
				{
					// For "Row[2]" (length 6), open is 3, so one character from index 4 is parsed,
					// giving 2; a name that starts with [ keeps nth at 0 and its full text.
					nth = int.Parse(name.Substring(open + 1, name.Length - open - 2));
					name = name.Substring(0, open);
				}
				Transform found = null;
				// nth-- runs only on a name match because of the && short-circuit, so with nth at
				// 2 the third child named Row is taken.
				foreach (Transform child in go.transform)
					if (child.name == name && nth-- == 0)
					{
						found = child;
						break;
					}
				go = found == null ? null : found.gameObject;
			}
			return go;
		}

		/// <summary>
		/// Builds the path that Find accepts. An index is added only when more than one sibling
		/// shares the name, so the second of three Item rows becomes Item[1] while a unique name
		/// stays bare; the recursion stops at a root object.
		/// </summary>
		static string PathOf(Transform t)
		{
			string path = t.name;
			if (t.parent != null)
			{
				int nth = 0, same = 0;
				foreach (Transform child in t.parent)
					if (child.name == t.name)
					{
						if (child == t)
							nth = same;
						same++;
					}
				path = PathOf(t.parent) + "/" + (same > 1 ? t.name + "[" + nth + "]" : t.name);
			}
			return path;
		}

		/// <summary>
		/// Newlines are escaped so each text stays on one line. A checkbox is reported only when
		/// the renderer of its Check child is enabled, the mark that SceneKit.Checkbox creates
		/// hidden; unchecked boxes and toggles with empty text print nothing.
		/// </summary>
		static void Texts()
		{
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)))
				if (o is SpriteText text)
					Console.WriteLine(PathOf(text.transform) + ": " + text.Text.Replace("\n", "\\n"));
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Checkbox)))
				if (o is Checkbox box && box.transform.FindChild("Check") is Transform check && check.renderer.enabled)
					Console.WriteLine(PathOf(box.transform) + ": [checked]");
			foreach (string label in Engine.GuiLabels())
				Console.WriteLine("[gui] " + label);
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UIStateToggleBtn)))
				if (o is UIStateToggleBtn toggle && toggle.Text.Length > 0)
					Console.WriteLine(PathOf(toggle.transform) + ": " + toggle.Text);
		}

		/// <summary>
		/// Each part is appended only when its component is present in the loaded scene, so outside
		/// the game scene the line carries just scene and coins. Score is gated on ScoreManager but
		/// read from GameResult.Score.
		/// </summary>
		static void State()
		{
			StringBuilder s = new StringBuilder("scene=" + Application.loadedLevelName + " coins=" + Profile.TotalCoins);
			Character character = (Character)UnityEngine.Object.FindObjectOfType(typeof(Character));
			if (character != null)
				s.Append(" mode=" + character.mode + " position=" + character.transform.position);
			if (UnityEngine.Object.FindObjectOfType(typeof(LifeManager)) != null)
				s.Append(" lives=" + LifeManager.Instance.lives);
			if (UnityEngine.Object.FindObjectOfType(typeof(DistanceManager)) != null)
				s.Append(" distance=" + DistanceManager.Instance.Amount);
			if (UnityEngine.Object.FindObjectOfType(typeof(ScoreManager)) != null)
				s.Append(" score=" + GameResult.Score);
			if (UnityEngine.Object.FindObjectOfType(typeof(GameManager)) != null)
				s.Append(" paused=" + GameManager.isPaused());
			if (UnityEngine.Object.FindObjectOfType(typeof(MissionCompleted)) is MissionCompleted banner)
				s.Append(" banner=" + banner.transform.position.y);
			Console.WriteLine(s);
		}
	}
}
