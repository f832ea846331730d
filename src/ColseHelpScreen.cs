/*
 * Shows the help screen until it has been closed once. Start pauses time and shows the screen
 * while the HelpScreen preference is 0.
 */
using UnityEngine;

[System.Serializable]
public class ColseHelpScreen : MonoBehaviour {

	public GameObject helpScreen;
	public int wasHelpScreenSeen;

	public virtual void  Awake (){
		helpScreen = GameObject.Find("HelpScreen");
		helpScreen.SetActive(false);
	}
	
	public virtual void  Start (){
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so the first run shows the
		// screen.
		wasHelpScreenSeen = PlayerPrefs.GetInt("HelpScreen");
		
		if(wasHelpScreenSeen == 0){
			Time.timeScale = 0;
			helpScreen.SetActive(true);
		}
		else if(wasHelpScreenSeen == 1){
			helpScreen.SetActive(false);
		}
	}
	
	/// <summary>
	/// Restores normal time and saves 1, so later runs skip the screen.
	/// </summary>
	public virtual void  CloseHelpScreen (){
		Time.timeScale = 1;
		helpScreen.SetActive(false);
		wasHelpScreenSeen = 1;
		PlayerPrefs.SetInt("HelpScreen", wasHelpScreenSeen);
	}
}
