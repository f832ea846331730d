/*
 * Each method opens a social share page through Application.OpenURL, passing the same store
 * listing link as the shared address. The methods take no arguments, so they can be bound directly
 * to UI button events.
 */
using UnityEngine;

[System.Serializable]
public class ShareButtons : MonoBehaviour {

	public virtual void ShareFacebook() {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.examplegames.PoliceCarChase");
	}

	public virtual void ShareTwitter() {
		Application.OpenURL("http://twitter.com/home?status=https://play.google.com/store/apps/details?id=com.examplegames.PoliceCarChase");
	}

	public virtual void ShareGoogle() {
		Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.examplegames.PoliceCarChase");
	}

}
