/*
 * Runs the game headless from a terminal. Main reads the starting scene and options from the
 * arguments, and Start hands Scenes.Build to Engine and loads that scene. Every later line of
 * standard input goes to Do. Do turns a command into frames run by Engine, a SendMessage to a
 * named object, or a change to the Input fields that the scripts read. Show prints the live object
 * tree and what was drawn.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start of the game: builds the first scene, then reads one command a line from standard input
/// and turns it into frames, taps, drags, keys and tilt, or prints the screen.
/// </summary>
public static class Program {
	/// <summary>
	/// Printed by Do for an unknown command and for a known one whose argument fails to parse.
	/// </summary>
	const string USAGE = "usage: frames N | click NAME | press NAME | release NAME | mouse X Y | down | up"
		+ " | key NAME | unkey NAME | tilt X Y Z | show | quit";

	public static int Main (string[] args) {
		string scene = "Splash";
		for (int i = 0; i < args.Length; i++) {
			// Options may come in any order. When the same kind is given twice, the last one wins,
			// except that each --prefs opens its file at once.
			if (args[i] == "--android") {
				Application.platform = RuntimePlatform.Android;
			} else if (args[i] == "--prefs" && i + 1 < args.Length) {
				PlayerPrefs.Open(args[++i]);
			} else if (Array.IndexOf(Scenes.NAMES, args[i]) >= 0) {
				scene = args[i];
			} else {
				Console.WriteLine("usage: player [Splash|Upgrade|1Island|2Desert|3Snow|AccelerationTest] [--android] [--prefs FILE]");
				return 1;
			}
		}
		Start(scene);
		string line;
		// Reading stops on Application.Quit (Engine.quit), at end of input, or on a line that is
		// "quit" apart from spaces.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Do(line);
		}
		return 0;
	}

	public static void Start (string scene) {
		// The loader is set before the first Load, so Engine has Scenes.Build in hand from the
		// start.
		Engine.loader = Scenes.Build;
		Engine.Load(scene);
	}

	/// <summary>
	/// Carries out one command line.
	/// </summary>
	public static void Do (string line) {
		// Splits into at most two parts, the command and everything after it. For example, "tilt 0
		// -1 0" gives "tilt" and "0 -1 0".
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		float[] v;
		switch (words[0]) {
		// A blank line does nothing and prints no usage.
		case "":
			return;
		case "frames":
			int n;
			if (int.TryParse(rest, out n)) {
				Engine.Frames(n);
				return;
			}
			// The break falls through to the usage line. So does "frames" with no number or a
			// non-integer.
			break;
		case "click":
			// OnClick gets no argument. OnPress gets true for press and false for release.
			Send(rest, "OnClick", null);
			return;
		case "press":
			Send(rest, "OnPress", true);
			return;
		case "release":
			Send(rest, "OnPress", false);
			return;
		case "mouse":
			if ((v = Numbers(rest, 2)) != null) {
				Input.mousePosition = new Vector3(v[0], v[1], 0);
				return;
			}
			break;
		case "down":
		case "up":
			// Only the left button is modelled. Input.SetButton records the press or release edge
			// for the next frame.
			Input.SetButton(words[0] == "down");
			return;
		case "key":
		case "unkey":
			KeyCode key;
			// Enum.TryParse is case-sensitive here ("Space", not "space"), and it also accepts a
			// number string.
			if (Enum.TryParse(rest, out key)) {
				Input.SetKey(key, words[0] == "key");
				return;
			}
			break;
		case "tilt":
			if ((v = Numbers(rest, 3)) != null) {
				Input.acceleration = new Vector3(v[0], v[1], v[2]);
				return;
			}
			break;
		case "show":
			Show();
			return;
		}
		Console.WriteLine(USAGE);
	}

	/// <summary>
	/// GameObject.Find sees only live objects, so a hidden window's buttons cannot be clicked until
	/// it is shown.
	/// </summary>
	static void Send (string name, string method, object value) {
		GameObject go = GameObject.Find(name);
		if (go == null) {
			Console.WriteLine("no live object " + name);
		} else {
			go.SendMessage(method, value);
		}
	}

	/// <summary>
	/// Needs exactly count numbers. For example, "mouse 10" or "mouse 1 2 3" gives null and the
	/// usage line. The invariant culture means the decimal point is always '.'.
	/// </summary>
	static float[] Numbers (string text, int count) {
		string[] parts = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float[] v = new float[count];
		if (parts.Length != count) {
			return null;
		}
		for (int i = 0; i < count; i++) {
			if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i])) {
				return null;
			}
		}
		return v;
	}

	static void Show () {
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (GameObject go in Engine.Roots()) {
			Show(go, string.Empty);
		}
		foreach (string drawn in Engine.drawn) {
			Console.WriteLine(drawn);
		}
	}

	/// <summary>
	/// One line per object: name, world position, then rotation when not zero, label text with
	/// newlines escaped, slider value, checkbox state and emission rate. Only live children are
	/// walked, each indented two more spaces.
	/// </summary>
	static void Show (GameObject go, string indent) {
		string line = indent + go.name + " " + go.transform.position;
		UILabel label = go.GetComponent<UILabel>();
		UISlider slider = go.GetComponent<UISlider>();
		UICheckbox box = go.GetComponent<UICheckbox>();
		ParticleSystem particles = go.GetComponent<ParticleSystem>();
		if (go.transform.eulerAngles != Vector3.zero) {
			line += " rotation " + go.transform.eulerAngles;
		}
		if (label != null) {
			line += " \"" + label.text.Replace("\n", "\\n") + "\"";
		}
		if (slider != null) {
			line += " value " + slider.sliderValue.ToString("0.###", CultureInfo.InvariantCulture);
		}
		if (box != null) {
			line += box.isChecked ? " checked" : " unchecked";
		}
		if (particles != null && particles.enableEmission) {
			line += " emitting " + particles.emissionRate.ToString("0.###", CultureInfo.InvariantCulture);
		}
		Console.WriteLine(line);
		foreach (Transform child in go.transform) {
			if (child.gameObject.active) {
				Show(child.gameObject, indent + "  ");
			}
		}
	}
}
