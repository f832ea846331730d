/*
 * Tracks the car's health from collisions and drives the damage effects. Hits on objects tagged
 * obstacles above speed 9 cost 10 points, shrink the health bar and start the game's collision
 * flash. Update turns on smoke at 30 or less and, at 0, stops the car, reports the crash to the
 * game script once and starts fire.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class PlayerCarDamage : MonoBehaviour {

	[HideInInspector]
	public bool crashed = false;
	[HideInInspector]
	private game					gameScript;

	public float 					max_Health; 
	public float					cur_Health; 

	public GameObject 				policeHPBar;

	public RCCCarControllerV2 playerCarControllerV2Script;

	public ParticleSystem damageSmoke;
	public ParticleSystem damageFire;

	public bool hasCollided = false;
	public bool isSmoke = false;
	public bool isEnemyCarDead = false;
	public bool isFire = false;

	public PlayerCarDamage() {

		max_Health = 100f; 
	}

	public void Awake () {

		gameScript 					= GameObject.FindGameObjectWithTag("game").GetComponent<game>();

		policeHPBar = GameObject.Find("PoliceHPBar");

		playerCarControllerV2Script 			= GameObject.FindGameObjectWithTag("car").GetComponent<RCCCarControllerV2>();

		damageSmoke						= GameObject.Find("PoliceSmoke").GetComponent<ParticleSystem>();
		damageFire						= GameObject.Find("PoliceFireMobile").GetComponent<ParticleSystem>();

		damageSmoke.enableEmission = false;
		damageFire.enableEmission = false;

	}


	// Use this for initialization
	public void Start () {
	
		// Health starts at max_Health, which the constructor sets to 100 unless the Inspector
		// overrides it.
		cur_Health = max_Health; 
	}
	
	// Update is called once per frame
	public void Update () {
		if (!isSmoke && cur_Health <= 30) {
			damageSmoke.enableEmission = true;
			isSmoke = true;
		}

		if (cur_Health <= 0 && isEnemyCarDead == false) {
			playerCarControllerV2Script.engineRunning = false;
			playerCarControllerV2Script.canControl = false;
			Debug.Log("----------------------------- gameScript.NextLevel()");
			isEnemyCarDead = true;
			Crashed();
		
		}
		
		if (!isFire && isEnemyCarDead == true) {
			damageFire.enableEmission = true;
			isFire = true;
		}
		
	}


	public IEnumerator OnCollisionEnter(Collision col) {

		string colTag = col.gameObject.tag;

		// hasCollided blocks further damage for one second after a hit; from 100, the seventh hit
		// leaves 30 and starts smoke, and the tenth reaches 0.
		if (!hasCollided && colTag == "obstacles" && playerCarControllerV2Script.speed > 9f) {
			
			CollisionHit();

			cur_Health -= 10;
			
			// Fraction of health left, e.g. 70 / 100 = 0.7, used as the bar's x scale after
			// clamping to 0..1.
			float calc_Health = cur_Health / max_Health;
			
			SetHealthBarValue(calc_Health);
			
			hasCollided = true;
			
			yield return new WaitForSeconds(1);
			
			hasCollided = false;
		}
	}

	public void SetHealthBarValue(float myHealth){

		policeHPBar.transform.localScale = new Vector3(Mathf.Clamp(myHealth, 0, 1), policeHPBar.transform.localScale.y, policeHPBar.transform.localScale.z);

	}

	public void Crashed () {
		
		crashed = true;
		
		gameScript.Crashed();
	}

	public void CollisionHit () {	
		
		StartCoroutine(gameScript.CollisionHit());

	}

}
