/*
 * Toggles a quit-confirmation panel with Escape. Awake finds and hides the panel, Update shows or
 * hides it on each key release with isQuitScreen tracking which state it is in, and QuitGame exits
 * the application.
 */
using UnityEngine;

[System.Serializable]
public class QuitGameScreen : MonoBehaviour {

	public GameObject quitScreen;
	public bool isQuitScreen;

	public virtual void Awake() {
		// GameObject.Find returns only active objects, so QuitConfirm must be active in the scene
		// when Awake runs.
		quitScreen = GameObject.Find("QuitConfirm");
		quitScreen.SetActive(false);
	}

	public virtual void Update() {
		if (Input.GetKeyUp(KeyCode.Escape) && (!isQuitScreen)) {
			ShowQuitScreen();
		}
		else if (Input.GetKeyUp(KeyCode.Escape) && isQuitScreen) {
			HideQuitScreen();
		}
	}

	public virtual void ShowQuitScreen() {
		isQuitScreen = true;
		quitScreen.SetActive(true);
	}

	public virtual void HideQuitScreen() {
		isQuitScreen = false;
		quitScreen.SetActive(false);
	}

	public virtual void QuitGame() {
		Application.Quit();
	}

}
