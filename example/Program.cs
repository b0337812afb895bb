// The start: does the engine's part for the game's scripts. It loads a scene (built in code by
// Scenes, as a scene file would be), runs its frames and reads the player's commands, one a line,
// until input ends. `dotnet run --project example -- [Menu|Village_Theme|City_Theme]`
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game {
	public static void Main(string[] args) {
		Load(args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	/// <summary>
	/// Drops the current scene and builds the named one; its scripts get Awake and OnEnable.
	/// </summary>
	public static void Load(string scene) {
		Action build = Scenes.Find(scene);
		if (build == null) {
			Console.WriteLine("No scene named " + scene + " here");
			return;
		}
		EngineHost.BeginScene();
		build();
		EngineHost.EndScene();
		Console.WriteLine("Scene: " + scene);
	}

	/// <summary>
	/// One frame; a level that Application.LoadLevel asked for is loaded after it.
	/// </summary>
	public static void Frame() {
		EngineHost.RunFrame();
		string level = EngineHost.TakePendingLevel();
		if (level != null) {
			Load(level);
		}
	}

	public static void Run(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		try {
			Run(words[0], words.Skip(1).ToArray());
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine("Can't do that: " + e.Message);
		}
	}

	private static void Run(string command, string[] args) {
		switch (command) {
		case "tap":
			EngineHost.SetMouse(Point(args), true, true);
			Frame();
			break;
		case "touch":
			EngineHost.SetTouch(Point(args));
			Frame();
			break;
		case "drag":
			Vector3 from = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			EngineHost.SetMouse(from, true, false);
			Frame();
			for (int step = 1; step <= 5; step++) {
				EngineHost.SetMouse(from + new Vector3(0, Number(args[0]) * step / 5, 0), false, step == 5);
				Frame();
			}
			break;
		case "wait":
			for (int frame = (int)Math.Round(Number(args[0]) * 60); frame > 0; frame--) {
				Frame();
			}
			break;
		case "show":
		case "hide":
			Named(args[0]).SetActive(command == "show");
			break;
		case "send":
			Named(args[0]).SendMessage(args[1], args.Length > 2 ? Value(args[2]) : null);
			break;
		case "pref":
			PlayerPrefs.SetInt(string.Join(" ", args.Take(args.Length - 1)), int.Parse(args[args.Length - 1]));
			break;
		case "look":
			Look();
			break;
		default:
			Console.WriteLine("Commands: tap NAME|X Y, touch NAME|X Y, drag DY, wait S, show NAME, hide NAME, send NAME METHOD [VALUE], pref KEY VALUE, look");
			break;
		}
	}

	/// <summary>
	/// The object of that name, an active one first.
	/// </summary>
	public static GameObject Named(string name) {
		GameObject go = GameObject.Find(name) ?? EngineHost.Objects.FirstOrDefault(o => o.name == name);
		if (go == null) {
			throw new ArgumentException("no object named " + name);
		}
		return go;
	}

	/// <summary>
	/// Pixels, from the bottom left; a name gives the centre of its GUITexture or the place of its
	/// GUIText.
	/// </summary>
	private static Vector2 Point(string[] args) {
		if (args.Length >= 2) {
			return new Vector2(Number(args[0]), Number(args[1]));
		}
		GameObject go = Named(args[0]);
		if (go.guiTexture) {
			return go.guiTexture.GetScreenRect().center;
		}
		return new Vector2(go.transform.position.x * Screen.width, go.transform.position.y * Screen.height);
	}

	private static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	private static object Value(string text) {
		int i;
		bool b;
		if (int.TryParse(text, out i)) {
			return i;
		}
		if (bool.TryParse(text, out b)) {
			return b;
		}
		return text;
	}

	/// <summary>
	/// Each active object that shows something: name, screen place in pixels (world place for 3D
	/// objects), texture or text, alpha; then the camera.
	/// </summary>
	private static void Look() {
		foreach (GameObject go in EngineHost.Objects.Where(o => o.activeInHierarchy)) {
			Vector3 p = go.transform.position;
			string place = string.Format("({0:F0}, {1:F0})", p.x * Screen.width, p.y * Screen.height);
			if (go.guiTexture) {
				Console.WriteLine("{0} {1} texture {2} alpha {3:F2}", go.name, place, go.guiTexture.texture, go.guiTexture.color.a);
			} else if (go.guiText) {
				Console.WriteLine("{0} {1} text \"{2}\" alpha {3:F2}", go.name, place, go.guiText.text, go.guiText.color.a);
			} else if (go.renderer) {
				Console.WriteLine("{0} {1} scale {2} texture {3} alpha {4:F2}", go.name, p, go.transform.localScale, go.renderer.material.mainTexture, go.renderer.material.color.a);
			}
		}
		if (Camera.main) {
			Console.WriteLine("Camera position {0} rotation {1}", Camera.main.transform.position, Camera.main.transform.rotation);
		}
	}
}
