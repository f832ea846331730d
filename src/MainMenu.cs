/*
 * Button handlers for menu scenes: loading a scene by name, reloading the current scene by its
 * build index, and opening store pages in the system browser.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MainMenu : MonoBehaviour {

	public void LoadLevel (string level) {
		
		Application.LoadLevel (level);
	}

	public void RestartLevel () {
		
		// Uses the build index, so the same scene is loaded again with fresh state.
		Application.LoadLevel (Application.loadedLevel);

	}

	// My Apps Play Store
	public void MyAppsPlayStore()	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=BrisaTec.com");
	}

	public void FeedBackRateApp()	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.brisatec.PoliceCarChase");
	}

	public void MyApp_1()	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.brisatec.AceParking3D");
	}

	public void MyApp_2()	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.brisatec.PoliceCarParking2015");
	}

}
