/*
 * Each frame, while a trailer-tagged object exists, counts sensor-tagged objects whose positions
 * lie inside this spot's collider bounds, and sets the game's trailerParked flag only when at
 * least five are inside and the trailer moves slower than 0.5 km/h; otherwise the flag is cleared.
 */
using UnityEngine;

[System.Serializable]
public class parkingspot : MonoBehaviour {

	private bool parked = false;
	
	private game gameScript;
	
	public void Start () {
		
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}
	
	public void Update () {
		
		int sensorCount = 0;

		Bounds spotBounds;

		float trailerSpeed;

		GameObject trailerObject = GameObject.FindGameObjectWithTag("trailer");
		
		GameObject[] sensors;
		if( trailerObject ) {
			
			spotBounds = gameObject.GetComponent<Collider>().bounds;
			sensors = GameObject.FindGameObjectsWithTag("sensor");
			
			foreach( GameObject sensor in sensors ) {
				
				if( spotBounds.Contains(sensor.transform.position) ) {
					sensorCount++;
				}
			}
			
			if( sensorCount >= 5 ) {
				
				// Rigidbody speed is in m/s; multiplying by 3.6 gives km/h.
				trailerSpeed = trailerObject.GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
				
				if( trailerSpeed < 0.5f ) {
					
					gameScript.trailerParked = true;
					
				} else {
					
					gameScript.trailerParked = false;
				}
				
			} else {
				gameScript.trailerParked = false;
			}
		}
		
	}

}
