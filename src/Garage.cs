/*
 * Each frame, checks whether the player car, the trailer, or both rest inside this garage's
 * collider bounds. It writes the results to the game's carParked and trailerParked flags. The
 * parkCar and parkTrailer switches choose which checks run. A flag is left unchanged while its
 * object cannot be found.
 */
using UnityEngine;

[System.Serializable]
public class Garage : MonoBehaviour {

	public bool parkCar;
	public bool parkTrailer;
	game gameScript;
	
	public virtual void  Start (){
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();

		// When parkCar is set, parkTrailer is cleared at start, so a garage marked for both checks
		// only the car.
		if(parkCar){
			parkTrailer = false;
		}
	}

	public virtual void  Update (){

		if(parkCar){

			var totalParked = 0;
			Bounds rect;

			float magnitude;

		 	var carObject = GameObject.FindGameObjectWithTag("car");

		 	if(carObject){

		    rect = this.gameObject.GetComponent<Collider>().bounds;

		    var carSensors = GameObject.FindGameObjectsWithTag("carsensor");

		    foreach(var sensor in carSensors){
		    	if(rect.Contains(sensor.transform.position)){
		    		totalParked ++;
		    	}
		    }

	        // The car needs four carsensor points inside and a speed under 0.5 km/h, which is m/s
	        // times 3.6.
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

		if(parkTrailer){
			var totalParkedTrailer = 0;
			Bounds rectTrailer;

			float magnitudeTrailer;

		 	var trailerObject = GameObject.FindGameObjectWithTag("trailer");

		 	if(trailerObject){

		    rectTrailer = this.gameObject.GetComponent<Collider>().bounds;

		    var trailerSensors = GameObject.FindGameObjectsWithTag("sensor");

		    foreach(var sensorTrailer in trailerSensors){
		    	if(rectTrailer.Contains(sensorTrailer.transform.position)){
		    		totalParkedTrailer ++;
		    	}
		    }

	        // The trailer uses sensor-tagged points and needs five inside. Its speed comes from
	        // its own Rigidbody, with the same 0.5 limit.
	        if(totalParkedTrailer >= 5){

	        	magnitudeTrailer = trailerObject.GetComponent<Rigidbody>().velocity.magnitude*3.6f;

	        	if(magnitudeTrailer >= 0.5f){
	        		gameScript.trailerParked = false;
	        	}

	        	else{
	        		gameScript.trailerParked = true;
	        	}
	        }

	        else{
	        	gameScript.trailerParked = false;
	        }
	    }
		}
	}
}
