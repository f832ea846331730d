/*
 * Drives a chain of parking checkpoints and the guide arrow that points at the current one.
 * obiectiveIntermediare, set in the Inspector, picks how many intermediate spots (0 to 3) come
 * before the final spot, and targetNumber counts how many have been passed. Start shows only the
 * first spot of the chain. Update aims the arrow and, once the matching isObjective…Completed flag
 * turns true, hides the spent spot, shows the next one and advances targetNumber. This class only
 * reads the completion flags and never sets them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class ObjectiveManager : MonoBehaviour {

	/// <summary>
	/// Number of intermediate spots; any value other than 0, 1, 2 or 3 leaves Start and Update
	/// doing nothing.
	/// </summary>
	public float obiectiveIntermediare;

	// target
	public float targetNumber = 0;

	//objectives alegerea locului de parcare
	public GameObject parkingSpot1;
	public GameObject parkingSpot2;
	public GameObject parkingSpot3;
	public GameObject parkingSpotFinal;

	public Transform parkingSpot1Transform;
	public Transform parkingSpot2Transform;
	public Transform parkingSpot3Transform;
	public Transform parkingSpotFinalTransform;

	public bool isObjective1Completed = false;
	public bool isObjective2Completed = false;
	public bool isObjective3Completed = false;
	public bool isObjectiveFinalCompleted = false;

	// arrow gameobject
	public GameObject arrowObject;

	public Transform arrowObjectTransform;

	//accesare script game
	private game gameScript;


	public void Awake () {

		// Runs in Awake because GameObject.Find only returns active objects; Start hides some of
		// these spots afterwards, and any later lookup of them would fail.
		parkingSpot1 = GameObject.Find("ParkingSpot1");
		parkingSpot2 = GameObject.Find("ParkingSpot2");
		parkingSpot3 = GameObject.Find("ParkingSpot3");
		parkingSpotFinal = GameObject.Find("ParkingSpotFinal");

		parkingSpot1Transform = GameObject.Find("ParkingSpot1").GetComponent<Transform>();
		parkingSpot2Transform = GameObject.Find("ParkingSpot2").GetComponent<Transform>();
		parkingSpot3Transform = GameObject.Find("ParkingSpot3").GetComponent<Transform>();
		parkingSpotFinalTransform = GameObject.Find("ParkingSpotFinal").GetComponent<Transform>();

		//arrow gameobject
		arrowObject = GameObject.Find("ArrowGameObject"); 

		arrowObjectTransform = GameObject.Find("ArrowGameObject").GetComponent<Transform>();

		//accesare scripte
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();

	}


	// Use this for initialization
	public void Start () {

		// With no intermediate spots only the final spot is shown; otherwise the chain starts at
		// spot 1 with the rest hidden.
		if (obiectiveIntermediare == 0) {

			parkingSpot1.SetActive (false);
			parkingSpot2.SetActive (false);
			parkingSpot3.SetActive (false);
			parkingSpotFinal.SetActive (true);

		} else if (obiectiveIntermediare == 1 || obiectiveIntermediare == 2 || obiectiveIntermediare == 3 ) {
		
			parkingSpot1.SetActive(true);
			parkingSpot2.SetActive(false);
			parkingSpot3.SetActive(false);
			parkingSpotFinal.SetActive(false);

		}
	}

	public void Update () {

		if (obiectiveIntermediare == 0) {
		
			arrowObjectTransform.LookAt (parkingSpotFinalTransform);

		} else if (obiectiveIntermediare == 1) {
			
			// The advance branch and the next stage's check run in the same frame: with
			// obiectiveIntermediare 2, completing spot 1 sets targetNumber to 1 and the arrow
			// turns to spot 2 straight away.
			if (targetNumber == 0 && isObjective1Completed == false) {
				arrowObjectTransform.LookAt (parkingSpot1Transform);
			} else if ( targetNumber == 0 && isObjective1Completed == true ){
				parkingSpot1.SetActive(false);
				parkingSpotFinal.SetActive(true);
				targetNumber +=1;
			}
				
			// Once the final flag is true no branch matches, so the arrow keeps its last
			// direction.
			if ( targetNumber == 1 && isObjectiveFinalCompleted == false ) {
				arrowObjectTransform.LookAt (parkingSpotFinalTransform);
			}

		} else if (obiectiveIntermediare == 2) {

			if (targetNumber == 0 && isObjective1Completed == false) {
				arrowObjectTransform.LookAt (parkingSpot1Transform);
			} else if ( targetNumber == 0 && isObjective1Completed == true ){
				parkingSpot1.SetActive(false);
				parkingSpot2.SetActive(true);
				targetNumber +=1;
			}

			if (targetNumber == 1 && isObjective2Completed == false) {
				arrowObjectTransform.LookAt (parkingSpot2Transform);
			} else if ( targetNumber == 1 && isObjective2Completed == true ){
				parkingSpot2.SetActive(false);
				parkingSpotFinal.SetActive(true);
				targetNumber +=1;
			}

			if ( targetNumber == 2 && isObjectiveFinalCompleted == false ) {
				arrowObjectTransform.LookAt (parkingSpotFinalTransform);
			}

		} else if (obiectiveIntermediare == 3) {

			if (targetNumber == 0 && isObjective1Completed == false) {
				arrowObjectTransform.LookAt (parkingSpot1Transform);
			} else if ( targetNumber == 0 && isObjective1Completed == true ){
				parkingSpot1.SetActive(false);
				parkingSpot2.SetActive(true);
				targetNumber +=1;
			}

			if (targetNumber == 1 && isObjective2Completed == false) {
				arrowObjectTransform.LookAt (parkingSpot2Transform); 
			} else if ( targetNumber == 1 && isObjective2Completed == true ){
				parkingSpot2.SetActive(false);
				parkingSpot3.SetActive(true);
				targetNumber +=1;
			}

			// targetNumber runs 0 to 3 here; each completion flag is acted on only while its own
			// stage is current, so a later flag set early waits its turn.
			if (targetNumber == 2 && isObjective3Completed == false) {
				arrowObjectTransform.LookAt (parkingSpot3Transform); 
			} else if ( targetNumber == 2 && isObjective3Completed == true ){
				parkingSpot3.SetActive(false);
				parkingSpotFinal.SetActive(true);
				targetNumber +=1;
			}

			if ( targetNumber == 3 && isObjectiveFinalCompleted == false ) {
				arrowObjectTransform.LookAt (parkingSpotFinalTransform);
			}
			
		}
	}


}
