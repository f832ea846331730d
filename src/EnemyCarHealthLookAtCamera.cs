using UnityEngine;

[System.Serializable]
public class EnemyCarHealthLookAtCamera : MonoBehaviour {

	public Camera myCamera;

	// Update is called once per frame
	public virtual void  Update (){
		// Only the camera's rotation is used, not its position, so the bar stays parallel to the
		// screen.
		transform.LookAt(transform.position + myCamera.transform.rotation * Vector3.back, myCamera.transform.rotation * Vector3.down);
	}
}
