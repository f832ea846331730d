/*
 * Each frame, decides whether the player car sits in this spot and writes the answer to the game's
 * carParked flag.
 */
using UnityEngine;

[System.Serializable]
public class CarParkingSpot : MonoBehaviour {

	bool parked;
	private game gameScript;

	//-----------------------------------------------

	public virtual void  Start (){
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}

	public virtual void  Update (){

		var totalParked = 0;
		Bounds rect;

		float magnitude;

	 	var carObject = GameObject.FindGameObjectWithTag("car");

	 	if(carObject){

	    // The spot's own collider bounds form an axis-aligned box, and a sensor counts only if its
	    // position lies inside that box.
	    rect = this.gameObject.GetComponent<Collider>().bounds;

	    var carSensors = GameObject.FindGameObjectsWithTag("carsensor");

	    foreach(var sensor in carSensors){
	    	if(rect.Contains(sensor.transform.position)){
	    		totalParked ++;
	    	}
	    }

        // The car counts as parked only with four or more carsensor points inside and a speed
        // under 0.5. Velocity in m/s times 3.6 gives km/h, so 0.1 m/s becomes 0.36 and counts as
        // stopped.
        if(totalParked >= 4){

        	magnitude = carObject.GetComponent<Rigidbody>().velocity.magnitude*3.6f;

        	if(magnitude >= 0.5f){
        		gameScript.carParked = false;
        	}

        	else{
        		gameScript.carParked = true;
        	}
        }

        else{
        	gameScript.carParked = false;
        }
    }
	}
}
