/*
 * Finds the object named LoadingScreen, moves it to x = 0 with zero width and a centered pivot,
 * and hides it when the scene wakes; ShowLoadingScreen makes it visible again.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LoadingScreen : MonoBehaviour {

	public GameObject loadingScreen;

	bool isLoadingScreenOn = false;

	public void Awake() {

		
		loadingScreen = GameObject.Find("LoadingScreen");
		

		Vector3 screenPosition = loadingScreen.GetComponent<RectTransform>().position;
		screenPosition.x = 0;
		loadingScreen.GetComponent<RectTransform>().position = screenPosition;
		Vector2 screenSize = loadingScreen.GetComponent<RectTransform>().sizeDelta;
		screenSize.x = 0;
		loadingScreen.GetComponent<RectTransform>().sizeDelta = screenSize;
		loadingScreen.GetComponent<RectTransform>().pivot = new Vector2(.5f, .5f);


		loadingScreen.SetActive(false); 


	}

	public void Update () {
		
		// Once ShowLoadingScreen has run, this flag makes every later frame reactivate the screen.
		if (isLoadingScreenOn == true) {
			
			ShowLoadingScreen();
		}
		
	}

	public void ShowLoadingScreen() {
		
		isLoadingScreenOn = true;
		
		
		loadingScreen.SetActive(true);
		
	}
}
