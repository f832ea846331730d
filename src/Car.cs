/*
 * Holds status flags for the player car and passes crash and hit events to the shared game object.
 * Crashed sets its flag and calls the game's Crashed, while CollisionHit runs the game's
 * CollisionHit as a coroutine. OutOfTime and Clear only set flags.
 */
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour {

	[HideInInspector]
	public bool crashed;
	[HideInInspector]
	public bool outOfTime;
  [HideInInspector]
  public bool clear;
	[HideInInspector]
	public game gameScript;
	public RCCCarControllerV2 carControllerV2Script;

	//-----------------------------------------------

	public virtual void  Awake (){
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
		carControllerV2Script = GameObject.FindGameObjectWithTag("car").GetComponent<RCCCarControllerV2>();
	}

	public virtual void  Start (){
		
	}

	public virtual void  Crashed (){
		crashed = true;
		gameScript.Crashed();
	}

	public virtual void  CollisionHit (){
		// The coroutine is owned by this component, so it stops if this object is deactivated or
		// destroyed.
		StartCoroutine(gameScript.CollisionHit());
	}

  public virtual void  OutOfTime (){
    outOfTime = true;
  }

  public virtual void  Clear (){
    clear = true;
  }
}
