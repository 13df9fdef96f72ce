// Plays the engine's part for the scripts in src/: builds their two levels in code, wiring the
// fields as the scenes would, and runs one frame for each line of standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// Runs the game on standard input until the input ends or a script asks to quit.
Host.Run(Console.In);

public static class Host
{
	/// <summary>
	/// Printed when a non-empty line is neither a valid wait, esc, nor a command that names an
	/// object in the current level.
	/// </summary>
	public const string Commands = "commands: play, left, centre, right, clear, gameover, esc, wait S, or an empty line";

	/// <summary>
	/// These x values must stay identical to the tile positions given in BuildLevel, because Tapped
	/// compares them with exact float equality.
	/// </summary>
	static readonly Dictionary<string, float> places = new Dictionary<string, float> { ["left"] = -2.65F, ["centre"] = 0F, ["right"] = 2.65F };

	// Level 0 is the menu and play area, level 1 the game-over screen; each script's Awake runs once it is built.
	public static List<GameObject> BuildLevel(int index)
	{
		List<GameObject> level = new List<GameObject>();
		// Any index other than 1 builds level 0.
		if (index == 1)
		{
			GameOverScript gameOver = Add<GameOverScript>(level, "gameover", 0F);
			gameOver.gameObject.AddComponent<AudioSource>();
			gameOver.click3 = new AudioClip();
			gameOver.styleGUI2 = new GUIStyle();
		}
		else
		{
			// The camera gets no script and no Renderer, so it is neither tappable nor listed as a
			// tile.
			GameObject camera = new GameObject("camera");
			level.Add(camera);
			_GameControllerScript controller = Add<_GameControllerScript>(level, "controller", 0F);
			// The two buttons stand at x = -10, away from every tile place, and have no Renderer,
			// so no place name can reach them.
			MenuScript menu = Add<MenuScript>(level, "play", -10F);
			CorrectRectScript correct = Add<CorrectRectScript>(level, "correct", 0F);
			// The wrong tiles start left and right of the centred correct tile. Tapped finds tiles
			// by where they stand at the time, so a tile moved by a script is found at its new
			// place.
			WrongRectScript wrong1 = Add<WrongRectScript>(level, "wrong1", -2.65F);
			WrongRectScript wrong2 = Add<WrongRectScript>(level, "wrong2", 2.65F);
			Add<ClearPlayePrefsScript>(level, "clear", -10F);
			foreach (Component component in new Component[] { controller, menu, correct })
			{
				component.gameObject.AddComponent<AudioSource>();
			}
			// A Renderer is what marks an object as a tile for Tapped and for the tile line that
			// Run prints.
			foreach (Component tile in new Component[] { correct, wrong1, wrong2 })
			{
				tile.gameObject.AddComponent<Renderer>();
			}
			controller.correctRect = correct.gameObject;
			controller.wrongRectOne = wrong1.gameObject;
			controller.wrongRectTwo = wrong2.gameObject;
			controller.mainCamera = camera;
			controller.styleGUI = new GUIStyle();
			controller.wrongWarning = new AudioClip();
			menu.gameControllerThingy = controller.gameObject;
			menu.playerCamera = camera;
			menu.correctThingy = correct.gameObject;
			menu.click2 = new AudioClip();
			correct.wrongRect1 = wrong1.gameObject;
			correct.wrongRect2 = wrong2.gameObject;
			correct.click1 = new AudioClip();
			wrong1.controlfreakstuff = controller.gameObject;
			wrong2.controlfreakstuff = controller.gameObject;
		}
		// Awake is sent only after every field is wired. The list order (camera, controller, menu,
		// correct, wrong1, wrong2, clear) is also the order in which every later message reaches
		// the scripts.
		Send(level, "Awake");
		return level;
	}

	static T Add<T>(List<GameObject> level, string name, float x) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, 0F, 0F);
		level.Add(gameObject);
		return gameObject.AddComponent<T>();
	}

	public static void Send(List<GameObject> level, string methodName)
	{
		foreach (GameObject gameObject in level)
		{
			gameObject.SendMessage(methodName);
		}
	}

	// The object that a tap command names in this level: a tile by where it stands now, or a button by its name.
	public static GameObject Tapped(List<GameObject> level, string command)
	{
		if (places.TryGetValue(command, out float x))
		{
			return level.Find(o => o.GetComponent<Renderer>() != null && o.transform.position.x == x);
		}
		// "gameover" exists only in level 1, while "play" and "clear" exist only in level 0. A
		// name that is absent from the current level gives null.
		return command is "play" or "clear" or "gameover" ? level.Find(o => o.name == command) : null;
	}

	public static void Run(TextReader input)
	{
		List<GameObject> level = BuildLevel(0);
		for (string line = input.ReadLine(); line != null; line = input.ReadLine())
		{
			string[] words = line.Split(' ');
			GameObject tapped = null;
			// These are reset each frame, so a wait or an esc lasts for its own frame only.
			Time.deltaTime = 0F;
			Input.frameKey = KeyCode.None;
			// "wait 2" sets deltaTime to 2. A malformed wait such as "wait x" falls through to
			// Tapped, which returns null, so the usage line is printed and the frame still runs.
			if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			{
				Time.deltaTime = seconds;
			}
			else if (line == "esc")
			{
				Input.frameKey = KeyCode.Escape;
			}
			else if (line != "" && (tapped = Tapped(level, line)) == null)
			{
				Console.WriteLine(Commands);
			}
			// A tap reaches its object before that frame's Update and OnGUI.
			tapped?.SendMessage("OnMouseDown");
			Send(level, "Update");
			Send(level, "OnGUI");
			// Tiles are printed left to right by their current x. Any colour other than black is
			// shown as white.
			List<GameObject> tiles = level.Where(o => o.GetComponent<Renderer>() != null).OrderBy(o => o.transform.position.x).ToList();
			if (tiles.Count > 0)
			{
				Console.WriteLine("tiles: " + string.Join(" ", tiles.Select(o => o.GetComponent<Renderer>().material.color == Color.black ? "black" : "white")));
			}
			// A quit request ends the run before any level change, and later input lines are not
			// read.
			if (Application.quitAsked)
			{
				return;
			}
			// A level load takes effect only after the whole frame. Clearing the request stops the
			// same load from repeating next frame.
			if (Application.levelAsked is int next)
			{
				Application.levelAsked = null;
				level = BuildLevel(next);
			}
		}
	}
}
