/*
 * Fills the build list with functions that create each scene's objects directly, with the
 * components and field values a scene file would carry. Engine.EndFrame calls one of them while it
 * is building, so no component gets Awake until the whole scene exists, and then it wakes each
 * active object. Level makes the objects all gameplay scenes share and returns the manager and the
 * car. Parking, Chase and Truck then add the objects of their own level on top.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list: each scene is a function that creates its objects, with the inspector values
/// that the scripts need, in place of Unity's scene files.
/// </summary>
public static class Scenes {

	public static void Install () {
		// Clearing first lets Install run again without duplicate entries. A scene's place in the
		// list is the index that LoadLevel(int) uses, and its name is what LoadLevel(string)
		// matches.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(("SplashScreen", SplashScreen));
		Engine.Scenes.Add(("MainMenu", MainMenu));
		Engine.Scenes.Add(("LevelSelect", LevelSelect));
		Engine.Scenes.Add(("Level1.1", Parking));
		// One generic builder serves both chase levels: the layout is the same and only the damage
		// component on the enemy differs.
		Engine.Scenes.Add(("Level1.2", Chase<EnemyCarDamage>));
		Engine.Scenes.Add(("Level1.3", Chase<EnemyCarDamageVan>));
		Engine.Scenes.Add(("Level1.4", Truck));
	}

	/// <summary>
	/// The offset is added in world axes to the parent's world position. The parent is set before
	/// the position, so the Transform turns the world point into a local one. For example, a sensor
	/// at side 1 and z 2 under a car at the origin lands at (1, 0, 2).
	/// </summary>
	static GameObject New (string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var obj = new GameObject(name) { tag = tag };
		obj.transform.parent = parent?.transform;
		obj.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, y, z);
		return obj;
	}

	/// <summary>
	/// Makes a box centred at (x, 0, z), 3 high, width along x and length along z. ParkingSpot1,
	/// for example, spans x -2 to 2 and z 17 to 23. The Collider is added before T, so it is the
	/// box's first component.
	/// </summary>
	static T Box<T> (string name, float x, float z, float width, float length) where T : Component, new() {
		GameObject obj = New(name, x: x, z: z);
		obj.AddComponent<Collider>().size = new Vector3(width, 3, length);
		return obj.AddComponent<T>();
	}

	static void SplashScreen () {
		// Fading draws its texture every OnGUI, so it is given one here.
		New("_GameManager").AddComponent<Fading>().fadeOutTexture = new Texture2D();
		New("Splash").AddComponent<SplashScreen>();
	}

	static void Music () {
		GameObject music = New("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicPlay>();
	}

	static void MainMenu () {
		Music();
		// Passing typeof(RectTransform) gives the object a RectTransform instead of a plain
		// Transform.
		var menus = new GameObject("Menus", typeof(RectTransform));
		menus.AddComponent<MainMenu>();
		menus.AddComponent<LoadingScreenPlayGame>();
		menus.AddComponent<QuitGameScreen>();
		menus.AddComponent<ShareButtons>();
		// Only the name of this object is set; it has no components.
		new GameObject("LoadingScreen", typeof(RectTransform));
		New("QuitConfirm");
	}

	static void LevelSelect () {
		Music();
		GameObject levels = New("Levels");
		levels.AddComponent<MainMenu>();
		levels.AddComponent<BackButton>();
		levels.AddComponent<LoadingScreen>();
		new GameObject("LoadingScreen", typeof(RectTransform));
	}

	/// <summary>
	/// What every level has: the game object, the screens and HUD it looks up, and the player's car
	/// with a carsensor at each corner.
	/// </summary>
	static GameObject Level (out GameObject car) {
		// Both the name and the tag are "game".
		GameObject manager = New("game", "game");
		game gameScript = manager.AddComponent<game>();
		gameScript.timeLeft = 60;
		gameScript.timerDelay = 3;
		manager.AddComponent<GoogleMobileAdsDemoScript>();
		manager.AddComponent<ColseHelpScreen>();
		// Each screen is a bare object with nothing but its name.
		foreach (string screen in new[] { "Pause", "Fail", "Win", "Collision", "Controls", "ControlSelected0", "ControlSelected1", "ControlSelected2", "GUI", "RCCui", "Gas", "Brake", "MiniMap2D", "HelpScreen" }) {
			New(screen);
		}
		New("SirenButton").AddComponent<AudioSource>();
		GameObject timer = New("Timer");
		timer.AddComponent<Text>();
		timer.AddComponent<AudioSource>();
		New("Music").AddComponent<AudioSource>();
		car = New("Car", "car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<Car>();
		car.AddComponent<RCCCarControllerV2>();
		// With side -1 and 1 and z 2 and -2, this puts four sensors at (±1, 0, ±2) from the car.
		foreach (int side in new[] { -1, 1 }) {
			New("CarSensor", "carsensor", car, side, 0, 2);
			New("CarSensor", "carsensor", car, side, 0, -2);
		}
		return manager;
	}

	// Level1.1: three checkpoints, then the final spot.
	static void Parking () {
		// Level returns the manager, so ObjectiveManager sits on the "game" object. Its count of 3
		// matches the three Objective boxes below.
		Level(out GameObject car).AddComponent<ObjectiveManager>().obiectiveIntermediare = 3;
		Box<Objective1>("ParkingSpot1", 0, 20, 4, 6);
		Box<Objective2>("ParkingSpot2", 20, 20, 4, 6);
		Box<Objective3>("ParkingSpot3", 20, 40, 4, 6);
		Box<CarParkingSpot>("ParkingSpotFinal", 0, 40, 4, 6);
		New("ArrowGameObject", parent: car, y: 2);
	}

	// Level1.2 and Level1.3: the police car chases an enemy car that takes damage T.
	static void Chase<T> () where T : Component, new() {
		Level(out GameObject car);
		GameObject enemy = New("EnemyCar", "EnemyCar", z: 30);
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<RCCCarControllerV2>();
		enemy.AddComponent<RCCAICarController>();
		enemy.AddComponent<T>();
		// The camera rides with the car, 5 up and 10 behind, and the enemy's HP bar is given this
		// camera.
		Camera camera = New("Main Camera", parent: car, y: 5, z: -10).AddComponent<Camera>();
		New("HPBar", parent: enemy, y: 2).AddComponent<EnemyCarHealthLookAtCamera>().myCamera = camera;
		New("Smoke", parent: enemy).AddComponent<ParticleSystem>();
		New("FireMobile", parent: enemy).AddComponent<ParticleSystem>();
		New("ArrowGameObject", parent: car, y: 2).AddComponent<ArrowTarget>();
		car.AddComponent<PlayerCarDamage>();
		AnimatedLights lights = car.AddComponent<AnimatedLights>();
		lights.redLight = New("RedLight", parent: car, x: -0.5f, y: 1.5f);
		lights.blueLight = New("BlueLight", parent: car, x: 0.5f, y: 1.5f);
		// Only the red light starts active.
		lights.blueLight.SetActive(false);
		New("PoliceHPBar");
		New("PoliceSmoke").AddComponent<ParticleSystem>();
		New("PoliceFireMobile").AddComponent<ParticleSystem>();
		// The obstacle has only a tag and a position; it has no collider.
		New("Obstacle", "obstacles", x: 5, z: 10);
	}

	static WheelCollider Wheel (string name, GameObject car, float x, float z) {
		// Each wheel sits 0.6 above the car's position, with a radius of 0.5 and suspension of
		// 0.3.
		WheelCollider wheel = New(name, parent: car, x: x, y: 0.6f, z: z).AddComponent<WheelCollider>();
		wheel.radius = 0.5f;
		wheel.suspensionDistance = 0.3f;
		return wheel;
	}

	// Level1.4: a truck that tows a trailer into TrailerSpot and parks in the Garage.
	static void Truck () {
		Level(out GameObject car);
		CarControl control = car.AddComponent<CarControl>();
		control.FrontLeftWheel = Wheel("WheelFL", car, -1, 1.5f);
		control.FrontRightWheel = Wheel("WheelFR", car, 1, 1.5f);
		control.rearWheelCollider = Wheel("WheelRear", car, 0, -1.5f);
		// Six gears, from 4.31 in first to 0.93 in sixth.
		control.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		control.lowSpeedSteerAngle = 10;
		control.highSpeedSteerAngle = 2;
		control.engineAudio = car.AddComponent<AudioSource>();
		control.wheelSlipAudio = car.AddComponent<AudioSource>();
		control.mphDisplay = New("MPH").AddComponent<GUIText>();
		// The visible wheel is tied to the front-left collider only.
		New("WheelMesh").AddComponent<Wheel>().wCollider = control.FrontLeftWheel;
		// The ground is centred at y -0.5 with height 1, so its top is at y 0.
		New("Ground", y: -0.5f).AddComponent<Collider>().size = new Vector3(200, 1, 200);
		New("Hook", "hook", car, z: -3);
		// The trailer sits at z -8, behind the car's hook at z -3 relative to the car.
		Guide guide = Box<Guide>("Trailer", 0, -8, 2, 6);
		guide.connectSpeed = 2;
		guide.gameObject.tag = "trailer";
		guide.gameObject.AddComponent<Rigidbody>();
		guide.gameObject.AddComponent<Trailer>();
		foreach (int side in new[] { -1, 1 }) {
			// Four corner sensors at (±1, 0, ±2.5) from the trailer, plus one at its centre below,
			// make five objects tagged "sensor".
			New("TrailerSensor", "sensor", guide.gameObject, side, 0, 2.5f);
			New("TrailerSensor", "sensor", guide.gameObject, side, 0, -2.5f);
		}
		New("TrailerSensor", "sensor", guide.gameObject);
		Box<Garage>("Garage", 0, 60, 4, 8).parkCar = true;
		// TrailerSpot carries both parkingspot and a Garage with parkTrailer. Its collider covers
		// x 8 to 12 and z -12 to -4, beside the trailer's starting place.
		Box<parkingspot>("TrailerSpot", 10, -8, 4, 8).gameObject.AddComponent<Garage>().parkTrailer = true;
		New("Cone", "cone", x: -5, z: -8);
		New("Dust").AddComponent<DestroyObject>();
	}
}
