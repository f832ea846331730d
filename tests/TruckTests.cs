/*
 * Checks the truck level: throttle and steering mapped to wheel torque and angle, gear changes
 * from wheel rpm, engine and slip audio, wheel meshes following their colliders, and hitching,
 * crashing and parking the trailer.
 */
using UnityEngine;
using Xunit;

public class TruckTests : Play {

	[Fact]
	public void TruckDriving () {
		Load("Level1.4");
		CarControl control = Get<CarControl>("Car");
		WheelCollider left = Get<WheelCollider>("WheelFL");
		Run("axis Vertical 1", "axis Horizontal -1", "wait 0.02");
		Assert.Equal(230 / 4.31f, left.motorTorque, 3);
		Assert.Equal(-10, Get<WheelCollider>("WheelFR").steerAngle);
		// Full left steer gives −10° at rest and narrows to −2° at 16 m/s, shown as 36 MPH since
		// 16 m/s is about 35.8 mph.
		Run("set Car Rigidbody.velocity 0,0,16", "wait 0.04");
		Assert.Equal(-2, left.steerAngle);
		Assert.Equal("36 MPH", Get<GUIText>("MPH").text);
		Assert.Equal(0.55f, control.engineAudio.volume, 3);
		Assert.Equal(1.28f, control.engineAudio.pitch, 3);
		Run("set WheelFL WheelCollider.rpm 1000", "set WheelFR WheelCollider.rpm 1000", "wait 0.02");
		// Front-wheel rpm of 1000 shifts up to gear 1, changing the torque divisor from 4.31 to
		// 2.71; rpm 300 shifts back to 0.
		Assert.Equal(1, control.CurrentGear);
		Run("wait 0.02");
		Assert.Equal(230 / 2.71f, left.motorTorque, 3);
		Run("set WheelFL WheelCollider.rpm 300", "set WheelFR WheelCollider.rpm 300", "wait 0.02");
		Assert.Equal(0, control.CurrentGear);
		// Slip sound plays when the rear sideways slip is beyond 0.75 in either direction: 0.76
		// and −0.9 play, 0.75 does not.
		foreach ((string slip, bool plays) in new[] { ("0.8", true), ("0.76", true), ("0.75", false), ("-0.9", true) }) {
			Run("set WheelRear WheelCollider.sidewaysSlip " + slip, "wait 0.02");
			Assert.Equal(plays, control.wheelSlipAudio.isPlaying);
		}
	}

	[Fact]
	public void Wheels () {
		Load("Level1.4");
		Transform wheel = Commands.Find("WheelMesh").transform;
		Run("wait 0.02");
		Assert.Equal(0.5f, wheel.position.y, 3);
		Assert.Equal(-1, wheel.position.x, 3);
		Run("axis Horizontal 1", "wait 0.04");
		// Full right steer turns the mesh 10° about y; the sign is ignored because a quaternion
		// and its negative are the same rotation.
		Assert.Equal(Mathf.Abs(Quaternion.Euler(0, 10, 0).y), Mathf.Abs(wheel.rotation.y), 3);
		Run("set WheelFL WheelCollider.rpm 25", "wait 0.5");
		Assert.True(wheel.forward.y < -0.9f);
		Run("move Car 500 0 0", "wait 0.02");
		Assert.Equal(0.3f, wheel.position.y, 3);
		Assert.Equal(499, wheel.position.x, 3);
	}

	[Fact]
	public void TrailerHitch () {
		Load("Level1.4");
		Transform trailer = Commands.Find("Trailer").transform;
		game gameScript = Get<game>("game");
		Run("click Trailer MakeConnection", "wait 0.26");
		Assert.InRange(trailer.position.z, -6, -5);
		Run("wait 0.26");
		// About 0.5 s after hitching, the trailer reaches z −3 and then keeps 3 behind the car, so
		// the car at z 20 puts it at 17.
		Assert.Equal(-3, trailer.position.z, 3);
		Assert.True(gameScript.connected);
		Run("move Car 10 0 20", "wait 0.02");
		Assert.Equal(17, trailer.position.z, 3);
		Assert.Equal(10, trailer.position.x, 3);
		Run("click Trailer DisconnectTrailer", "wait 0.02", "move Car 0 0 40", "wait 0.02");
		Assert.False(gameScript.connected);
		Assert.Equal(17, trailer.position.z, 3);
	}

	[Fact]
	public void TrailerCrash () {
		Load("Level1.4");
		Run("wait 0.02", "hit Trailer Cone", "wait 0.04");
		Assert.True(Shown("Fail"));
		AssertRestartsAfterTimerDelay();
	}

	[Fact]
	public void TrailerParking () {
		Load("Level1.4");
		game gameScript = Get<game>("game");
		Run("move Trailer 10 0 -8", "wait 0.04");
		Assert.True(gameScript.trailerParked);
		Run("set Trailer Rigidbody.velocity 0,0,0.2", "wait 0.04");
		Assert.False(gameScript.trailerParked);
		Run("set Trailer Rigidbody.velocity 0,0,0", "move TrailerSensor 0 0 0", "wait 0.04");
		Assert.False(gameScript.trailerParked);
	}

	[Fact]
	public void EffectCleanUp () {
		Load("Level1.4");
		Run("wait 1");
		Assert.True(Commands.Find("Dust"));
		Run("wait 0.04");
		Assert.Null(Engine.Objects.Find(o => o.name == "Dust"));
	}
}
