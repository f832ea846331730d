/*
 * Checks the splash fade and the menu scenes: music plus time scale and volume reset on load, the
 * loading screen, the store and share buttons, quitting through a confirmation, and moving between
 * the menus and levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	// The panel starts hidden; once shown it is shown again each frame.
	static void AssertLoadingScreenShownAndKept (string menu) {
		Assert.False(Shown("LoadingScreen"));
		Run("click " + menu + " ShowLoadingScreen");
		Commands.Find("LoadingScreen").SetActive(false);
		Run("wait 0.02");
		Assert.True(Shown("LoadingScreen"));
	}

	[Fact]
	public void SplashAndFade () {
		Load("SplashScreen");
		Fading fading = Get<Fading>("_GameManager");
		// The fade stays clear until at least 2.9 s, is partway at 3.6 s and opaque by 4.4 s;
		// MainMenu loads between 6.2 and 6.3 s.
		Run("wait 2.9");
		Assert.Equal(0, fading.alpha);
		Run("wait 0.7");
		Assert.InRange(fading.alpha, 0.3f, 0.7f);
		Run("wait 0.8");
		Assert.Equal(1, fading.alpha);
		Run("wait 1.8");
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuMusic () {
		// Both start at 0, so loading LevelSelect must set them back to 1.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Load("LevelSelect");
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void PlayWithLoadingScreen () {
		Load("MainMenu");
		AssertLoadingScreenShownAndKept("Menus");
		Run("click Menus LoadLevel Level1.1");
		Assert.Equal("Level1.1", Application.loadedLevelName);
	}

	[Fact]
	public void StoreAndShareLinks () {
		Load("MainMenu");
		Run("click Menus MyAppsPlayStore", "click Menus FeedBackRateApp", "click Menus MyApp_1", "click Menus MyApp_2",
			"click Menus ShareFacebook", "click Menus ShareTwitter", "click Menus ShareGoogle");
		// Seven distinct OpenURL lines mean no two of the seven buttons open the same address.
		string[] opened = output.ToString().Split('\n').Where(line => line.StartsWith("OpenURL http")).ToArray();
		Assert.Equal(7, opened.Distinct().Count());
	}

	[Fact]
	public void Quit () {
		Load("MainMenu");
		Run("key Escape");
		Assert.True(Shown("QuitConfirm"));
		Run("key Escape");
		Assert.False(Shown("QuitConfirm"));
		// Escape toggles the confirmation; only QuitGame sets the quit flag.
		Run("key Escape");
		Assert.True(Shown("QuitConfirm"));
		Assert.False(Engine.quit);
		Run("click Menus QuitGame");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelSelect () {
		Load("LevelSelect");
		AssertLoadingScreenShownAndKept("Levels");
		// Escape in level select returns to the main menu.
		Run("key Escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Load("LevelSelect");
		Run("click Levels LoadLevel Level1.1");
		Assert.Equal("Level1.1", Application.loadedLevelName);
	}
}
