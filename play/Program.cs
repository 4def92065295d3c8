/*
 * Runs the game from typed commands: Main loads the Menu scene and then passes each line of
 * standard input to Command. Command moves the mouse, sets axes, presses mouse buttons, clicks UI
 * buttons or runs frames. Every frame goes through Frame, which steps the Engine and then loads
 * any scene that a script asked for with Application.LoadLevel during that step. Input is static,
 * so mouse positions and axis values hold across frames and scene loads until a command changes
 * them, while a press lasts only the next frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: loads the Menu scene, then runs the typed commands, one a line, until the input ends.
public static class Program {
	/// <summary>
	/// Scene names that load and Application.LoadLevel may use; Load reports any other name and
	/// keeps the running scene.
	/// </summary>
	static Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		["Menu"] = Scenes.Menu, ["Main"] = Scenes.Main, ["Ball"] = Scenes.Ball, ["Invoke"] = Scenes.Invoke
	};

	public static void Main() {
		// Numbers that code formats or parses without naming a culture then take the same form,
		// with a dot for decimals, on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Load("Menu");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	public static void Command(string line) {
		// Words are split on runs of spaces; a blank line has no first word, so FirstOrDefault
		// gives null and the default case reports it.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "load":
			Load(words[1]);
			break;
		case "click":
			// Only buttons on active objects are searched, and the first one whose object has the
			// given name is taken.
			Button button = Engine.Running<Button>().FirstOrDefault(b => b.gameObject.name == words[1]);
			if (button == null) {
				Console.WriteLine("no button " + words[1]);
				break;
			}
			button.Click();
			// The frame carries out what the click's handler set going, such as a LoadLevel
			// request.
			Frame();
			break;
		case "mouse":
			// The mouse and axis commands run no frame; their values hold until they are set
			// again.
			Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
			break;
		case "press":
			// Engine.Step empties the pressed set at its end, so GetMouseButtonDown sees the press
			// during exactly this one frame.
			Input.pressed.Add(int.Parse(words[1]));
			Frame();
			break;
		case "axis":
			Input.axes[words[1]] = Number(words[2]);
			break;
		case "wait":
			// Seconds become whole frames of Time.deltaTime: wait 0.5 runs 0.5 / 0.02 = 25 frames.
			for (int frames = (int)MathF.Round(Number(words[1]) / Time.deltaTime); frames > 0; frames--) {
				Frame();
			}
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	// Drops the running scene, builds the named one and runs its first frame.
	public static void Load(string scene) {
		if (!scenes.TryGetValue(scene, out Action build)) {
			Console.WriteLine("unknown scene: " + scene);
			return;
		}
		// Clear empties the objects, pending invokes, coroutines, started scripts and touching
		// pairs, so nothing from the old scene runs on.
		Engine.Clear();
		build();
		Frame();
	}

	static void Frame() {
		Engine.Step();
		string scene = Application.levelToLoad;
		// It is cleared before loading, so the new scene's first frame can ask for yet another
		// scene, which Load then handles through this same method.
		Application.levelToLoad = null;
		if (scene != null) {
			Load(scene);
		}
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// A line an active object: name, tag, position, angles, and what its components show a player.
	static void Show() {
		// Objects come in creation order, and only those whose whole parent chain is active and
		// still in the scene.
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
			string line = o.name + " [" + o.tag + "] " + o.transform.position + " " + o.transform.localEulerAngles;
			foreach (Component c in o.components) {
				// Each component adds at most one note; Text is matched first, so a disabled Text
				// still shows its text and is not reported as disabled.
				line += c switch {
					Text text => " text \"" + text.text + "\"",
					Behaviour { enabled: false } => " " + c.GetType().Name + " disabled",
					Animation animation => " playing " + animation.playing,
					AudioSource { played: not null } audio => " sound " + audio.played.name + " " + audio.volume,
					ParticleSystem { played: true } => " particles played",
					_ => ""
				};
			}
			Console.WriteLine(line);
		}
	}
}
