/*
 * Runs one level: the countdown, the win and fail outcomes, the pause and control-choice menus,
 * and the delayed restart or advance. Crashed, CargoLost, OutOfTime and NextLevel mostly set
 * flags; Update reads them each frame to show the fail or win screen and, after timerDelay
 * seconds, reloads the scene or loads the next one. trailerParked is set by parkingspot and
 * carParked from outside this class; when both are set, or just carParked in a scene with no
 * trailer, the level is won. The control choice and a restart counter persist in PlayerPrefs
 * across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class game : MonoBehaviour {

	protected string currentLevel;
	protected int worldIndex;
	protected int levelIndex;

	//restart and next level
	private bool restartLevel;
	private bool nextLevel;

	// timer
	private bool setTimer = false;
	private float timer = 0f;
	public float timerDelay;
	private bool runTimer = true;
	public float timeLeft;
	public Text timerText;
	private bool isTimerSoundPlaying = false;
	private int min;
	private int sec;

	public GUISkin skin;
	
	//Fail 
	private bool outOfTime = false;
	private bool crashed = false;
	private bool cargoLost = false;
	private GameObject trailerObject;
	private GameObject carObject;

	[HideInInspector]
	public bool carParked = false;
	[HideInInspector]
	public bool trailerParked = false;

	private Car carScript;
	private bool isTrailer = false;

	[HideInInspector]
	public bool connected = false;

	private bool help = false;

	//User Interface
	public GameObject gui;
	public GameObject RCCui;
	public GameObject pauseScreen;
	private bool isPaused = false;
	public GameObject failScreen;
	public GameObject winScreen;
	public GameObject collisionScreen;
	public GameObject controlsScreen;
	public int controlsNumber = 0;
	public GameObject ControlSelected0;
	public GameObject ControlSelected1;
	public GameObject ControlSelected2;
	public GameObject miniMap; 
	public GameObject sirenButton;
	public AudioSource sirenSound;

	private RCCCarControllerV2 carControllerV2Script;

	public GoogleMobileAdsDemoScript adMobScript; 
	public bool adMobShowInterstitial;
	public int restartLevelNumber;

	public GameObject gasPedalUI;
	public GameObject brakePedalUI;
	public GameObject musicBackground;

	public game() {
		
		runTimer = true;
	}

	public void Awake () {

		// timeScale survives scene loads, and the pause and end menus set it to 0, so each level
		// starts by restoring it.
		Time.timeScale = 1;

		AudioListener.volume = 1;

		// All lookups happen before the screens are hidden below, since GameObject.Find skips
		// inactive objects.
		pauseScreen = GameObject.Find ("Pause");
		failScreen = GameObject.Find ("Fail");
		winScreen = GameObject.Find ("Win");
		collisionScreen = GameObject.Find ("Collision");
		controlsScreen = GameObject.Find ("Controls");

		ControlSelected0 = GameObject.Find ("ControlSelected0");
		ControlSelected1 = GameObject.Find ("ControlSelected1");
		ControlSelected2 = GameObject.Find ("ControlSelected2");
		
		gui = GameObject.Find("GUI");
		RCCui = GameObject.Find("RCCui");

		gasPedalUI = GameObject.Find("Gas");
		brakePedalUI = GameObject.Find("Brake");
		miniMap = GameObject.Find("MiniMap2D");

		sirenButton = GameObject.Find("SirenButton");
		sirenSound = GameObject.Find("SirenButton").GetComponent<AudioSource>();
		timerText = GameObject.Find("Timer").GetComponent<Text>();

		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
		carControllerV2Script = GameObject.FindGameObjectWithTag("car").GetComponent<RCCCarControllerV2>();

		trailerObject = GameObject.FindGameObjectWithTag("trailer");
		// Scenes without a trailer-tagged object count as won on the car alone.
		isTrailer = trailerObject != null;

		pauseScreen.SetActive(false);
		failScreen.SetActive(false);
		winScreen.SetActive(false);
		collisionScreen.SetActive(false);
		controlsScreen.SetActive(false);

		musicBackground = GameObject.Find("Music");
		musicBackground.GetComponent<AudioSource>().Pause();
		
	}
	
	public void Start () {

		adMobScript = GameObject.Find("game").GetComponent<GoogleMobileAdsDemoScript>();
		adMobShowInterstitial = false;
		adMobScript.RequestInterstitial();

		// A missing key reads 0; any value at or below 0 picks control 0, any value of 2 or more
		// picks control 2, and each UseControl call writes the chosen number back.
		controlsNumber = PlayerPrefs.GetInt("CarControlsOption");

		if( controlsNumber <= 0) {
			
			UseControl0();
			
		} else if ( controlsNumber == 1 ) {
			
			UseControl1();
			
		} else if ( controlsNumber >= 2 ) {
			
			UseControl2();
		
		}


		currentLevel = Application.loadedLevelName;

		restartLevelNumber = PlayerPrefs.GetInt("RestartLevelNumber");
	}

	public void Update () {

		// Keeps the restart counter in 0..3; RestartLevel stores 4 after the fourth restart, and
		// the next scene resets it here.
		if (restartLevelNumber > 3 || restartLevelNumber < 0) {
			
			restartLevelNumber = 0;
		}

		// Split for FormatTime, e.g. 125.7 s gives min 2 and sec 5.
		min = (int)(timeLeft / 60);
		sec = (int)(timeLeft % 60);

		// run timer
		if( runTimer == true ) {
		
			if( timeLeft > 0 ) {
			
				timeLeft -= Time.deltaTime;
			
			} else {
			
				// OutOfTime clears runTimer, so this branch starts it only once.
				timeLeft = 0;
				
				StartCoroutine(OutOfTime());
			}
		}
		
		// set timer
		if( setTimer == true ) {
		
			// Counts up timerDelay seconds after an outcome; restartLevel is checked before
			// nextLevel if both are set.
			if( timer < timerDelay ) {
			
				timer += Time.deltaTime;
			
			} else {
				
				timer = 0;
				
				if( restartLevel == true ) {
					
					RestartLevel();
				
				} else if( nextLevel == true ) {
				
					LoadNewLevel();
				}
			}
		}

		// Escape toggles pause; the else keeps one key press from pausing and unpausing in the
		// same frame.
		if( Input.GetKeyUp( KeyCode.Escape ) && isPaused != true ) {
			
			PauseGame();
		}
		
		else if( Input.GetKeyUp( KeyCode.Escape ) && isPaused != false ) {
			
			UnpauseGame();
		}

		//User Interface
		if( crashed == true || outOfTime == true || cargoLost == true) {			
			
			StartCoroutine(CrashedMenu());
		}
		
		if( nextLevel == true ) {
			
			StartCoroutine(ClearMenu());
		}

		
		// While the parked flags hold, NextLevel runs every frame and repeats its unlock writes.
		if( isTrailer == true ) {
		
			if( carParked == true && trailerParked == true ) {
			
				NextLevel();
	
			}
		
		} else {
		
			if( carParked == true ) {
		
				NextLevel();
		
			}
		}

		// Key R restarts at once, without the timerDelay wait.
		if( Input.GetKeyDown( KeyCode.R ) ) {
			
			RestartLevel();
		}
		

		if( Input.GetKeyUp( KeyCode.F1 ) ) {
			
			if( help == true ) {
				
				help = false;
				
			} else { 
				
				help = true;
			
			}
			
		}
		
		// isTimerSoundPlaying stays true for one second, so in the last ten seconds the tick plays
		// once per second.
		if(timeLeft <= 10 && runTimer == true && isTimerSoundPlaying == false) {
			
			timerText.color = Color.red;
			
			StartCoroutine(playTimerSound());
		}
		
	}

	public IEnumerator playTimerSound() {

		isTimerSoundPlaying = true;
		
		timerText.GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(1);
		
		isTimerSoundPlaying = false;
	}

	public IEnumerator OutOfTime () {
		
		outOfTime = true;
		
		setTimer = true;
		restartLevel = true;
		runTimer = false;
		
		carScript.OutOfTime();
		carControllerV2Script.engineRunning = false;
		carControllerV2Script.canControl = false;

		// The coroutine only waits after flagging the failure; the restart itself comes from the
		// setTimer branch in Update.
		yield return new WaitForSeconds(10);
		
	}

	public void CargoLost () {
		
		cargoLost	= true;
		
		setTimer 	= true;
		restartLevel = true;
		runTimer 	= false;	
	}

	public void Crashed () {
		
		crashed 	= true;
		
		setTimer 	= true;
		restartLevel = true;
		runTimer 	= false;	
	}
	
	public void NextLevel () {
		
		nextLevel 	= true;
		
		setTimer 	= true;
		runTimer 	= false;

		carScript.Clear();
		
		UnlockLevels();	
	}

	public void RestartLevel () {

		// restartLevelNumber steps 0→1→2→3→4 and is reset to 0 on the next load; the interstitial
		// is requested only on the restart that moves it from 2 to 3, so once in each cycle of
		// four.
		if (restartLevelNumber == 0 || restartLevelNumber == 1 || restartLevelNumber == 3) {
			restartLevelNumber += 1;
			PlayerPrefs.SetInt("RestartLevelNumber", restartLevelNumber);
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (restartLevelNumber == 2) {
			restartLevelNumber += 1;
			PlayerPrefs.SetInt("RestartLevelNumber", restartLevelNumber);
			Application.LoadLevel(Application.loadedLevel);
			AdMobinterstitialSHOW();
		}
			
	}

	public void LoadNewLevel () {
		
		int levelCount = Application.levelCount;
		int loadedLevelID = Application.loadedLevel;
		
		
		// Highest build index; past it, play wraps to index 1, so index 0 is never loaded here:
		// with 5 scenes, index 4 loads 1.
		levelCount = levelCount - 1;
		

		if( loadedLevelID < levelCount ) {
			
			Application.LoadLevel( loadedLevelID + 1 );
			
		} else {
			
			Application.LoadLevel( 1 );
		}

		
	}

	protected void UnlockLevels () {

		// Scene Level{w}.{k} unlocks level k+1 of world w, e.g. finishing Level2.3 stores 1 under
		// level2:4; k starts at 1 and stops before LockLevel.levels.
		for (int i = 0; i < LockLevel.worlds; i++) {

			for (int k = 1; k < LockLevel.levels; k++) {
				if (currentLevel == "Level" + (i + 1) + "." + k) {
					worldIndex = i + 1;
					levelIndex = k + 1;
					PlayerPrefs.SetInt("level" + worldIndex + ":" + levelIndex, 1);
				}
			}
		}

	}

	public void OnGUI () {
		
		GUI.skin = skin;

		timerText.text = FormatTime();

	}

	public string FormatTime () {
		
		string text;
		
		// Pads each part to two digits: min 2 and sec 5 give 02:05.
		if( min < 10 ) {
			
			text = "0" + min + ":";
			
		} else {
			
			text = min + ":";
		}
		
		if( sec < 10 ) {
			
			text = text + "0" + sec;
			
		} else {
			
			text = text + sec;
		}

		return text;
	}

	public void PauseGame () {
		
		isPaused = true;
		
		pauseScreen.SetActive(true);
		
		gui.SetActive(false);
		RCCui.SetActive(false);
		miniMap.SetActive(false);
		
		// Time.deltaTime becomes 0 and scaled waits stall until UnpauseGame restores 1.
		Time.timeScale = 0;
		
	}

	public void UnpauseGame () {
		
		Time.timeScale = 1;
		
		isPaused = false;
		
		pauseScreen.SetActive(false);
		controlsScreen.SetActive(false);
		
		gui.SetActive(true);
		RCCui.SetActive(true);
		miniMap.SetActive(true);
	}

	public IEnumerator CollisionHit () {
		
		collisionScreen.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		collisionScreen.SetActive(false);
		
	}
	
	public void ShowControls() {
		
		Time.timeScale = 1;
		
		pauseScreen.SetActive(false);
		
		controlsScreen.SetActive(true);
		
		Time.timeScale = 0;
	}

	public void UseControl0() {

		carControllerV2Script.mobileController = true;
		carControllerV2Script.useAccelerometerForSteer = false;
		carControllerV2Script.steeringWheelControl = false;

		ControlSelected0.SetActive(true);
		ControlSelected1.SetActive(false);
		ControlSelected2.SetActive(false);

		controlsNumber = 0;

		PlayerPrefs.SetInt("CarControlsOption", controlsNumber);

	}

	public void UseControl1() {

		carControllerV2Script.mobileController = true;
		carControllerV2Script.useAccelerometerForSteer = false;
		carControllerV2Script.steeringWheelControl = true;

		ControlSelected0.SetActive(false);
		ControlSelected1.SetActive(true);
		ControlSelected2.SetActive(false);

		controlsNumber = 1;

		PlayerPrefs.SetInt("CarControlsOption", controlsNumber);
	}

	public void UseControl2() {

		carControllerV2Script.mobileController = true;
		carControllerV2Script.useAccelerometerForSteer = true;
		carControllerV2Script.steeringWheelControl = false;

		// Only this option shows the pedals; options 0 and 1 leave them as they were.
		gasPedalUI.SetActive(true);
		brakePedalUI.SetActive(true);

		ControlSelected0.SetActive(false);
		ControlSelected1.SetActive(false);
		ControlSelected2.SetActive(true);

		controlsNumber = 2;
		
		PlayerPrefs.SetInt("CarControlsOption", controlsNumber);

	}

	public void HideControls() {
		
		controlsScreen.SetActive(false);
		pauseScreen.SetActive(true);
	
	}
	
	/// <summary>
	/// Win screen: hides the driving UI and stops the car, then freezes time ten seconds later.
	/// </summary>
	public IEnumerator ClearMenu() {
		
		gui.SetActive(false);
		RCCui.SetActive(false);
		miniMap.SetActive(false);
		
		winScreen.SetActive(true);

		carControllerV2Script.engineRunning = false;
		carControllerV2Script.canControl = false;
		
		// Scaled time, so pausing during the wait delays the final freeze.
		yield return new WaitForSeconds(10);
		Time.timeScale = 0;
		
	}
	
	public IEnumerator CrashedMenu() {
		
		gui.SetActive(false);
		RCCui.SetActive(false);
		miniMap.SetActive(false);
		
		failScreen.SetActive(true);
		
		yield return new WaitForSeconds(10);
		Time.timeScale = 0;
		
	}

	public void AdMobinterstitialSHOW() {

		// Shows at most one interstitial per scene load, since Start resets the flag to false.
		if (adMobShowInterstitial == false)
		{
			adMobScript.ShowInterstitial();
			adMobShowInterstitial = true;
		}

	}

	public void SirenSoundToggle() {
		
		if (sirenSound.isPlaying)
			sirenSound.Stop();
		else 
			sirenSound.Play();
		
	}
}
