/*
 * Runs the game as a text console: Main builds the first scene, then echoes each input line and
 * answers with the screen that results, and saves PlayerPrefs once input ends. Execute turns one
 * command into host actions (a pending level, Input calls or GUILayout.pressed) and then steps
 * Engine frames. Screen reads the live scene and MainGame to print the active TextMeshes, watched
 * object names, store bar position, GUI controls and player stats. Every load goes through the
 * Application.loader that Start registers, so Start has to run before any other Execute.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part: registers the scene loader, loads MainMenu, then reads a command a line
/// from standard input, runs frames and prints what the screen shows.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Console.WriteLine(Start());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.WriteLine(Execute(line));
		}
		PlayerPrefs.Save();
	}

	public static string Start()
	{
		// An unknown name would throw KeyNotFoundException here, so "load" checks Scenes.All
		// first, and "level" only ever asks for Scene1 to Scene3.
		Application.loader = name => Scenes.All[name]();
		return Execute("load MainMenu");
	}

	/// <summary>
	/// Runs one command and the frames it takes, and returns the screen, or what was wrong with it.
	/// </summary>
	public static string Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : "";
		// Two frames, so that what an input changes shows in the texts that Update refreshes.
		int frames = 2;
		switch(words.Length > 0 ? words[0] : "")
		{
			case "load":
				if(!Scenes.All.ContainsKey(argument))
				{
					return "unknown scene: " + argument;
				}
				Application.LoadLevel(argument);
				break;
			case "level":
				if(!int.TryParse(argument, out int level) || !MainGame.Instance.LevelsDictionary.ContainsKey(level))
				{
					return "unknown level: " + argument;
				}
				Constants.selectedLevel = level;
				// Levels cycle over the three gameplay scenes: level 4 gives (3 % 3) + 1 = 1, so
				// Scene1, and level 5 gives Scene2.
				Application.LoadLevel("Scene" + ((level - 1) % 3 + 1));
				break;
			case "click":
			case "touch":
			case "drag":
				// Only objects with a BoxCollider count, because clicks and touches reach scripts
				// through raycasts on box colliders. With several such objects under one tag, the
				// first is used.
				GameObject target = GameObject.FindGameObjectsWithTag(argument).FirstOrDefault(g => g.GetComponent<BoxCollider>() != null);
				// The text is the whole rest of the line, so button labels with spaces match:
				// "click Main Menu" gives "Main Menu".
				string text = line.Trim().Substring(words[0].Length).Trim();
				// Falls back to an OnGUI button only for click, when no tagged object was found
				// and the last frame showed that button; the press is read by the next frame's
				// OnGUI.
				if(target == null && words[0] == "click" && GUILayout.shown.Contains("[" + text + "]"))
				{
					GUILayout.pressed = text;
					break;
				}
				if(target == null)
				{
					return "unknown tag: " + argument;
				}
				Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
				if(words[0] == "click")
				{
					Input.Click(point);
				}
				else
				{
					// For drag, the third word is the horizontal movement; a word that is not a
					// number makes float.Parse throw.
					Input.AddTouch(new Vector2(point.x, point.y), new Vector2(words[0] == "drag" && words.Length > 2 ? float.Parse(words[2]) : 0, 0));
				}
				break;
			case "key":
				if(!Enum.TryParse(argument, out KeyCode key))
				{
					return "unknown key: " + argument;
				}
				Input.Press(key);
				break;
			case "wait":
				if(!float.TryParse(argument, out float seconds))
				{
					return "wait takes seconds";
				}
				// For example, "wait 1" gives 1 / (1/32) = 32 frames, while "wait 0" runs no frame
				// at all.
				frames = (int)Math.Round(seconds / Engine.FrameTime);
				break;
			default:
				return "unknown command: " + line;
		}
		bool loaded = false;
		// Keeps stepping while the last frame loaded a level, so a freshly built scene always gets
		// at least one frame to run Start and Update before the screen is read.
		for(int i = 0; i < frames || loaded; i++)
		{
			loaded = Engine.Step();
		}
		return Screen();
	}

	static string Screen()
	{
		StringBuilder screen = new StringBuilder("== " + Application.loadedLevelName + "\n");
		foreach(TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
		{
			screen.AppendLine(text.name + ": " + text.text);
		}
		// Repeated names are counted, so three live zombies print as "Zombie x3".
		string[] showing = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name).Where(Scenes.Watched.Contains)
			.GroupBy(n => n).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key).ToArray();
		if(showing.Length > 0)
		{
			screen.AppendLine("showing: " + string.Join(", ", showing));
		}
		foreach(StoreBottomBarSmoothMovement bar in UnityEngine.Object.FindObjectsOfType<StoreBottomBarSmoothMovement>())
		{
			screen.AppendLine("description bar at x " + bar.transform.position.x.ToString("0"));
		}
		if(GUILayout.shown.Count > 0)
		{
			screen.AppendLine("gui: " + string.Join(" | ", GUILayout.shown));
		}
		MainGame game = MainGame.Instance;
		screen.Append("coins " + game.Player.coins + " | health " + game.Player.health + "/" + game.Player.totalHealth
			+ " | gun " + (game.CurrentGun == null ? "-" : game.CurrentGun.GunName) + " | level " + game.Game.currenLevel
			+ " | paused " + game.Game.isGamePaused + " | game over " + game.Game.isGameOver);
		return screen.ToString();
	}
}
