/*
 * Tracks the enemy car's health and ends the level when it reaches zero. Collisions subtract
 * damage and rescale the HP bar. Update polls cur_Health each frame and starts smoke at 30 or
 * below. At 0 it stops the enemy's AI and engine, starts fire, and calls NextLevel two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyCarDamage : MonoBehaviour {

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
    public bool hasCollidedWithObstacle = false;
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
        // Both effects start switched off; Update turns each on once, guarded by isSmoke and
        // isFire.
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

        // isEnemyCarDead lets this block run only once, so LevelCompleted starts a single time
        // even though health stays at or below 0 on later frames.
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
    /// Unity runs an IEnumerator OnCollisionEnter as a coroutine. That lets each branch wait one
    /// second before clearing its flag, and hits of the same kind during that second are ignored.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter(Collision col)
    { 
        string colTag = col.gameObject.tag;

        if(!hasCollided && colTag == "car" && playerCarControllerV2Script.speed > 15f)
        {

            // Damage is a third of the player's speed. For example, speed 45 removes 15, leaving
            // 85 of 100 and a bar scale of 0.85.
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

        // Hitting an obstacles-tagged object uses the enemy's own speed, which must be above 10.
        // It applies the same one-third damage and has its own one-second lockout flag.
        if(!hasCollidedWithObstacle && colTag == "obstacles" && enemyCarControllerV2Script.speed > 10f)
        {
            float calc_DamageHit = enemyCarControllerV2Script.speed / 3;

            // DAMAGE
            cur_Health -= calc_DamageHit;

            // HEALTH PERCENTAGE
            float calc_Health = cur_Health / max_Health;

            // UPDATES HEALTH BAR WIDTH
            SetHealthBarValue(calc_Health);

            hasCollidedWithObstacle = true;
            yield return new WaitForSeconds(1f);
            hasCollidedWithObstacle = false;
        }
    }

	public virtual void  SetHealthBarValue ( float myHealth  ){
		// Only the x scale changes. The value is clamped to 0..1, so negative health draws an
		// empty bar rather than a flipped one.
		hpBar.transform.localScale = new Vector3(Mathf.Clamp(myHealth, 0f, 1f), hpBar.transform.localScale.y, hpBar.transform.localScale.z);	
	}

    public virtual IEnumerator LevelCompleted()
    {
        // NextLevel runs two seconds after the death block starts this coroutine.
        yield return new WaitForSeconds(2f);
        gameScript.NextLevel();
    }
}
