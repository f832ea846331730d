/*
 * Checks the parking objectives: the arrow pointing at the active spot, moving through the
 * checkpoints, and winning only once the car, and in the last level its trailer, is parked and
 * still. Winning hides the HUD, stops the engine, unlocks the next level and loads it.
 */
using UnityEngine;
using Xunit;

public class ParkingTests : Play {

	static void AssertPointsAt (string arrow, string target) {
		Transform from = Commands.Find(arrow).transform, to = Commands.Find(target).transform;
		// Compares unit vectors, so only the arrow's direction matters, within 0.001, not its
		// distance.
		Vector3 way = (to.position - from.position).normalized, forward = from.forward;
		Assert.True((way - forward).magnitude < 0.001f, arrow + " points " + forward + ", not at " + target);
	}

	static void AssertWon () {
		Assert.True(Shown("Win"));
		Assert.False(Shown("GUI") || Shown("RCCui") || Shown("MiniMap2D"));
		Assert.False(Get<RCCCarControllerV2>("Car").engineRunning);
	}

	[Fact]
	public void ParkToWin () {
		Load("Level1.1");
		// Setting the intermediate objective count to 0 skips straight to the final spot.
		Run("set game ObjectiveManager.obiectiveIntermediare 0", "wait 0.02");
		Assert.True(Shown("ParkingSpotFinal"));
		Assert.False(Shown("ParkingSpot1"));
		Run("move Car 0 0 40", "wait 0.1");
		AssertWon();
		Assert.Equal(1, PlayerPrefs.GetInt("level1:2"));
		Run("wait 2.9");
		Assert.Equal("Level1.1", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Level1.2", Application.loadedLevelName);
	}

	[Fact]
	public void NoWinWhileMovingOrWithThreePointsInside () {
		Load("Level1.1");
		// A car in the spot that still drifts at 0.2 does not win; with the car stopped, the
		// sensor must also be inside.
		Run("set game ObjectiveManager.obiectiveIntermediare 0", "set Car Rigidbody.velocity 0.2,0,0", "move Car 0 0 40", "wait 0.1");
		Assert.False(Shown("Win"));
		Run("set Car Rigidbody.velocity 0,0,0", "move CarSensor 0 0 0", "wait 0.1");
		Assert.False(Shown("Win"));
		Run("move CarSensor -1 0 42", "wait 0.1");
		Assert.True(Shown("Win"));
	}

	[Fact]
	public void ParkCarAndTrailerInTheLastLevelGoesToTheMainMenu () {
		Load("Level1.4");
		Run("move Car 0 0 60", "move CarSensor 0 0 0", "wait 0.1");
		Assert.False(Shown("Win"));
		Run("move CarSensor -1 0 62", "wait 0.1");
		Assert.False(Shown("Win"));
		Run("move Trailer 10 0 -8", "wait 0.1");
		AssertWon();
		Run("wait 3.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Checkpoints () {
		Load("Level1.1");
		string[] spots = { "ParkingSpot1", "ParkingSpot2", "ParkingSpot3", "ParkingSpotFinal" };
		Run("wait 0.02");
		for (int i = 0; i < spots.Length; i++) {
			// Exactly one spot is shown at a time, the one the arrow points at, and reaching it
			// shows the next.
			for (int k = 0; k < spots.Length; k++) Assert.Equal(i == k, Shown(spots[k]));
			AssertPointsAt("ArrowGameObject", spots[i]);
			Vector3 spot = Commands.Find(spots[i]).transform.position;
			Run("move Car " + spot.x + " 0 " + spot.z, "wait 0.1");
		}
		Assert.True(Shown("Win"));
	}
}
