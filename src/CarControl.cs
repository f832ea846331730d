/*
 * Drives a wheeled car each frame. Update turns input into front-wheel torque and steering, plays
 * a slip sound from the rear wheel's sideways slip, derives engine RPM from the front wheels and
 * the current gear ratio, shifts gears, and sets engine volume and pitch from speed. Start must
 * run first, because it caches the transform and Rigidbody used later and moves the centre of
 * mass. GearRatio needs at least one entry, since CurrentGear indexes it.
 */
using UnityEngine;

[System.Serializable]
public class CarControl : MonoBehaviour {

	public AudioSource wheelSlipAudio;

	public AudioSource engineAudio;
	float idlePitch = 0.7f;
	float startPitch = 0.85f;
	float lowPitch = 1.17f;
	float medPitch = 1.25f;
	float highPitch = 1.85f;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider rearWheelCollider;
	public WheelHit CorrespondingGroundHit;
	public float lowSpeedSteerAngle;
	public float highSpeedSteerAngle;

	public float[] GearRatio;
	public int CurrentGear = 0;
	public float EngineTorque = 230;
	public float MaxEngineRPM = 3000;
	public float MinEngineRPM = 1000;
	float EngineRPM;
	float slideSpeed;

	Vector3 myRight;
	Vector3 velo;
	Vector3 flatVelo;
	Transform myTransform;
	Rigidbody myRigidbody;
	Vector3 tempVEC;
	float carSpeed;

	public float centerOfMassZ = 0.25f;
	public float centerOfMassY = -0.75f;
	public bool pcControlInput = true;
	public bool mobileControlInput = false;
	public GUIText mphDisplay;

	public virtual void Start() {
		// The offset is added to the Rigidbody's computed centre of mass. With the defaults it
		// moves 0.75 down and 0.25 along local z.
		GetComponent<Rigidbody>().centerOfMass = GetComponent<Rigidbody>().centerOfMass + new Vector3(0,centerOfMassY,centerOfMassZ);
		myTransform = transform;
		myRigidbody = GetComponent<Rigidbody>();
		engineAudio.playOnAwake = true;
		engineAudio.loop = true;
		engineAudio.rolloffMode = AudioRolloffMode.Linear;
		engineAudio.minDistance = 150;
	}

	public virtual void FindControlObjects() {
	}

	public virtual void SetPlatform() {
		if ((Application.platform == RuntimePlatform.WindowsPlayer) || (Application.platform == RuntimePlatform.WindowsEditor) || (Application.platform == RuntimePlatform.WindowsWebPlayer)) {
			return;
		}
		else if (Application.platform == RuntimePlatform.Android) {
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}
	}

	public virtual void UpdateControlInput() {
		if (pcControlInput == true) {
			// Torque is divided by the current gear ratio, so higher ratios give less torque. For
			// example, 230 / 2 at full throttle (1) gives 115 on each front wheel.
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * Input.GetAxis("Vertical");
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * Input.GetAxis("Vertical");
			// carSpeed here is last frame's value, because Update sets it only after this call.
			// Below 12 m/s the low-speed angle applies.
			if (carSpeed < 12) {
				FrontLeftWheel.steerAngle = lowSpeedSteerAngle * Input.GetAxis("Horizontal");
				FrontRightWheel.steerAngle = lowSpeedSteerAngle * Input.GetAxis("Horizontal");
			}
			else {
				FrontLeftWheel.steerAngle = highSpeedSteerAngle * Input.GetAxis("Horizontal");
				FrontRightWheel.steerAngle = highSpeedSteerAngle * Input.GetAxis("Horizontal");
			}
		}
	}

	public virtual void UpdateWheelSound() {
		rearWheelCollider.GetGroundHit(out CorrespondingGroundHit);
		slideSpeed = Mathf.Abs(CorrespondingGroundHit.sidewaysSlip);
		if (wheelSlipAudio != null) {
			// Slip of 0.8 or more starts the sound at a quarter volume if it is idle, and 0.75 or
			// less stops it. Between those values the sound keeps its current state.
			if (slideSpeed >= 0.8f && (!wheelSlipAudio.isPlaying)) {
				wheelSlipAudio.volume = 0.25f;
				wheelSlipAudio.Play();
			}
			if (slideSpeed <= -0.8f && (!wheelSlipAudio.isPlaying)) {
				wheelSlipAudio.volume = 0.25f;
				wheelSlipAudio.Play();
			}
			else if ((slideSpeed <= 0.75f) && (slideSpeed > -0.8f)) {
				wheelSlipAudio.volume = 0;
				wheelSlipAudio.Stop();
			}
		}
	}

	public virtual void Update() {
		if (mphDisplay != null) {
			// For example, 10 m/s × 2.237 shows "22 MPH".
			float mph = myRigidbody.velocity.magnitude * 2.237f;
			mphDisplay.text = mph.ToString("F0") + " MPH";
		}
		UpdateControlInput();
		UpdateWheelSound();
		carSpeed = myRigidbody.velocity.magnitude;
		// RPM is the average front-wheel RPM times the gear ratio. For example, (400 + 420) / 2 ×
		// 3 = 1230.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
		ShiftGears();
		if (engineAudio != null) {
			// Volume ramps from 0.3 at rest to 0.55 at 10 m/s. Lerp clamps its factor, so volume
			// stays at 0.55 above that speed.
			engineAudio.volume = Mathf.Lerp(0.3f, 0.55f, carSpeed * 0.1f);
			if (carSpeed < 12) {
				engineAudio.pitch = Mathf.Lerp(0.4f, 1.4f, carSpeed * 0.1f);
			}
			else if ((carSpeed > 12) && (carSpeed < 19)) {
				engineAudio.pitch = 0.5f;
				// Each higher band divides speed further, so pitch climbs again from a lower
				// value. For example, 15 m/s gives Lerp(0.4, 1.5, 0.75) ≈ 1.225.
				engineAudio.pitch = Mathf.Lerp(0.4f, 1.5f, (carSpeed / 2) * 0.1f);
			}
			else if ((carSpeed > 19) && (carSpeed < 25)) {
				engineAudio.pitch = 0.5f;
				engineAudio.pitch = Mathf.Lerp(0.5f, 1.45f, (carSpeed / 3) * 0.1f);
			}
			else if ((carSpeed > 25) && (carSpeed < 40)) {
				engineAudio.pitch = 0.4f;
				engineAudio.pitch = Mathf.Lerp(0.5f, 1.3f, (carSpeed / 4) * 0.1f);
			}
		}
	}

	public virtual void FixedUpdate() {
		myRight = myTransform.right;
		velo = myRigidbody.velocity;
		tempVEC = new Vector3(velo.x,0,velo.z);
		flatVelo = tempVEC;
	}

	public virtual void ShiftGears() {
		int AppropriateGear;
		// Upshift takes the lowest gear whose ratio keeps the front-left wheel's RPM under the
		// maximum. If no gear qualifies, the current gear is kept.
		if (EngineRPM >= MaxEngineRPM) {
			AppropriateGear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i += 1) {
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM) {
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		// Downshift searches from the highest gear down for the first ratio that lifts the
		// front-left wheel's RPM above the minimum.
		if (EngineRPM <= MinEngineRPM) {
			AppropriateGear = CurrentGear;
			for (int j = GearRatio.Length - 1; j >= 0; j--) {
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM) {
					AppropriateGear = j;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}

}
