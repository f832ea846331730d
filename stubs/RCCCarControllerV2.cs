// Stand-in for RCCCarControllerV2 of the outside vehicle-physics asset: only the fields the game's
// scripts use. speed is its own Rigidbody's speed in km/h, updated every frame.
using UnityEngine;

[System.Serializable]
public class RCCCarControllerV2 : MonoBehaviour {

	public float speed;
	public bool engineRunning = true;
	public bool canControl = true;
	public bool mobileController;
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;

	public virtual void  Update (){
		speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
	}
}
