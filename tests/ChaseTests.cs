/*
 * Drives the police chase levels with scripted commands and checks how hits lower the player's or
 * enemy car's health. It also checks what follows from the damage: the health bar's x scale, smoke
 * and fire effects, a stopped engine, and the Fail or Win panel.
 */
using UnityEngine;
using Xunit;

public class ChaseTests : Play {

	/// <summary>
	/// Reads a bar's fill as its x scale; the asserts expect health/100, so 90 health gives 0.9.
	/// </summary>
	static float HealthBar (string name) => Commands.Find(name).transform.localScale.x;

	[Fact]
	public void PoliceCarDamage () {
		Load("Level1.2");
		PlayerCarDamage damage = Get<PlayerCarDamage>("Car");
		Run("set Car Rigidbody.velocity 0,0,5", "wait 0.02", "hit Car Obstacle");
		Assert.Equal(90, damage.cur_Health);
		Assert.Equal(0.9f, HealthBar("PoliceHPBar"), 3);
		Assert.True(Shown("Collision"));
		Run("wait 0.48");
		Assert.True(Shown("Collision"));
		// A second hit 0.52 s after the first leaves health at 90, and by then the collision panel
		// is hidden.
		Run("wait 0.04", "hit Car Obstacle");
		Assert.False(Shown("Collision"));
		Assert.Equal(90, damage.cur_Health);
		// Hits a second apart each count: 90 − 6 × 10 leaves 30, where smoke starts but fire does
		// not.
		for (int hit = 0; hit < 6; hit++) Run("wait 1", "hit Car Obstacle");
		Run("wait 0.02");
		Assert.Equal(30, damage.cur_Health);
		Assert.True(Get<ParticleSystem>("PoliceSmoke").enableEmission);
		Assert.False(Get<ParticleSystem>("PoliceFireMobile").enableEmission);
		// Three more hits take health to 0, which stops the engine, lights the fire and fails the
		// level.
		for (int hit = 0; hit < 3; hit++) Run("wait 1", "hit Car Obstacle");
		Run("wait 0.04");
		Assert.False(Get<RCCCarControllerV2>("Car").engineRunning);
		Assert.True(Get<ParticleSystem>("PoliceFireMobile").enableEmission);
		Assert.True(Shown("Fail"));
		AssertRestartsAfterTimerDelay();
	}

	[Fact]
	public void HitsAtTheSpeedLimitCostNothing () {
		Load("Level1.2");
		// Hits at speeds of 9 and 10, and an enemy hit on the player's car while it drives at 15,
		// leave both cars at full health.
		Run("wait 0.02", "set Car RCCCarControllerV2.speed 9", "set EnemyCar RCCCarControllerV2.speed 10", "hit Car Obstacle", "hit EnemyCar Obstacle");
		Run("set Car RCCCarControllerV2.speed 15", "hit EnemyCar Car");
		Assert.Equal(100, Get<PlayerCarDamage>("Car").cur_Health);
		Assert.Equal(100, Get<EnemyCarDamage>("EnemyCar").cur_Health);
	}

	[Fact]
	public void EnemyCarDamage () {
		Load("Level1.2");
		EnemyCarDamage damage = Get<EnemyCarDamage>("EnemyCar");
		// With the player at 25 and the enemy at 12.5, one hit takes the enemy from 100 to 70, and
		// two more in the same frame bring it to 55.
		Run("set Car Rigidbody.velocity 0,0,25", "set EnemyCar Rigidbody.velocity 0,0,12.5", "wait 0.02", "hit EnemyCar Car");
		Assert.Equal(70, damage.cur_Health, 3);
		Assert.Equal(0.7f, HealthBar("HPBar"), 3);
		Run("hit EnemyCar Car", "hit EnemyCar Obstacle");
		Assert.Equal(55, damage.cur_Health, 3);
		Run("wait 0.02");
		Assert.False(Get<ParticleSystem>("Smoke").enableEmission);
		Run("wait 1", "hit EnemyCar Car", "wait 0.02");
		Assert.True(Get<ParticleSystem>("Smoke").enableEmission);
		Run("wait 1", "hit EnemyCar Car", "hit EnemyCar Obstacle", "wait 0.02");
		Assert.Equal(0, HealthBar("HPBar"));
		Assert.False(Get<RCCAICarController>("EnemyCar").enabled);
		Assert.False(Get<RCCCarControllerV2>("EnemyCar").engineRunning);
		Assert.True(Get<ParticleSystem>("FireMobile").enableEmission);
		// Win appears between 1.92 and 2.12 s after the last hit, not at once.
		Run("wait 1.9");
		Assert.False(Shown("Win"));
		Run("wait 0.2");
		Assert.True(Shown("Win"));
	}

	[Fact]
	public void VanDamage () {
		Load("Level1.3");
		EnemyCarDamageVan damage = Get<EnemyCarDamageVan>("EnemyCar");
		// An obstacle hit costs the van nothing, while the hit by the player's car takes 30.
		Run("set Car Rigidbody.velocity 0,0,25", "set EnemyCar Rigidbody.velocity 0,0,25", "wait 0.02", "hit EnemyCar Obstacle");
		Assert.Equal(100, damage.cur_Health);
		Run("hit EnemyCar Car");
		Assert.Equal(70, damage.cur_Health, 3);
		for (int hit = 0; hit < 3; hit++) Run("wait 1", "hit EnemyCar Car");
		Run("wait 0.02");
		Assert.True(Get<ParticleSystem>("Smoke").enableEmission);
		Assert.True(Get<ParticleSystem>("FireMobile").enableEmission);
		Assert.False(Get<RCCCarControllerV2>("EnemyCar").engineRunning);
		Run("wait 2.1");
		Assert.True(Shown("Win"));
	}

	[Fact]
	public void ArrowAndHealthBar () {
		Load("Level1.2");
		Run("move EnemyCar 30 2 0", "wait 0.02");
		Assert.Equal(1, Commands.Find("ArrowGameObject").transform.forward.x, 3);
		Run("move EnemyCar -40 2 0", "wait 0.02");
		Assert.Equal(-1, Commands.Find("ArrowGameObject").transform.forward.x, 3);
		Transform camera = Commands.Find("Main Camera").transform;
		camera.rotation = Quaternion.Euler(0, 90, 0);
		Run("wait 0.02");
		Transform bar = Commands.Find("HPBar").transform;
		// The bar's forward and up are the negatives of the camera's after the camera turns 90°.
		Assert.True((bar.forward + camera.forward).magnitude < 0.001f);
		Assert.True((bar.up + camera.up).magnitude < 0.001f);
	}

	[Fact]
	public void PoliceLights () {
		Load("Level1.2");
		GameObject red = Commands.Find("RedLight"), blue = Commands.Find("BlueLight");
		// Counting from load, the lights show blue at 0.1 s, red at 0.2 and 0.62, blue at 0.7 and
		// red at 0.8, with exactly one of the two active each time.
		foreach ((string wait, bool redOn) in new[] { ("wait 0.1", false), ("wait 0.1", true), ("wait 0.42", true), ("wait 0.08", false), ("wait 0.1", true) }) {
			Run(wait);
			Assert.Equal(redOn, red.activeSelf);
			Assert.Equal(!redOn, blue.activeSelf);
		}
	}
}
