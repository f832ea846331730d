using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void SplashAndFade () {
		Load("SplashScreen");
		Fading fading = Get<Fading>("_GameManager");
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
}
