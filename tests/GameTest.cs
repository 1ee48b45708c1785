using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Game state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh run of the player: a new engine and store, the player's scenes, and
/// input given as the player's command lines. What the game prints is kept.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest () {
		Console.SetOut(output);
		Engine.Reset();
		typeof(GlobalManager).GetField("myInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public void Dispose () {
		Console.SetOut(console);
		Assert.DoesNotContain("exception", Printed);
	}

	protected static void Start (string scene, bool android = false) {
		if (android) {
			Application.platform = RuntimePlatform.Android;
		}
		Program.Start(scene);
	}

	/// <summary>
	/// Runs the player's command lines and returns what they printed.
	/// </summary>
	protected string Do (params string[] lines) {
		int from = output.GetStringBuilder().Length;
		foreach (string line in lines) {
			Program.Do(line);
		}
		return output.ToString().Substring(from);
	}

	protected string Printed { get { return output.ToString(); } }

	protected static float Pref (string key) {
		return PlayerPrefs.GetFloat(key, -1);
	}

	protected static bool Live (string name) {
		return GameObject.Find(name) != null;
	}

	protected static Transform Cat { get { return GameObject.Find("mainChar").transform; } }

	protected static MainChar Char { get { return GameObject.Find("mainChar").GetComponent<MainChar>(); } }

	protected static float Heading { get { return GameObject.Find("maincharactor").transform.eulerAngles.z; } }

	protected static string Text (string name) {
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// A level with its tutorial seen, the cat landed and waiting.
	/// </summary>
	protected void Level (bool android = false) {
		PlayerPrefs.SetInt("VERSION", 13);
		PlayerPrefs.SetFloat("GAME_HELPPER0", 1);
		Start("1Island", android);
		Do("frames 60");
		UnityEngine.Random.seed = 1;
	}

	/// <summary>
	/// Drags the cat from where it shows on screen by three steps of (dx, dy) pixels and lets go.
	/// </summary>
	protected string Throw (float dx, float dy) {
		Vector3 p = Camera.main.WorldToScreenPoint(Cat.position);
		string output = Do(FormattableString.Invariant($"mouse {p.x} {p.y}"), "down", "frames 1");
		for (int i = 1; i <= 3; i++) {
			output += Do(FormattableString.Invariant($"mouse {p.x + i * dx} {p.y + i * dy}"), "frames 1");
		}
		return output + Do("up", "frames 1");
	}

	/// <summary>
	/// Flies on, with a key held where one is named, until the cat has landed.
	/// </summary>
	protected string Land (string key = "D") {
		string output = Do("key " + key);
		for (int i = 0; i < 300 && !Live("GameOverCamera"); i++) {
			output += Do("frames 1");
		}
		return output + Do("unkey " + key);
	}

	protected static float Shaking { get { return (float)typeof(ShockController).GetField("shockTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Camera.main.GetComponent<ShockController>()); } }

	protected static float Energy { get { return GameObject.Find("EnergyBar").GetComponent<UISlider>().sliderValue; } }

	/// <summary>
	/// Puts a live object of that name onto the cat, as if the cat had flown into it.
	/// </summary>
	protected string Meet (string name) {
		GameObject.Find(name).transform.position = Cat.position;
		return Do("frames 1");
	}
}
