/*
 * On Awake, resets the time scale and listener volume to 1, then starts the AudioSource on the
 * object named Music if it isn't already playing.
 */
using UnityEngine;

[System.Serializable]
public class MusicPlay : MonoBehaviour {
	public AudioSource musicBackground;

	public virtual void Awake() {
		Time.timeScale = 1;
		AudioListener.volume = 1;
		musicBackground = GameObject.Find("Music").GetComponent<AudioSource>();
		if (!musicBackground.isPlaying) {
			musicBackground.Play();
		}
	}

}
