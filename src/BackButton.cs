using UnityEngine;

[System.Serializable]
public class BackButton : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
		
		// Escape in this scene always returns to the main menu scene.
		if( Input.GetKeyUp( KeyCode.Escape ) ) {
			
			Application.LoadLevel("MainMenu");
		}
		
	}

}
