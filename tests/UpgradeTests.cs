/*
 * Checks the upgrade screen reached from Splash. Covered are its score, play count and progress,
 * buying with points, and the max-level and low-points tips. The tutorial, the model turn buttons
 * and Play, which moves on a level once the saved distance passes 2000, are checked as well.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest {
	/// <summary>
	/// Splash opens the saved game; the start button goes on to the upgrade screen.
	/// </summary>
	void Upgrade () {
		Start("Splash");
		Do("frames 1", "click Start Button", "frames 2");
	}

	[Fact]
	public void UpgradeScreenShowsScorePlaysAndProgress () {
		Start("Splash");
		PlayerPrefs.SetFloat("SCORE0", 1234);
		PlayerPrefs.SetFloat("TIME0", 3);
		PlayerPrefs.SetFloat("DISTANCE0", 500);
		// A saved distance of 500 shows progress 0.25 and puts both Point and Pointb at x 75.
		string screen = Do("click Start Button", "frames 2", "show");
		Assert.Contains("Score (0.0, 0.0, 0.0) \"1234\"", screen);
		Assert.Contains("Time (0.0, 0.0, 0.0) \"3\"", screen);
		Assert.Contains("Progress (0.0, 0.0, 0.0) value 0.25", screen);
		Assert.Contains("  Point (75.0, 0.0, 0.0)", screen);
		Assert.Contains("  Pointb (75.0, 0.0, 0.0)", screen);
	}

	[Fact]
	public void ProgressStopsAtFull () {
		Start("Splash");
		// At 3000, past the 2000 mark, the bar stops at 1.
		PlayerPrefs.SetFloat("DISTANCE0", 3000);
		Assert.Contains("Progress (0.0, 0.0, 0.0) value 1", Do("click Start Button", "frames 2", "show"));
	}

	[Fact]
	public void ChoosingAnUpgradeShowsItsNextLevelAndCost () {
		Upgrade();
		Do("click Upgrade1");
		Assert.True(Live("Detail") && Live("Title1") && Live("Text1") && Live("Box"));
		// Upgrade1 at level 0 offers level 1 for 500 points.
		Assert.Equal("1\n500", Text("DetailText"));

		// At ENERGY_LV0 3 the detail stays closed and TipMax shows instead, still there after 24
		// frames and gone by 26.
		PlayerPrefs.SetFloat("ENERGY_LV0", 3);
		Do("click Cancel", "click Upgrade1");
		Assert.False(Live("Detail"));
		Assert.True(Live("TipMax"));
		Do("frames 24");
		Assert.True(Live("TipMax"));
		Do("frames 2");
		Assert.False(Live("TipMax"));
	}

	[Fact]
	public void OkBuysWithPointsAndCancelCloses () {
		Upgrade();
		PlayerPrefs.SetFloat("SCORE0", 600);
		// 600 points buy level 1 for 500, leaving 100. That is not enough for the next level, so
		// TipPoints shows and nothing changes.
		Do("click Upgrade1", "click Ok");
		Assert.Equal(100, Pref("SCORE0"));
		Assert.Equal(1, Pref("ENERGY_LV0"));
		Assert.False(Live("Detail"));

		Do("click Upgrade1", "click Ok");
		Assert.True(Live("TipPoints"));
		Assert.Equal(100, Pref("SCORE0"));
		Assert.Equal(1, Pref("ENERGY_LV0"));

		Do("click Upgrade11");
		Assert.True(Live("Title11"));
		Do("click Cancel");
		Assert.False(Live("Detail") || Live("Box"));
		// A second reset, with nothing selected, has no texts to hide and leaves the label clear.
		UpgradeParas detail = GameObject.Find("Upgrade11").GetComponent<UpgradeBt>().myDetail.GetComponent<UpgradeParas>();
		detail.SetContext(0);
		Assert.Equal(string.Empty, detail.text.text);
	}

	[Fact]
	public void ATipIgnoresASecondCallWhileShowing () {
		Upgrade();
		PlayerPrefs.SetFloat("ENERGY_LV0", 3);
		// Calling SetDisplay again 15 frames in does not restart the tip, so it is gone 26 frames
		// after it appeared.
		Do("click Upgrade1", "frames 15");
		GameObject.Find("TipMax").GetComponent<Tips>().SetDisplay();
		Do("frames 11");
		Assert.False(Live("TipMax"));
	}

	[Fact]
	public void UpgradeTutorialShowsUntilDismissed () {
		Upgrade();
		Assert.True(Live("TeachBox") && Live("UpgradeTeach"));
		// Dismissing saves MENU_HELPPER0 as 1, so returning through Splash does not show the
		// tutorial again.
		Do("click UpgradeTeachBt");
		Assert.False(Live("TeachBox") || Live("UpgradeTeach"));
		Assert.Equal(1, Pref("MENU_HELPPER0"));
		Do("click Back", "frames 1", "click Start Button", "frames 2");
		Assert.False(Live("UpgradeTeach"));
	}

	[Fact]
	public void TurnButtonsTurnTheCatModelWhileHeld () {
		Upgrade();
		// Holding TurnLeft turns the model 1 degree a frame and shows TurnLeftOn. TurnRight held
		// one frame takes it from 3 back to 2, and the left highlight is gone.
		Assert.Contains("CatModel (0.0, 0.0, 0.0) rotation (0.0, 3.0, 0.0)\nTurnLeft (0.0, 0.0, 0.0)\n  TurnLeftOn", Do("press TurnLeft", "frames 3", "show"));
		Assert.Contains("CatModel (0.0, 0.0, 0.0) rotation (0.0, 2.0, 0.0)\nTurnLeft (0.0, 0.0, 0.0)\nTurnRight", Do("release TurnLeft", "frames 2", "press TurnRight", "frames 1", "show"));
	}

	[Fact]
	public void BackGoesToSplashWithoutMakingTheStoreAgain () {
		Upgrade();
		string output = Do("click Back", "frames 1");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.DoesNotContain("RecordStore", output);
	}

	[Fact]
	public void PlayLoadsTheSavedLevelAndCarriesTheRestOver () {
		Upgrade();
		PlayerPrefs.SetFloat("DISTANCE0", 2500);
		// With 2500 saved, Play shows Loading, then loads 2Desert. It saves LEVEL0 as 1 and keeps
		// the 500 beyond 2000 as the new distance.
		Do("click Play");
		Assert.True(Live("Loading"));
		Do("frames 1");
		Assert.Equal("2Desert", Application.loadedLevelName);
		Assert.Equal(1, Pref("LEVEL0"));
		Assert.Equal(500, Pref("DISTANCE0"));
	}

	[Fact]
	public void TheLastLevelKeepsItsDistance () {
		Upgrade();
		PlayerPrefs.SetFloat("LEVEL0", 2);
		PlayerPrefs.SetFloat("DISTANCE0", 40000);
		// At LEVEL0 2, Play loads 3Snow, and even 40000 is kept whole, with no level after it.
		Do("click Back", "frames 1", "click Start Button", "frames 2", "click Play", "frames 1");
		Assert.Equal("3Snow", Application.loadedLevelName);
		Assert.Equal(40000, Pref("DISTANCE0"));
	}
}
