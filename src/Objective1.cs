/*
 * Marks objective 1 on the ObjectiveManager once four or more carsensor points lie inside this
 * object's collider bounds. Speed is not checked, and a missing car changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class Objective1 : MonoBehaviour {

	ObjectiveManager objManager;
	public bool objectiveCompleted;

	public virtual void  Awake (){
		objManager = GameObject.Find("game").GetComponent<ObjectiveManager>();
	}

	public virtual void  Update (){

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

        // While the car stays inside, objectiveCompleted alternates between true and false on each
        // frame. The manager's flag is only ever set here, never cleared.
        if(totalParked >= 4 && !objectiveCompleted){

        		objectiveCompleted = true;
				objManager.isObjective1Completed = true;
        }

        else {
        	objectiveCompleted = false;
        }
    }

	}
}
