/*
 * Reports a crash to the car script when this object hits anything tagged cone, baricade, fence,
 * pole, garadge, block or pipe.
 */
using UnityEngine;

[System.Serializable]
public class Trailer : MonoBehaviour {

	private Car 					carScript;

	public void Awake () {

		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}


	public void OnCollisionEnter (Collision col) {

		string colTag = col.gameObject.tag;

		if( colTag == "cone" || colTag == "baricade" || colTag == "fence" || colTag == "pole" || colTag == "garadge" || colTag == "block" || colTag == "pipe"){
		
			carScript.Crashed();
		}

	}

}
