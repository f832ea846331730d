/*
 * Tracks the enemy van's health, and only hits from the player car do damage. Each hit lowers
 * cur_Health and shrinks the HP bar. Update polls health to turn on smoke at 30 or below. At 0 it
 * stops the van's AI and engine, lights the fire, and calls the game's NextLevel after two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyCarDamageVan : MonoBehaviour {

	[HideInInspector]
	game gameScript;

	public float max_Health = 100f;
	public float cur_Health;

	public GameObject hpBar;

    // PUBLIC VARIABLES
    public RCCCarControllerV2 playerCarControllerV2Script;
    public RCCAICarController enemyCarAIScript;
    public RCCCarControllerV2 enemyCarControllerV2Script;

    // DAMAGE PARTICLE SYSTEMS
    public ParticleSystem damageSmoke;
    public ParticleSystem damageFire;

    // CHECKERS
    public bool hasCollided = false;
    public bool isSmoke = false;
    public bool isEnemyCarDead = false;
    public bool isFire = false;

    // -------------------------------------

    public virtual void  Awake (){
        gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
        hpBar = GameObject.Find("HPBar");
        playerCarControllerV2Script = GameObject.FindGameObjectWithTag("car").GetComponent<RCCCarControllerV2>();
        enemyCarAIScript = GameObject.FindGameObjectWithTag("EnemyCar").GetComponent<RCCAICarController>();
        enemyCarControllerV2Script = GameObject.FindGameObjectWithTag("EnemyCar").GetComponent<RCCCarControllerV2>();

        // DAMAGE PARTICLE SYSTEMS
        damageSmoke = GameObject.Find("Smoke").GetComponent<ParticleSystem>();
        damageFire = GameObject.Find("FireMobile").GetComponent<ParticleSystem>();
        // Emission starts off; Update enables each effect a single time.
        damageSmoke.enableEmission = false;
        damageFire.enableEmission = false;
	}

	public virtual void  Start (){
		cur_Health = max_Health;
	}

    public virtual void Update () {
        if(!isSmoke && cur_Health <= 30f)
        {
            damageSmoke.enableEmission = true;
            isSmoke = true;
        }

        // isEnemyCarDead keeps this block from starting LevelCompleted more than once.
        if(cur_Health <= 0 && !isEnemyCarDead)
        {
            // MASINA INCETINESTE SI OPRESTE
            enemyCarAIScript.enabled = false;
            enemyCarControllerV2Script.canControl = false;
            enemyCarControllerV2Script.engineRunning = false;

            // DUPA 2 SECUNDE INCARCA LEVEL URMATOR
            StartCoroutine(LevelCompleted());
            Debug.Log("----------------------------- gameScript.NextLevel()");

            isEnemyCarDead = true;
        }

        if(!isFire && isEnemyCarDead)
        {
            damageFire.enableEmission = true;
            isFire = true;
        }

    }

    /// <summary>
    /// Run as a coroutine by Unity, so hasCollided can stay set for one second and block repeat
    /// hits.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter(Collision col)
    { 
        string colTag = col.gameObject.tag;

        if(!hasCollided && colTag == "car" && playerCarControllerV2Script.speed > 15f)
        {

            // The player must be faster than 15, and damage is speed over 3. For example, speed 30
            // costs 10 health, so 100 becomes 90 and the bar becomes 0.9.
            float calc_DamageHit = playerCarControllerV2Script.speed / 3;

            // DAMAGE
            cur_Health -= calc_DamageHit;

            // HEALTH PERCENTAGE
            float calc_Health = cur_Health / max_Health;

            // UPDATES HEALTH BAR WIDTH
            SetHealthBarValue(calc_Health);

            hasCollided = true;
            yield return new WaitForSeconds(1f);
            hasCollided = false;

        }       
    }

	public virtual void  SetHealthBarValue ( float myHealth  ){
		// The x scale is clamped to 0..1, so health below zero gives an empty bar.
		hpBar.transform.localScale = new Vector3(Mathf.Clamp(myHealth, 0f, 1f), hpBar.transform.localScale.y, hpBar.transform.localScale.z);	
	}

    public virtual IEnumerator LevelCompleted()
    {
        yield return new WaitForSeconds(2f);
        gameScript.NextLevel();
    }
}
