/*
 * Docks this object onto the object tagged hook. MakeConnection freezes its physics and records
 * the start and hook positions. FixedUpdate then slides it to the hook and parents it there.
 * Update reports the kinematic state as the game's connected flag.
 */
using UnityEngine;

[System.Serializable]
public class Guide : MonoBehaviour {

	public float connectSpeed;
	private Vector3 cPos, hookPos;
	private float timer;
	private bool connect;
	private GameObject hookObj;
	game gameScript;

	public virtual void  Start (){
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}

	public virtual void  Update (){
		if (gameObject.GetComponent<Rigidbody>().isKinematic) {
			gameScript.connected = true;
		} else {
			gameScript.connected = false;
		}
	}
	
	public virtual void  FixedUpdate (){
		ConnectTrailer();
	}
	
	public virtual void  MakeConnection (){
		GetComponent<Rigidbody>().isKinematic=true;
		cPos=transform.position;
		hookObj=GameObject.FindGameObjectWithTag("hook");
		hookPos=hookObj.transform.position;
		connect=true;
	}
	
	public virtual void  DisconnectTrailer (){
		gameObject.transform.parent=null;
		GetComponent<Rigidbody>().isKinematic=false;
	}
	
	public virtual void  ConnectTrailer (){
		if(connect){
	
			if(timer<1){
				// timer rises from 0 to 1 at connectSpeed per second, so connectSpeed 2 arrives in
				// about half a second. The hook position is reread each step.
				timer+=connectSpeed*Time.deltaTime;
				hookPos=hookObj.transform.position;
				transform.position=Vector3.Lerp(cPos, hookPos, timer);
			}
			else{
				transform.position=hookPos;
				connect=false;
				timer=0;
				
				// Parenting keeps the object following the hook until DisconnectTrailer unparents
				// it.
				gameObject.transform.parent=hookObj.transform;
			}
		}
	}
}
