using UnityEngine;

/// <summary>
/// Draws fadeOutTexture over the screen; BeginFade(1) darkens it, BeginFade(-1) clears it again.
/// </summary>
[System.Serializable]
public class Fading : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f;
	public float alpha = 0;
	public int fadeDir = 0;

	public virtual void  OnGUI (){
		alpha = Mathf.Clamp(alpha + fadeDir * fadeSpeed * Time.deltaTime, 0, 1);
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	/// <summary>
	/// Returns how many seconds the fade takes.
	/// </summary>
	public virtual float  BeginFade ( int direction  ){
		fadeDir = direction;
		return 1 / fadeSpeed;
	}
}
