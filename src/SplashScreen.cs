/*
 * Runs the splash sequence as a coroutine: it waits three seconds, starts the fade on the
 * _GameManager's Fading component, waits the returned fade time plus two seconds, then loads
 * MainMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SplashScreen : MonoBehaviour {

	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(3);
		float fadeTime = GameObject.Find("_GameManager").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("MainMenu");
	}

}
