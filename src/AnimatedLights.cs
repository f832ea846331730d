/*
 * Blinks two light objects from Update. Each time Time.time passes changeTime, the red light is
 * set to the flipped toggleBool, the blue light's active state is inverted, and the next switch is
 * scheduled timeOn or timeOff seconds ahead.
 */
using UnityEngine;

[System.Serializable]
public class AnimatedLights : MonoBehaviour {

	public GameObject redLight;
	public GameObject blueLight;
	public float timeOn;
	public float timeOff;
	public bool toggleBool = true;
	float changeTime;

	/// <summary>
	/// Defaults are 0.1 s on and 0.5 s off; values saved on the component in the Inspector replace
	/// them.
	/// </summary>
	public AnimatedLights() {
		timeOn = 0.1f;
		timeOff = 0.5f;
	}

	public virtual void Update() {
		if (Time.time > changeTime) {
			toggleBool = !toggleBool;
			redLight.SetActive(toggleBool);
			if (redLight.active) {
				changeTime = Time.time + timeOn;
			}
			else {
				changeTime = Time.time + timeOff;
			}
			// Blue flips its own state rather than following toggleBool, so the two lights
			// alternate only if they start in opposite states.
			blueLight.active = !blueLight.active;
			if (blueLight.active) {
				changeTime = Time.time + timeOn;
			}
			else {
				changeTime = Time.time + timeOff;
			}
		}
	}

}
