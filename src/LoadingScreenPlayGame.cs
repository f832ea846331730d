/*
 * Finds LoadingScreen and Menus on wake, centers Menus at x = 0 with a middle pivot, and hides the
 * loading screen until ShowLoadingScreen makes it visible.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LoadingScreenPlayGame : MonoBehaviour {

	public GameObject loadingScreen;
	public GameObject menusScreens;

	bool isLoadingScreenOn = false;

	public void Awake() {

		loadingScreen = GameObject.Find("LoadingScreen");
		menusScreens = GameObject.Find("Menus");

		Vector3 menusPosition = menusScreens.GetComponent<RectTransform>().position;
		menusPosition.x = 0;
		menusScreens.GetComponent<RectTransform>().position = menusPosition;
		menusScreens.GetComponent<RectTransform>().pivot = new Vector2(.5f, .5f);


		loadingScreen.SetActive(false); 


	}

	public void Update () {
		
		// After the first call, the loading screen is reactivated each frame.
		if (isLoadingScreenOn == true) {
			
			ShowLoadingScreen();
		}
		
	}

	public void ShowLoadingScreen() {
		
		isLoadingScreenOn = true;
		
		
		loadingScreen.SetActive(true);
		
	}
}
