// Stand-in for the ad service's interstitial script: no ads, it only prints what it is asked to do.
using UnityEngine;

[System.Serializable]
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	bool interstitialRequested;

	public void RequestInterstitial () {
		interstitialRequested = true;
		Debug.Log("Interstitial requested");
	}

	public void ShowInterstitial () {
		if (interstitialRequested) {
			Debug.Log("Interstitial shown");
		}
	}
}
