/*
 * Drives the game through the GameTest helpers. Start or Level brings up a scene. Do runs command
 * strings such as "frames N", "click Name", "key Space" or "tilt x y z" and returns what was
 * printed. Throw, Meet and Land act out the throw, a touch with a named object and the landing.
 * The tests then check the cat, its heading and energy, the camera shake, named scene objects and
 * saved preferences. Many expected numbers follow per-frame rates the assertions bear out: the
 * heading sinks 0.1 degree a frame, and steering turns 1 degree a frame. Engine and steering each
 * spend 1/500 of the energy a frame.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	[Fact]
	public void TutorialHoldsTheCatUntilItsTwoPagesAreRead () {
		// With GAME_HELPPER0 not yet saved, the tutorial shows, and a throw does not set the cat
		// flying until both pages are read.
		Start("1Island");
		Do("frames 2");
		Assert.True(Live("GameTeach") && Live("Teach1"));
		Assert.False(Live("Pause"));
		Throw(100, 100);
		Assert.False(Char.IsFlyingState());

		Do("click Teach1Bt");
		Assert.True(Live("Teach2"));
		Assert.False(Live("Teach1"));
		// Closing the second page saves GAME_HELPPER0 as 1 and brings up Pause. The extra frame
		// lets that take effect before the checks.
		Do("click Teach2Bt", "frames 1");
		Assert.False(Live("GameTeach"));
		Assert.True(Live("Pause"));
		Assert.Equal(1, Pref("GAME_HELPPER0"));
		Throw(100, 100);
		Assert.True(Char.IsFlyingState());
	}

	[Fact]
	public void TheCatLandsWaitsAndIsThrownAtTwiceTheLastDragStep () {
		// Saving GAME_HELPPER0 first skips the tutorial, so the first throw counts.
		PlayerPrefs.SetFloat("GAME_HELPPER0", 1);
		Start("1Island");
		// Sixty frames let the cat drop below y 20 and come to rest with zero velocity before it
		// is thrown.
		Do("frames 60");
		Assert.True(Cat.position.y < 20);
		Assert.Equal(Vector3.zero, Cat.rigidbody.velocity);
		// The throw doubles the drag step: (80, 40) gives a velocity near (160, 80). That is why x
		// is checked against 160 and the heading uses atan2(80, 160), about 26.57 degrees.
		Throw(80, 40);
		// The heading is that of the throw, less the first frame's 0.1 degree of sinking.
		Assert.Equal(Mathf.Atan2(80, 160) * 180 / Mathf.PI - 0.1f, Heading, 2);
		Assert.True(Cat.rigidbody.velocity.x > 160);
		// Thirty frames of flight carry the camera past x 600, showing that it follows the cat.
		Do("frames 30");
		Assert.True(Camera.main.transform.position.x > 600);
	}
}

public class FlightTests : GameTest {
	[Fact]
	public void EngineAndSteeringSpendEnergyAndTheHudFollows () {
		Level();
		Throw(100, 20);
		// Five frames of engine spend 5/500 of the energy. The plume's emission rate is held at
		// half the cat's speed.
		Do("key Space", "frames 5");
		ParticleSystem effect = GameObject.Find("eff1").GetComponent<ParticleSystem>();
		Assert.True(effect.enableEmission);
		Assert.Equal(Cat.rigidbody.velocity.magnitude / 2, effect.emissionRate, 3);
		Assert.Equal(1 - 5 / 500f, Energy, 4);
		float heading = Heading;
		// A held for three frames turns the heading up 3 degrees and spends three more steps,
		// 8/500 in all, while the plume stops with the engine key released.
		Do("unkey Space", "key A", "frames 3");
		Assert.False(effect.enableEmission);
		Assert.Equal(heading + 3, Heading, 3);
		Assert.Equal(1 - 8 / 500f, Energy, 4);
		// Two frames of D turn back 2 degrees, leaving the heading 1 above where it was.
		Do("unkey A", "key D", "frames 2");
		Assert.Equal(heading + 1, Heading, 3);
		// The speed label rounds the speed and divides by 50, so 150 reads as "3 m/s".
		Assert.Equal(Mathf.Round(Cat.rigidbody.velocity.magnitude) / 50 + " m/s", Text("DisplaySpeed"));
		Assert.Matches(@"^\d+(\.\d+)? m$", Text("DisplayDistance"));
		Assert.Matches(@"^\d+(\.\d+)? m$", Text("DisplayAltitude"));
	}

	[Theory]
	[InlineData(true, 1, 3)]
	[InlineData(true, 0, -0.3f)]
	[InlineData(false, 1, -0.3f)]
	public void TiltSteersOnAndroidWithTheMotionOption (bool android, int motion, float turned) {
		PlayerPrefs.SetInt("ACC_CONTROL", motion);
		Level(android);
		Throw(100, 20);
		float heading = Heading;
		// Only on Android with ACC_CONTROL 1 does a 0.5 tilt turn 1 degree a frame, 3 in three
		// frames. Otherwise the heading only sinks, 0.1 a frame, -0.3 in all.
		Do("tilt 0 0.5 0", "frames 3");
		Assert.Equal(heading + turned, Heading, 3);
	}

	[Fact]
	public void SlowFlightStallsBlinksTheWarningAndTheEngineRecovers () {
		Level();
		// A throw of (20, 20) is too slow. LowSpeed1 and LowSpeed2 show one at a time and swap
		// within six frames, and the upward speed stays under 40.
		Throw(20, 20);
		Do("frames 5");
		bool first = Live("LowSpeed1");
		Assert.NotEqual(first, Live("LowSpeed2"));
		Do("frames 6");
		Assert.NotEqual(first, Live("LowSpeed1"));
		Assert.True(Cat.rigidbody.velocity.y < 40);
		// Forty frames of engine lift the x speed past 150, clear both warnings and keep the cat
		// flying.
		Do("key Space", "frames 40");
		Assert.True(Cat.rigidbody.velocity.x > 150);
		Assert.False(Live("LowSpeed1") || Live("LowSpeed2"));
		Assert.True(Char.IsFlyingState());
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void OnScreenSteeringWorksOnlyWhenChosen (int motion, bool steers) {
		PlayerPrefs.SetInt("ACC_CONTROL", motion);
		Level();
		Throw(100, 20);
		float heading = Heading;
		// SetController(true, false) steers through the on-screen control. It turns 1 degree in
		// the frame only when ACC_CONTROL is 0; otherwise the heading just sinks 0.1.
		Char.SetController(true, false);
		Do("frames 1");
		Assert.Equal(heading + (steers ? 1 : -0.1f), Heading, 3);
	}

	[Fact]
	public void StarsComeAheadBobAndCountWhenCaught () {
		Level();
		Throw(100, 100);
		// After forty frames a big star is in play; each frame it bobs 0.1 in height.
		Do("frames 40");
		GameObject star = GameObject.Find("starBig(Clone)");
		float y = star.transform.position.y;
		Do("frames 1");
		Assert.Equal(0.1f, Mathf.Abs(star.transform.position.y - y), 3);
		Assert.Contains("sound: star", Meet("starBig(Clone)"));
		// A frame after the catch a +5 label shows. After 99 more frames the caught star object is
		// gone.
		Assert.Contains("label \"+5\"", Do("frames 1", "show"));
		Do("frames 99");
		Assert.True(star == null);

		star = GameObject.Find("starBig(Clone)");
		// A star 401 units behind the camera is removed within one frame.
		star.transform.position = Camera.main.transform.position - new Vector3(401, 0, 0);
		Do("frames 1");
		Assert.True(star == null);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(3, true)]
	public void TheCollectorDrawsStarsIn (float level, bool drawn) {
		// At collector level 3, a star placed 150 behind the cat is pulled inside 150 within two
		// frames; at level 0 it is not drawn in.
		PlayerPrefs.SetFloat("STAR_COLLECTOR0", level);
		Level();
		Throw(100, 100);
		Do("frames 40");
		GameObject star = GameObject.Find("starBig(Clone)");
		star.transform.position = Cat.position - new Vector3(150, 0, 0);
		Do("frames 2");
		Assert.Equal(drawn, (star.transform.position - Cat.position).magnitude < 150);
	}

	[Fact]
	public void AWindmillAheadPushesTheCatUpAndIsReplacedWhenLeftBehind () {
		Level();
		// The windmill starts at x 2800. Moved to -100 it is destroyed, and a new one appears at
		// 2800 within two frames.
		GameObject windMill = GameObject.Find("windMill(Clone)");
		Assert.Equal(new Vector3(2800, 0, 0), windMill.transform.position);
		windMill.transform.position = new Vector3(-100, 0, 0);
		Do("frames 2");
		Assert.True(windMill == null);
		Assert.Equal(new Vector3(2800, 0, 0), GameObject.Find("windMill(Clone)").transform.position);

		Throw(100, 20);
		// Touching the windmill sets the heading to 30 degrees, sends the cat upward and shakes
		// the camera.
		Meet("windMill(Clone)");
		Assert.Equal(30, Heading, 3);
		Assert.True(Cat.rigidbody.velocity.y > 0);
		Assert.True(Shaking > 0);
	}

	[Theory]
	[InlineData(5, 1)]
	[InlineData(60, 0.96f)]
	public void BirdsBoostAndFoodGivesEnergyBack (int frames, float energy) {
		PlayerPrefs.SetFloat("ENERGY_ADD_LV0", 1);
		Level();
		Throw(100, 20);
		GameObject bird = GameObject.Find("Bird(Clone)");
		// Meeting a bird plays its sound, removes it and lights the engine plume without any key.
		Assert.Contains("sound: bird", Meet("Bird(Clone)"));
		Assert.True(bird == null);
		Assert.True(GameObject.Find("eff1").GetComponent<ParticleSystem>().enableEmission);

		// Engine and steering together spend 2/500 a frame. Five frames leave 0.98, which the food
		// fills back only to 1. Sixty frames leave 0.76, and the food adds 0.2, ending at 0.96.
		Do("key Space", "key A", "frames " + frames, "unkey Space", "unkey A");
		GameObject food = GameObject.Find("Food(Clone)");
		Meet("Food(Clone)");
		Assert.True(food == null);
		Assert.Equal(energy, Energy, 3);
	}

	[Fact]
	public void LandingShakesAndShowsTheScore () {
		Level();
		Throw(100, 20);
		Meet("Bird(Clone)");
		Do("frames 20");
		Meet("starBig(Clone)");
		// With one star and one bird caught, the score is 5 + (int)(metres * 1.2) + 20; at 100 m
		// that is 145.
		string output = Land();
		Assert.Contains("sound: breakdown", output);
		Assert.True(Shaking > 0);
		Assert.Equal("1", Text("GameOverStar"));
		Assert.Equal("1", Text("GameOverBird"));
		float metres = float.Parse(Text("GameOverDistance").TrimEnd('m'));
		Assert.Equal("" + (5 + (int)(metres * 1.2f) + 20), Text("GameOverScore"));
	}

	[Fact]
	public void GameOverButtonSavesTheRunAndGoesToUpgrades () {
		PlayerPrefs.SetFloat("DISTANCE0", 100);
		Level();
		Throw(100, 20);
		Land();
		Do("frames 1");
		float metres = float.Parse(Text("DisplayDistance").TrimEnd('m'));
		float score = float.Parse(Text("GameOverScore"));
		// The click adds the run's distance to the saved 100, saves the shown score as SCORE0 and
		// counts one play in TIME0.
		Do("click GameOverBt", "frames 1");
		Assert.Equal("Upgrade", Application.loadedLevelName);
		Assert.Equal(100 + metres, Pref("DISTANCE0"), 3);
		Assert.Equal(score, Pref("SCORE0"));
		Assert.Equal(1, Pref("TIME0"));
	}

	[Fact]
	public void PauseStopsTimeAndTheMenuCountsAPlay () {
		Level();
		Throw(100, 20);
		// While paused the cat holds still over five frames; resuming hides the pause view and
		// motion starts again.
		Do("click Pause");
		Assert.True(Live("PauseCamera"));
		Vector3 at = Cat.position;
		Do("frames 5");
		Assert.Equal(at, Cat.position);
		Do("click Resume", "frames 1");
		Assert.False(Live("PauseCamera"));
		Assert.NotEqual(at, Cat.position);

		Do("click Pause", "click Menu");
		Assert.True(Live("ConfirmCamera"));
		Assert.False(Live("PauseCamera"));
		Do("click No");
		Assert.True(Live("PauseCamera"));
		// Menu then Yes loads Splash and restores the time scale to 1. It counts a play in TIME0
		// but saves no score or distance.
		Do("click Menu", "click Yes", "frames 1");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Pref("TIME0"));
		Assert.Equal(0, Pref("SCORE0"));
		Assert.Equal(0, Pref("DISTANCE0"));
	}

	[Fact]
	public void ShakesPastTheLastLevelLastAsLongAsTheLast () {
		Level();
		ShockController shock = Camera.main.GetComponent<ShockController>();
		// Level 5 lies past the last level and shakes as long as it: still shaking after 14
		// frames, over by 17. A level of -1 starts none.
		shock.SetShockLv(5);
		Do("frames 14");
		Assert.True(Shaking > 0);
		Do("frames 3");
		Assert.Equal(0, Shaking);
		shock.SetShockLv(-1);
		Assert.Equal(0, Shaking);
	}

	[Fact]
	public void TiltTurnsTheAccelerationTestAndTheLevelCameraDrawsItsView () {
		Start("AccelerationTest");
		// A tilt of (2, 3, 0) is printed and turns the test object to (-3, 2, 0) degrees, which
		// reads as 357 once wrapped into 0 to 360.
		string screen = Do("tilt 2 3 0", "frames 1", "show");
		Assert.Contains("(2.0, 3.0, 0.0)\n", screen);
		Assert.Contains("AccelerationTest (0.0, 0.0, 0.0) rotation (357.0, 2.0, 0.0)", screen);
		Level();
		// The level camera draws its view edges as vertical lines at x 0 and 800, from y 0 to 480.
		screen = Do("show");
		Assert.Contains("line (0.0, 0.0, 0.0) - (0.0, 480.0, 0.0)", screen);
		Assert.Contains("line (800.0, 0.0, 0.0) - (800.0, 480.0, 0.0)", screen);
	}
}
