/*
 * Places a wheel mesh on its WheelCollider each frame: on the ground hit by a downward ray, or at
 * full suspension drop when nothing is hit, turned by steer angle and accumulated spin.
 */
using UnityEngine;

[System.Serializable]
public class Wheel : MonoBehaviour {

	public WheelCollider wCollider;
	private float wheelRotation;
	
	public void Awake () {

		wheelRotation = 0;
	}
	
	// Update is called once per frame
	public void Update () {

		RaycastHit hit;
		Vector3 wheelPosition;

		if(Physics.Raycast(wCollider.transform.position, -wCollider.transform.up, out hit, wCollider.radius + wCollider.suspensionDistance)){
			wheelPosition = hit.point + (wCollider.transform.up * wCollider.radius);   
			}
		else{  

		wheelPosition = wCollider.transform.position - (wCollider.transform.up * wCollider.suspensionDistance);  
		}

		transform.position = wheelPosition;
		transform.rotation = wCollider.transform.rotation * Quaternion.Euler(wheelRotation, wCollider.steerAngle, 0);
		// rpm × 360° ÷ 60 s = rpm × 6 degrees per second, scaled by the frame time.
		wheelRotation += wCollider.rpm * 6 * Time.deltaTime;
		
	}

}
