/*
 * Checks the start screen, beginning with creating or keeping the saved store at launch. Start's
 * second argument starts as Android, which adds billing calls. Settings, sound, more-games and
 * exit are covered too, with results read from Do's returned output or from Printed.
 */
using UnityEngine;
using Xunit;

public class SplashTests : GameTest {
	[Fact]
	public void StartingMakesTheStoreAndInitialisesBillingOnAndroid () {
		// A fresh start saves VERSION 13 and ACC_CONTROL 0, and zero SCORE and ALL_TEACH values
		// for profiles 0 to 2.
		Start("Splash", true);
		Assert.Contains("RecordStore is created", Printed);
		Assert.Contains("billing: initialised", Printed);
		Assert.Equal(13, PlayerPrefs.GetInt("VERSION", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("ACC_CONTROL", -1));
		for (int profile = 0; profile < 3; profile++) {
			Assert.Equal(0, Pref("SCORE" + profile));
			Assert.Equal(0, Pref("ALL_TEACH" + profile));
		}
		// The saved MUTE0 is 0, but the billing service's music setting is on.
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
	}

	[Theory]
	[InlineData(13, "RecordStore is actived", 700)]
	[InlineData(12, "RecordStore version was not matched", 0)]
	public void AStoreIsKeptOnlyAtItsVersion (int version, string said, float score) {
		// A saved VERSION of 13 keeps the store and its SCORE0 of 700. Version 12 resets SCORE0 to
		// 0, and both cases end with VERSION 13.
		PlayerPrefs.SetInt("VERSION", version);
		PlayerPrefs.SetFloat("SCORE0", 700);
		Start("Splash");
		Assert.Contains(said, Printed);
		Assert.Equal(score, Pref("SCORE0"));
		Assert.Equal(13, PlayerPrefs.GetInt("VERSION", -1));
	}

	[Fact]
	public void StartButtonLoadsUpgradeInTheEditorAndAsksBillingOnAndroid () {
		Start("Splash");
		Do("frames 1", "click Start Button", "frames 1");
		Assert.Equal("Upgrade", Application.loadedLevelName);

		Start("Splash", true);
		// On Android the start button asks billing for item 000 and stays on Splash; after two
		// frames a further click asks again.
		Assert.Contains("billing: item 000 asked", Do("frames 1", "click Start Button", "frames 2"));
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Contains("billing: item 000 asked", Do("click Start Button"));
	}

	[Fact]
	public void TheStartButtonWaitsForTheBillingAnswer () {
		Start("Splash", true);
		Do("frames 1", "click Start Button");
		// A click before any frame has passed asks nothing more while the first request waits for
		// its answer.
		Assert.DoesNotContain("billing", Do("click Start Button"));
		// A paid answer goes on to the upgrade screen.
		GameObject.Find("Start Button").SendMessage("OnBillingResult", "000|1");
		Do("frames 1");
		Assert.Equal("Upgrade", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsPanelOpensAndCloses () {
		Start("Splash");
		Do("frames 1", "click Setting");
		Assert.True(Live("SettingCamera") && Live("Box"));
		Do("click SettingBack");
		Assert.False(Live("SettingCamera") || Live("Box"));
	}

	[Fact]
	public void MotionOptionShowsAndFlipsAccControl () {
		Start("Splash");
		PlayerPrefs.SetInt("ACC_CONTROL", 1);
		// ACC_CONTROL 1 shows Motion checked, and each click flips the saved value between 0 and
		// 1.
		Assert.Contains("Motion (0.0, 0.0, 0.0) checked", Do("frames 1", "click Setting", "frames 1", "show"));
		Assert.Contains("Motion (0.0, 0.0, 0.0) unchecked", Do("click Motion", "show"));
		Assert.Equal(0, PlayerPrefs.GetInt("ACC_CONTROL", -1));
		Do("click Motion");
		Assert.Equal(1, PlayerPrefs.GetInt("ACC_CONTROL", -1));
	}

	[Fact]
	public void TeachOptionShowsAndFlipsAllTeach () {
		Start("Splash");
		// ALL_TEACH0 of 1 shows Teach checked; one click saves it as 0.
		PlayerPrefs.SetFloat("ALL_TEACH0", 1);
		Assert.Contains("Teach (0.0, 0.0, 0.0) checked", Do("frames 1", "click Setting", "frames 1", "show"));
		Assert.Contains("Teach (0.0, 0.0, 0.0) unchecked", Do("click Teach", "show"));
		Assert.Equal(0, Pref("ALL_TEACH0"));
	}

	[Fact]
	public void MuteSilencesTheGameAndUnmuteBringsItBack () {
		Start("Splash");
		// Muting pauses the listener, sets volume 0, saves MUTE0 as 0 and shows the Mute mark. A
		// second click undoes all of it and saves 1.
		Do("frames 1", "click Sound", "frames 1");
		Assert.True(AudioListener.pause);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Pref("MUTE0"));
		Assert.True(Live("Mute"));
		Do("click Sound", "frames 1");
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Pref("MUTE0"));
		Assert.False(Live("Mute"));

		// Muted again, a caught star in the level still reports its collision but prints no sound
		// line.
		Do("click Sound");
		Level();
		Throw(100, 100);
		Do("frames 40");
		string caught = Meet("starBig(Clone)");
		Assert.Contains("NotifyCollision name=starBig(Clone)", caught);
		Assert.DoesNotContain("sound:", Printed);
	}

	[Fact]
	public void MoreGamesGoesToTheBillingServiceOnAndroidOnly () {
		Start("Splash");
		// More Games reaches billing only when started as Android.
		Assert.DoesNotContain("billing", Do("frames 1", "click MoreGame"));
		Start("Splash", true);
		Assert.Contains("billing: more games", Do("frames 1", "click MoreGame"));
	}

	[Fact]
	public void ExitShowsTheExitScreenAndEndsTheGame () {
		Start("Splash");
		Assert.Contains("billing: exit screen", Do("frames 1", "click Exit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SplashEffectsComeBackWhenGone () {
		Start("Splash");
		Do("frames 1");
		// A destroyed effect is missing on the next frame and made again on the one after.
		Object.Destroy(GameObject.Find("boom2(Clone)"));
		Do("frames 1");
		Assert.False(Live("boom2(Clone)"));
		Do("frames 1");
		Assert.True(Live("boom2(Clone)"));
	}
}
