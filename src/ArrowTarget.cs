/*
 * Keeps a pointer object aimed at the car tagged EnemyCar. Awake finds the enemy car by tag and
 * the arrow by name, Start makes the enemy car active, and Update turns the arrow toward it.
 */
using UnityEngine;

[System.Serializable]
public class ArrowTarget : MonoBehaviour {

	public GameObject masinaInfractor;
	public Transform masinaInfractorTransform;
	public GameObject arrowObject;
	public Transform arrowObjectTransform;
	private game gameScript;

	//-----------------------------------------------

	public virtual void  Awake (){
		masinaInfractor = GameObject.FindGameObjectWithTag("EnemyCar");

		masinaInfractorTransform = GameObject.FindGameObjectWithTag("EnemyCar").GetComponent<Transform>();

		arrowObject = GameObject.Find("ArrowGameObject");

		arrowObjectTransform = GameObject.Find("ArrowGameObject").GetComponent<Transform>();

		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}
	
	public virtual void  Start (){
		masinaInfractor.SetActive(true);
	}
	
	public virtual void  Update (){
		// LookAt runs again every frame, so the arrow keeps following the target as either object
		// moves.
		arrowObjectTransform.LookAt(masinaInfractorTransform);
	}
}
