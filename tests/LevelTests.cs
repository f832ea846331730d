/*
 * Exercises a single level's flow: the first-play help screen, the countdown timer, pausing,
 * choosing and saving a control scheme, restarts with their cycling count and interstitial ad, the
 * siren toggle and failing on lost cargo. Pausing and the help screen are observed through
 * Time.timeScale, and saved choices through PlayerPrefs.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play {

	[Fact]
	public void HelpOnFirstPlay () {
		Load("Level1.1", helpSeen: false);
		Run("wait 0.1");
		Assert.True(Shown("HelpScreen"));
		// The help screen freezes time until it is closed, and after a restart it stays hidden.
		Assert.Equal(0, Time.timeScale);
		Run("click game CloseHelpScreen");
		Assert.False(Shown("HelpScreen"));
		Assert.Equal(1, Time.timeScale);
		Run("key R", "wait 0.1");
		Assert.False(Shown("HelpScreen"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelTimer () {
		Load("Level1.1");
		Text timer = Get<Text>("Timer");
		Run("wait 0.02");
		Assert.Equal("01:00", timer.text);
		Run("wait 49.9");
		// At 49.92 s the timer reads 00:10 and is not yet red; by 50.12 s it is red and its sound
		// plays.
		Assert.Equal("00:10", timer.text);
		Assert.NotEqual(Color.red, timer.color);
		Run("wait 0.2");
		Assert.Equal(Color.red, timer.color);
		Assert.True(timer.GetComponent<AudioSource>().isPlaying);
		Run("wait 10");
		// At 00:00 the engine stops, Fail shows and the driving HUD hides.
		Assert.Equal("00:00", timer.text);
		Assert.False(Get<RCCCarControllerV2>("Car").engineRunning);
		Assert.True(Shown("Fail"));
		Assert.False(Shown("GUI") || Shown("RCCui") || Shown("MiniMap2D"));
		AssertRestartsAfterTimerDelay();
		Assert.False(Shown("Fail"));
	}

	[Fact]
	public void TimerPrintsMinutesOfTenAndMore () {
		Load("Level1.1");
		// 754 s is 12 × 60 + 34, printed as 12:34.
		Run("set game game.timeLeft 754", "wait 0.02");
		Assert.Equal("12:34", Get<Text>("Timer").text);
	}

	[Fact]
	public void Pause () {
		Load("Level1.1");
		Run("wait 0.1", "key Escape");
		Assert.True(Shown("Pause"));
		Assert.False(Shown("GUI") || Shown("RCCui") || Shown("MiniMap2D"));
		Assert.Equal(0, Time.timeScale);
		Run("key Escape");
		Assert.False(Shown("Pause"));
		Assert.True(Shown("GUI") && Shown("RCCui") && Shown("MiniMap2D"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ControlSchemes () {
		Load("Level1.1");
		RCCCarControllerV2 controller = Get<RCCCarControllerV2>("Car");
		Run("wait 0.1", "key Escape", "click game ShowControls");
		Assert.True(Shown("Controls"));
		Assert.False(Shown("Pause"));
		Run("click game UseControl1");
		// Scheme 1 turns on the mobile steering wheel without the accelerometer, and is saved as
		// 1.
		Assert.True(controller.mobileController && controller.steeringWheelControl && !controller.useAccelerometerForSteer);
		Assert.True(!Shown("ControlSelected0") && Shown("ControlSelected1") && !Shown("ControlSelected2"));
		Assert.Equal(1, PlayerPrefs.GetInt("CarControlsOption"));
		Commands.Find("Gas").SetActive(false);
		Commands.Find("Brake").SetActive(false);
		// Scheme 2 shows the Gas and Brake buttons again, even though they were hidden just
		// before.
		Run("click game UseControl2");
		Assert.True(controller.useAccelerometerForSteer && !controller.steeringWheelControl);
		Assert.True(Shown("Gas") && Shown("Brake") && Shown("ControlSelected2") && !Shown("ControlSelected1"));
		Run("click game HideControls");
		Assert.False(Shown("Controls"));
		Assert.True(Shown("Pause"));
		Run("click game UseControl0");
		Assert.True(!controller.useAccelerometerForSteer && !controller.steeringWheelControl && Shown("ControlSelected0"));
		// The saved scheme 2 is applied to the new car after the restart.
		Run("click game UseControl2", "click game RestartLevel", "wait 0.02");
		Assert.True(Get<RCCCarControllerV2>("Car").useAccelerometerForSteer);
		Assert.True(Shown("ControlSelected2") && !Shown("ControlSelected0"));
	}

	[Fact]
	public void SavedSchemeOutsideTheRangeFallsBack () {
		// A saved value above the range becomes 2 and one below it becomes 0, and the corrected
		// value is written back.
		PlayerPrefs.SetInt("CarControlsOption", 7);
		Load("Level1.1");
		Run("wait 0.02");
		Assert.True(Get<RCCCarControllerV2>("Car").useAccelerometerForSteer);
		Assert.Equal(2, PlayerPrefs.GetInt("CarControlsOption"));
		PlayerPrefs.SetInt("CarControlsOption", -3);
		Load("Level1.1");
		Run("wait 0.02");
		Assert.True(Shown("ControlSelected0") && !Shown("ControlSelected2"));
		Assert.Equal(0, PlayerPrefs.GetInt("CarControlsOption"));
	}

	[Fact]
	public void RestartAndAd () {
		Load("Level1.1");
		Run("wait 0.1");
		game before = Get<game>("game");
		Run("key R");
		Assert.NotSame(before, Get<game>("game"));
		Assert.Equal("Level1.1", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("RestartLevelNumber"));
	}

	[Fact]
	public void RestartCountCyclesAndOnlyItsThirdRestartShowsTheAd () {
		Load("Level1.1");
		var counts = new int[8];
		var ads = new int[8];
		for (int i = 0; i < 8; i++) {
			// Ads are counted as new "Interstitial shown" lines in the captured console output
			// since the previous restart.
			int shownBefore = Regex.Matches(output.ToString(), "Interstitial shown").Count;
			Run("wait 0.02", "click game RestartLevel");
			counts[i] = PlayerPrefs.GetInt("RestartLevelNumber");
			ads[i] = Regex.Matches(output.ToString(), "Interstitial shown").Count - shownBefore;
		}
		// The count runs 1 to 4 and back to 1, and only the third restart in each cycle shows an
		// ad.
		Assert.Equal(new[] { 1, 2, 3, 4, 1, 2, 3, 4 }, counts);
		Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 1, 0 }, ads);
	}

	[Fact]
	public void Siren () {
		Load("Level1.1");
		AudioSource siren = Get<AudioSource>("SirenButton");
		Run("click game SirenSoundToggle");
		Assert.True(siren.isPlaying);
		Run("click game SirenSoundToggle");
		Assert.False(siren.isPlaying);
	}

	[Fact]
	public void CargoLost () {
		Load("Level1.1");
		Run("wait 0.1", "click game CargoLost");
		AssertRestartsAfterTimerDelay();
	}
}
