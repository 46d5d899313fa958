using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	// One run of the game: a fresh engine with the game's static fields as at the first start, scene 0 loaded, and the
	// typed commands of DESIGN.md ("The host"). Each command is followed by one frame; Run returns what was printed.
	public class Game
	{
		public const float Step = 0.02f;

		static List<(FieldInfo field, object value)> statics;

		/// <summary>What the start-up (scene 0's load and first frame) printed.</summary>
		public readonly string Output;

		public Game(string dataDir, SystemLanguage language = SystemLanguage.English, int seed = 1)
		{
			Engine.PersistentDataPath = dataDir;   // before Reset, which reloads PlayerPrefs from this folder
			Engine.Language = language;
			Engine.Reset();
			if (statics == null)
				statics = Snapshot();
			else
				foreach (var (field, value) in statics)
					field.SetValue(null, value is Array a ? a.Clone() : value);
			Engine.Seed(seed);
			Engine.BuildScene = n => { if (n == 0) Scene0.Build(); else Scene1.Build(); };
			// as in Unity, a starting app sends OnApplicationPause(false) after Awake (SaveAndLoad skips this first one)
			Output = Capture(() => { Engine.LoadScene(0); Engine.ApplicationPause(false); });
		}

		// every static field the game's scripts can change, with its value before any scene ran (arrays copied)
		static List<(FieldInfo, object)> Snapshot()
		{
			var list = new List<(FieldInfo, object)>();
			foreach (Type t in typeof(GameManager).Assembly.GetTypes())
				if (!t.ContainsGenericParameters)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly)
						{
							object v = f.GetValue(null);
							list.Add((f, v is Array a ? a.Clone() : v));
						}
			return list;
		}

		public string Run(string command) => Capture(() => Execute((command ?? "").Trim()));

		// runs the action and then three frames (a scene loaded at the end of the first has run its Start and the
		// calls it delays by a frame before the next command), returning all that was printed (script errors included)
		static string Capture(Action action)
		{
			var text = new StringWriter();
			TextWriter oldOut = Console.Out, oldError = Console.Error;
			Console.SetOut(text);
			Console.SetError(text);
			try
			{
				try { action(); }
				catch (Exception e) { Report(e); }
				for (int i = 0; i < 3; i++)
					Engine.Step(Step);
			}
			finally
			{
				Console.SetOut(oldOut);
				Console.SetError(oldError);
			}
			return text.ToString();
		}

		static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			MethodBase m = e.TargetSite;
			Console.WriteLine("[exception] " + (m == null ? "" : m.DeclaringType?.Name + "." + m.Name + ": ") + e.Message);
		}

		void Execute(string command)
		{
			int space = command.IndexOf(' ');
			string verb = (space < 0 ? command : command.Substring(0, space)).ToLowerInvariant();
			string arg = space < 0 ? "" : command.Substring(space + 1).Trim();
			GameObject target;
			switch (verb)
			{
				case "":
				case "quit":
					return;
				case "click":
					if ((target = Target(arg)) == null)
						return;
					Button button = target.GetComponent<Button>();
					if (button == null)
						Console.WriteLine(arg + " is not a button");
					else if (!button.interactable || !button.enabled)
						Console.WriteLine(arg + " is not interactable");
					else if (target.GetComponent<Image>() is Image image && !image.enabled)   // hidden: no touch reaches it
						Console.WriteLine(arg + " is not shown");
					else
						button.onClick.Invoke();
					return;
				case "touch":
				case "press":
					if ((target = Target(arg)) == null)
						return;
					if (verb == "touch")
						Engine.Touch(target.transform.position);
					else
						Engine.Press(target.transform.position);
					return;
				case "release":
					Engine.Release();
					return;
				case "key":
					if (arg.ToLowerInvariant() == "escape")
						Engine.KeyDown(KeyCode.Escape);
					else
						Console.WriteLine("unknown key: " + arg + " (only escape)");
					return;
				case "wait":
					if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
					{
						Console.WriteLine("wait needs a number of seconds");
						return;
					}
					// the last three frames are the ones every command runs after it
					for (int i = Mathf.RoundToInt(seconds / Step); i > 3 && !Engine.QuitRequested; i--)
						Engine.Step(Step);
					return;
				case "pause":
				case "resume":
					Engine.ApplicationPause(verb == "pause");
					return;
				case "show":
					Console.Write(Show());
					return;
				default:
					Console.WriteLine("unknown command: " + verb + " (commands: " + Commands + ")");
					return;
			}
		}

		public const string Commands = "click NAME, touch NAME, press NAME, release, key escape, wait SECONDS, pause, resume, show, quit";

		static GameObject Target(string name)
		{
			GameObject g = Engine.Find(name, false);
			if (g == null)
				Console.WriteLine(Engine.Find(name, true) != null ? name + " is not active" : "no object named " + name);
			return g;
		}

		// the figures a player would look at, then every text on screen
		static string Show()
		{
			var s = new StringBuilder();
			int scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
			s.AppendLine("scene " + scene + (scene == 0 ? " (harbour/voyage)" : " (fish farm)"));
			DataManager d = DataManager.Instance;
			if (d != null)
			{
				s.AppendLine($"gold {d.currentGold}  gems {d.currentDiamond}  fuel {d.currentFuel}/{d.maxFuel}  ship {d.equippedShipNum}"
					+ $"  harpoon {d.equippedHarpoonNum}  bottle {d.currentBottleVal}/{d.maxBottleVal}"
					+ $"  farm fish {d.currentTotalFishFarmNum}/{d.maxTotalFishFarmNum}  pet fish {d.competeFishNum}");
				s.AppendLine($"best score {d.bestScore}  best distance {d.bestDistance:0.#}  plays {d.playNum}  tutorials:"
					+ $" first done {d.firstTutorialEnd}, result done {d.resultTutorialEnd}, farm pending {d.fishFarmTutorial}, attack fish done {d.attackFishTutorialEnd}");
			}
			SoundManager sound = SoundManager.Instance;
			if (sound != null)
				s.AppendLine($"music {sound.BGMSource.clip?.name ?? "none"}{(sound.BGMSource.isPlaying ? " playing" : "")}  volume {sound.BGMSource.volume}"
					+ $"  effects played {sound.SFXSource.oneShots} (last {sound.SFXSource.lastOneShot?.name ?? "none"})  volume {sound.SFXSource.volume}");
			GameManager gm = scene == 0 ? Engine.Find("GameManager", false)?.GetComponent<GameManager>() : null;
			if (gm != null)
				s.AppendLine($"voyage: distance {gm.moveDistance:0.#}  score {gm.scoreValue}  fish {gm.totalCatchFishNum}  boxes {gm.catchBoxNum}"
					+ $"  timeScale {Time.timeScale}  started {GameManager.gameStart}  ended {GameManager.gameEnd}"
					+ (Engine.Find("HarpoonLine", false)?.GetComponent<SpriteRenderer>().enabled == true ? "  aiming line shown" : ""));
			s.AppendLine("texts:");
			foreach (GameObject g in Engine.Objects(false))
				foreach (Text t in g.GetComponents<Text>())
					if (t.enabled && !string.IsNullOrEmpty(t.text))
						s.AppendLine("  " + g.name + ": " + t.text.Replace("\n", " / "));
			return s.ToString();
		}
	}
}
