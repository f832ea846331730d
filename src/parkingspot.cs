using UnityEngine;

[System.Serializable]
public class parkingspot : MonoBehaviour {

	private bool parked = false;
	
	private game gameScript;
	
	/// <summary>
	/// Sets trailerParked only when a trailer exists; for cars without one the flag is never
	/// touched.
	/// </summary>
	public void Start () {
		
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}
	
	public void Update () {
		
		int sensorCount;
		sensorCount = default(int);

		Bounds spotBounds;
		spotBounds = default(Bounds);

		float trailerSpeed;
		trailerSpeed = default(float);

		GameObject gameObject;
		gameObject = GameObject.FindGameObjectWithTag("trailer");
		
		GameObject[] sensors;
		if( gameObject ) {
			
			spotBounds = this.gameObject.GetComponent<Collider>().bounds;
			sensors = GameObject.FindGameObjectsWithTag("sensor");
			
			int i = 0;
			GameObject[] sensorArray;
			int sensorTotal;
			
			for( sensorArray = sensors, sensorTotal = sensorArray.Length; i < sensorTotal; i++ ) {
				
				GameObject gameObject2 = sensorArray[i];
				
				if( spotBounds.Contains(gameObject2.transform.position) ) {
					sensorCount++;
				}
			}
			
			// At least five sensor points must lie within the spot bounds, and the trailer must
			// move under 0.5 km/h, the velocity in m/s times 3.6.
			if( sensorCount >= 5 ) {
				
				trailerSpeed = gameObject.GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
				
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
