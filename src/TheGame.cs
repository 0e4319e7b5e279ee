/*
 * Runs one game session and the menus around it. OnEnable makes this object the static instance
 * and creates the obstacle and background spawners. PlayGame or RestartGame then resets the stats
 * and starts repeating invokes that raise speed, change zones, measure distance and add points.
 * GameOver and QuitGame cancel those invokes at once and finish the cleanup after a delay: they
 * stop the spawners, pool the obstacles, refresh the store and report achievements, and GameOver
 * also saves coins. The inGame, paused and quitScreen flags decide what the escape key does, and
 * Time.timeScale is used both for pausing and for slow motion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TheGame : MonoBehaviour {

	/// <summary>
	/// Set in OnEnable, so it is null until this object is first enabled; other components call
	/// Collect, GameOver, SaveLastY and the input methods through it.
	/// </summary>
	public static TheGame instance;
	
	[SerializeField]
	private ParticleSystem deathParticles;
	[SerializeField]
	private ParticleSystem flashParticles;
	[SerializeField]
	private ParticleSystem batParticles;
	
	
	
	[SerializeField]
	private GameObject mCamera;
	
	[SerializeField]
	private GameObject uiPrefab;
	[SerializeField]
	private UICamera uiCamera;
	[SerializeField]
	private GameObject shade;
	[SerializeField]
	private GameObject touchBlocker;
	[SerializeField]
	private GameObject comicIntro;
	[SerializeField]
	private GameObject introScreen;
	[SerializeField]
	private GameObject mainMenu;
	[SerializeField]
	private GameObject exitScreen;
	[SerializeField]
	private GameObject optionsMenu;
	[SerializeField]
	private GameObject candyBag;
	public GameObject pieceManger;
	[SerializeField]
	private GameObject store;
	[SerializeField]
	private GameObject pauseScreen;
	[SerializeField]
	private GameObject gameHUD;
	[SerializeField]
	private GameObject endGameScreen;
	[SerializeField]
	private UpgradeBars musicVolume;
	[SerializeField]
	private UpgradeBars sfxVolume;
	
	[SerializeField]
	private UILabel hudCoins;
	[SerializeField]
	private UILabel hudDistanceLabel;
	
	[SerializeField]
	private GameObject tiltButton;
	[SerializeField]
	private GameObject buttonsButton;
	[SerializeField]
	private GameObject buttonsOverlay;
	
	[SerializeField]
	private GameObject storeCoins;

	[SerializeField]
	private GameObject background1;
	[SerializeField]
	private GameObject background2;
	
	/// <summary>
	/// Names of candies collected for the first time during the current run; SetGameStats empties
	/// it at the start of every run.
	/// </summary>
	public List<string> newCandies = new List<string>();
	
	private bool leftPressed = false;
	private bool rightPressed = false;
	
	public int ballCount = 1;
	
	public bool inGame = false;
	
	// upgrade values for the player
	public int	speedUpgradeValue = 0;
	public int	jumpUpgradeValue = 0;
	public int	stunUpgradeValue = 0;
	
	public int	radiusUpgradeValue = 0;
	public int	decayUpgradeValue = 0;
	public int	magnetUpgradeValue = 0;	
	
	/// <summary>
	/// In CollectCoin this is divided by gameSpeed + 1, so the gain shrinks as the run speeds up:
	/// lightIncrease 1 at gameSpeed 0.1 gives 1 / 1.1 ≈ 0.91.
	/// </summary>
	[SerializeField]
	private float lightIncrease; //how much more pollution processing you can do per candy eaten
	[SerializeField]
	private int lightPoints; //how many points candies are worth
	
	/// <summary>
	/// Raised by 0.001 every five seconds by IterateGameSpeed and set back to originalGameSpeed by
	/// SetGameStats; starting at 0.1, it reaches 0.11 after 50 seconds of play.
	/// </summary>
	public float gameSpeed = 0.1f;
	public int gameCoins = 0;
	public int totalCoins = 0;
	public int gameOrbs = 0;
	
	/// <summary>
	/// Controls whether IncreaseDistance moves prevY up to the current height when the ball rises;
	/// see SaveLastY.
	/// </summary>
	private bool setPrevY = true;
	private float prevY;
	private float curY;
	private float deltaY;
	public float distanceTraveled = 0;
	
	public int gamePoints = 0;
	[SerializeField]
	private int pointGain; //how many points you gain per second
	
	/// <summary>
	/// Ratio of the current gameSpeed to its starting value, recomputed on each IterateGameSpeed
	/// tick; 0.11 / 0.1 gives 1.1.
	/// </summary>
	[System.NonSerialized]
	public float speedIncreasePercentage = 1.0f;
	[System.NonSerialized]
	private float originalGameSpeed;
	
	public bool tilt = true;
	
	/// <summary>
	/// Together with quitScreen, this decides what the next escape press does in Update.
	/// </summary>
	private bool paused = false;
	private bool quitScreen = false;
	
	private bool lPressed = false;
	private bool rPressed = false;
	
	[SerializeField]
	private GameObject formationHandlerPrefab;
	private GameObject formationHandler;
	
	[SerializeField]
	private GameObject backgroundFormationHandlerPrefab;
	private GameObject backgroundFormationHandler;
	public Transform playerBall;
	
	[System.NonSerialized]
	public bool ghostMode = false;
	
	[SerializeField]
	private float ghostDuration = 0.0f;

	[SerializeField]
	private int duplicateCount = 0;
	
	[SerializeField]
	private float slowAmount = 0.0f;
	[SerializeField]
	private float slowDuration = 0.0f;

	/// <summary>
	/// Seconds used as both the first delay and the repeat interval of ChangeZones.
	/// </summary>
	[SerializeField]
	private int timeTillZoneChange = 0;
	/// <summary>
	/// Runs from 0 to at most 5; ChangeZones stops raising it at 5, and CheckForAchievements reads
	/// it.
	/// </summary>
	public int curZone = 0;
	
	[SerializeField]
	private Texture[] bgZoneTextures;
	
	[SerializeField]
	private ParticleSystem roofBreak;
	

	
	// Use this for initialization
	void Awake () {

		//Set up the camera
		mCamera = Camera.mainCamera.gameObject;
		//User Control
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//Starting GameSpeed
		originalGameSpeed = gameSpeed;
		//Get the user Prefs
		LoadTiltSettings();
	}
	
	// Runs before Start
	void OnEnable () {
		// This object is in control of the game
		instance = this;
		
		// Spawn the handlers for obstacles and background objects
		formationHandler = (GameObject)Instantiate(formationHandlerPrefab,new Vector3(0.0f, -16.0f, 0.0f),Quaternion.identity);
		// A new pair of handlers is instantiated each time this component is enabled, and the
		// fields hold the newest pair.
		backgroundFormationHandler = (GameObject)Instantiate(backgroundFormationHandlerPrefab,new Vector3(0.0f, -10.0f, 0.0f),Quaternion.identity);
		
		// Start off the handlers
		ActivateFormationHandlers();
	}
	
	private void GetBGReferences () {
		
		//Get the background objects for later
		background1 = GameObject.Find("BG1");
		// GameObject.Find only returns active objects, so the field is null if no active object
		// has that name.
		background2 = GameObject.Find("BG2");
	}
	
	public void SpawnMenuBall () {
		// The ball comes from the object pool, so playerBall may point to a different pooled
		// object after each call.
		playerBall = ObjectPool.instance.GetObjectForType("AtomBall").transform;
		playerBall.position = new Vector3(0,8,0);	
		playerBall.GetComponent<BallControl>().Fall();
	}
	
	public void RunGame () {
		// The method is invoked by its name as a string, so renaming PlayGame would silently break
		// this call.
		Invoke("PlayGame", 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		//If escape is pressed
		if (Input.GetKeyDown("escape")) {
			//If in the game
			if (inGame) {
				//If not paused
				if (paused == false) {
					// During a run, escape works in three steps: the first press shows the pause
					// screen and freezes time, the second opens the quit screen, and the third
					// quits the application.
					MusicManager.instance.PlayClickSound();
					NGUITools.SetActive(pauseScreen, true);
					pauseScreen.GetComponent<TweenPosition>().Play (false);
					gameHUD.GetComponent<TweenPosition>().Play(true);
					NGUITools.SetActive(gameHUD, false);
					PauseGame();
				}
				//If the quit screen is not open
				else if (quitScreen == false) {
					NGUITools.SetActive(exitScreen, true);
					quitScreen = true;
				}
				//if the quit screen is open
				else {
					//Quit the application
					ExitApplication();
				}
			}
			//If not in the game
			else {
				//if the quit screen is not open
				if (quitScreen == false) {
					// Outside a run there are only two steps: the first press opens the quit
					// screen and the second quits.
					NGUITools.SetActive(exitScreen, true);
					quitScreen = true;
				}
				//if the quit screen is open
				else {
					//Quit the application
					ExitApplication();
				}
			}
		}
	}
	
	public void RemoveQuitScreen () {
		// Clearing quitScreen makes the next escape press open the quit screen again instead of
		// quitting.
		NGUITools.SetActive(exitScreen, false);
		quitScreen = false;
	}
	
	public void ExitApplication () {
		// Application.Quit has no effect in the editor.
		Application.Quit();
	}
	
	// Actually starts the game
	public void PlayGame () {
		//if the intro has already been played
		if (PlayerPrefs.GetInt("IntroPlayed") != 0) {
			// PlayIntro sets IntroPlayed to 1 before the comic plays, and RepositionCamera calls
			// PlayGame again 33 seconds later. On a first launch this method therefore runs twice:
			// first the comic branch, then this branch.
			NGUITools.SetActive(gameHUD, true);
			gameHUD.GetComponent<TweenPosition>().Play (false);
			backgroundFormationHandler.GetComponent<BackgroundSpawning>().PoolChildren();	
		
			MusicManager.instance.StopMenuMusic();
			//if we aren't using tilt

			if (tilt == false) {
				NGUITools.SetActive(buttonsOverlay, true);
				buttonsOverlay.GetComponent<TweenPosition>().Play (false);
				// Multi-touch is turned on only when the on-screen buttons are used, so several of
				// them can be held at once.
				uiCamera.allowMultiTouch = true;

			}

			inGame = true;
			
			MusicManager.instance.PlayGameIntro();
			// GameOver and QuitGame cancel this pending call, so the game music cannot start after
			// the run has already ended.
			Invoke("PlayGameMusic", 2.8f);
			
			// The ball must be spawned before SetGameStats and TrackDistance run, because both of
			// them read playerBall.
			SpawnMenuBall();
			DisableMenu();
			
			SetGameStats();
			
			RoofBreak();
			
			TrackDistance();
			IterateGamePoints();
			
			ResetBackgrounds();
		}
		//if the intro hasn't  been played yet
		else {
			NGUITools.SetActive(comicIntro, true);
			PlayIntro();
		}
	}
	
	private void PlayGameMusic () {
		MusicManager.instance.PlayGameMusic();	
	}
	
	private void ResetBackgrounds () {
		
		// Both backgrounds need a Wrap component; if either field is null, a
		// NullReferenceException is thrown here.
		background1.GetComponent<Wrap>().Reset();
		background2.GetComponent<Wrap>().Reset();
	
	}
	
	public void PauseGame () {
		if (tilt == false) {
			NGUITools.SetActive(buttonsOverlay, false);
		}		
		paused = true;
		
		MusicManager.instance.PauseCurrentMusic();
		MusicManager.instance.PauseCurrentSFX();
		
		uiCamera.allowMultiTouch = false;
		
		// Invoke timers and WaitForSeconds run on scaled time, so every repeating invoke (speed,
		// zones, distance, points) stops while the scale is 0.
		Time.timeScale = 0;
	}
	
	public void ResumeGame () {
		if (tilt == false) {
			NGUITools.SetActive(buttonsOverlay, true);
		}
		paused = false;
		
		// The scale is set to 1 rather than to its value before pausing, so a slow-motion scale
		// that was active when the game was paused is lost on resume.
		Time.timeScale = 1;
		
		uiCamera.allowMultiTouch = true;
		
		MusicManager.instance.ResumeCurrentMusic();
		MusicManager.instance.ResumeCurrentSFX();
	}
	
	void OnApplicationPause () {
		
		if (inGame) {

			// Uses the same steps as pausing with the escape key, so a run suspended by the system
			// comes back on the pause screen with time frozen; outside a run it does nothing.
			gameHUD.GetComponent<TweenPosition>().Play(true);
			NGUITools.SetActive(gameHUD, false);
			NGUITools.SetActive(pauseScreen, true);
			pauseScreen.GetComponent<TweenPosition>().Play (false);
			PauseGame();
			
		}
	}
	
	public void RestartGame () {	
		// Time has to run again first, because the delayed PlayGameMusic call below and every
		// repeating invoke use scaled time.
		Time.timeScale = 1;
		
		if (tilt == false) {
			uiCamera.allowMultiTouch = true;
			NGUITools.SetActive(buttonsOverlay, true);
		}		
		
		MusicManager.instance.StopMenuMusic();
		MusicManager.instance.PlayGameIntro();
		Invoke("PlayGameMusic", 2.8f);
		
		paused = false;
		inGame = true;
		
		// After a death the ball is back in the pool
		if (!playerBall.gameObject.active) {
			SpawnMenuBall();
		}
		// Also resets the position of a ball that is still active, for example when restarting
		// from the pause screen.
		playerBall.position = new Vector3(0,8,0);
		Debug.Log(playerBall.name);
		
		// SetGameStats, TrackDistance and IterateGamePoints call InvokeRepeating again. Without
		// these cancels a second copy of each timer would run, doubling the speed increase and the
		// points gained.
		CancelInvoke("ChangeZones");
		CancelInvoke("IterateGameSpeed");
		CancelInvoke("IncreaseDistance");
		CancelInvoke("IncreasePoints");
		
		ClearFormations();
		
		playerBall.GetComponent<BallControl>().ResetLightSize();
		
		// Stop the spawning of obstacles
		formationHandler.GetComponent<Spawning>().StopSpawning();
		// Stop the spawning of background objects
		backgroundFormationHandler.GetComponent<BackgroundSpawning>().StopSpawning();
		backgroundFormationHandler.GetComponent<BackgroundSpawning>().PoolChildren();
		
		SetGameStats();
		
		RoofBreak();
		
		TrackDistance();
		IterateGamePoints();
		
		ResetBackgrounds();
	}
	
	public void RemoveIntro () {
		//Move the title screen off the screen
		
		InvokeRepeating("ActuallyRemoveIntro", 0.1f, 0.1f);
	}
	
	private void ActuallyRemoveIntro () {
		// As soon as the music has stopped, the title screen is tweened away, the menu music
		// starts, the saved volumes are applied, and the polling stops.
		if (MusicManager.instance.introMusic.isPlaying == false) {
			batParticles.Play();
			introScreen.GetComponent<TweenPosition>().Play(true);
			
			MusicManager.instance.StartMenuMusic();
			
			musicVolume.SetVolumes();
			sfxVolume.SetVolumes();
			
			CancelInvoke("ActuallyRemoveIntro");
		}
	}
	
	public void PlayIntro () {
		// The flag is set before anything else, so the PlayGame call made by RepositionCamera
		// takes the normal game branch.
		PlayerPrefs.SetInt("IntroPlayed", 1);
		MusicManager.instance.StopMenuMusic();
		MusicManager.instance.PlayComicTrack();
		mCamera.transform.position = new Vector3(0.84107f, 13.53f, -52.32344f);
		
		// Moves the shade down by 12.2251; RepositionCamera later moves it back up by the same
		// amount, while the camera moves down by 11.4251.
		shade.transform.position = new Vector3(shade.transform.position.x, (shade.transform.position.y - 12.2251f), shade.transform.position.z);
		// Timeline measured from the start of the comic: at 33 seconds the camera moves and the
		// game starts, at 34 the HUD appears, and at 35 the comic is hidden.
		Invoke("RepositionCamera", 33f);
		Invoke("ActivateGameHUD", 34f);
		Invoke("DeactivateIntroComic", 35f);
		
	}
	
	//Activate the game hud
	private void ActivateGameHUD () {
		NGUITools.SetActive(gameHUD, true);
		gameHUD.GetComponent<TweenPosition>().Play (false);
	}
	
	private void RepositionCamera () {
		iTween.MoveBy(mCamera, iTween.Hash(
			"y", -11.4251f,
			"easeType", "easeInOutExpo"
			));
		iTween.MoveBy(shade, iTween.Hash(
			"y", 12.2251f,
			"easeType", "easeOutExpo"
			));
		
		PlayGame();
	}
	
	private void DeactivateIntroComic () {
		NGUITools.SetActive(comicIntro, false);
	}
	
	public void RemoveBats () {
		// Clears the bat particles after a 0.5 second delay.
		Invoke("ClearBats", 0.5f);
	}
	
	private void ClearBats () {
		batParticles.Clear();
	}

	private void RoofBreak () {
		roofBreak.Play();
		
	}
	
	private void SetGameStats () {
		// Resets the per-run counters. distanceTraveled is reset separately in TrackDistance.
		ballCount = 1;
		gameOrbs = 0;
		gamePoints = 0;
		curZone = 0;
		gameCoins = 0;
		
		newCandies.Clear();

		// The coins label shows gameOrbs, not gameCoins.
		hudCoins.text = gameOrbs.ToString();
		hudDistanceLabel.text = gamePoints.ToString();
		
		playerBall.rigidbody.velocity = Vector3.zero;
		
		gameSpeed = originalGameSpeed;
		InvokeRepeating("IterateGameSpeed", 5.0f, 5.0f);
		// With timeTillZoneChange set to 30, the zone rises at 30, 60, 90, 120 and 150 seconds and
		// then stays at 5.
		InvokeRepeating("ChangeZones", timeTillZoneChange, timeTillZoneChange);
		
		// Start spawning of objects and enemies
		formationHandler.GetComponent<Spawning>().StartSpawning();
		backgroundFormationHandler.GetComponent<BackgroundSpawning>().StartSpawning();
		
		
	}
	
	public void DeathAnimation () {
		deathParticles.Play();
		
	}
	
	public void GameOver () {
		// Acts only during a run. IterateGameSpeed keeps running until GameOverStuff cancels it
		// two seconds later.
		if (inGame) {
			
			uiCamera.allowMultiTouch = false;
			
			MusicManager.instance.PlayEvilLaugh();
			
			//Move the Game HUD off the screen
			gameHUD.GetComponent<TweenPosition>().Play(true);
			NGUITools.SetActive(gameHUD, false);
			
			//garbage running
			CancelInvoke("ChangeZones");
			CancelInvoke("IncreaseDistance");
			CancelInvoke("IncreasePoints");
			CancelInvoke("PlayGameMusic");
			
			Invoke ("GameOverStuff", 2f);
		}
	}
	
	private void GameOverStuff () {
		
		if (tilt == false) {
			buttonsOverlay.GetComponent<TweenPosition>().Play(true);
			NGUITools.SetActive(buttonsOverlay, false);
		}
		
		
		MusicManager.instance.StopGameMusic();
		MusicManager.instance.StartMenuMusic();
		
		// Must run before SaveGameStats, which adds gameCoins to totalCoins.
		CalculateGameCoins();
		
		SaveGameStats();
		
		DataManager.instance.SubmitScoreToGameCenter(gamePoints, (int)distanceTraveled, gameOrbs);
		
		CancelInvoke("IterateGameSpeed");
		
		ClearFormations();
		
		// Stop the spawning of obstacles
		formationHandler.GetComponent<Spawning>().StopSpawning();
		// Stop the spawning of background objects
		backgroundFormationHandler.GetComponent<BackgroundSpawning>().StopSpawning();
		
		//Bring up the end game screen
		NGUITools.SetActive(endGameScreen, true);
		endGameScreen.GetComponent<TweenPosition>().Play(false);	
		
		//For the new candies
		store.GetComponent<UIPanel>().Refresh();
		
		CheckForAchievements();
		
		// Cleared only after the end screen is up; from then on escape uses the menu branch in
		// Update.
		inGame = false;
		
		storeCoins.GetComponent<UILabel>().text = totalCoins.ToString();
		
		FlurryAndroid.logEvent ("Player died: Orbs: " +
								gameOrbs.ToString() +
								"Distance: " +
								distanceTraveled.ToString() +
								"Game Points: " +
								gamePoints.ToString(),
								true);
	}
	
	//Restarts the game with the end game function
	public void QuitGame () {
		// Time must run again here, because the 0.5 second Invoke of QuitGameStuff uses scaled
		// time and would never fire while the scale is 0.
		Time.timeScale = 1;
		
		inGame = false;
		
		Invoke ("QuitGameStuff", 0.5f);
		
		CancelInvoke("ChangeZones");
		CancelInvoke("IncreaseDistance");
		CancelInvoke("IncreasePoints");
		CancelInvoke("PlayGameMusic");
		
		inGame = false;
		
		uiCamera.allowMultiTouch = false;
		
		
		// The menu appears at once while the rest of the cleanup waits for QuitGameStuff. No coins
		// or scores are saved on this path.
		NGUITools.SetActive(mainMenu, true);
		mainMenu.GetComponent<TweenPosition>().Play(false);
	}
	
	private void QuitGameStuff () {
		
		if (tilt == false) {
			buttonsOverlay.GetComponent<TweenPosition>().Play(true);
			NGUITools.SetActive(buttonsOverlay, false);
		}		
		
		
		paused = false;
		
		MusicManager.instance.StopGameMusic();
		MusicManager.instance.StartMenuMusic();
		
		
		CancelInvoke("IterateGameSpeed");
		
		ClearFormations();
		
		// Stop the spawning of obstacles
		formationHandler.GetComponent<Spawning>().StopSpawning();
		// Stop the spawning of background objects
		backgroundFormationHandler.GetComponent<BackgroundSpawning>().StopSpawning();
		
		NGUITools.SetActive(gameHUD, false);
		
		//For the new candies
		store.GetComponent<UIPanel>().Refresh();
		
		storeCoins.GetComponent<UILabel>().text = totalCoins.ToString();
		
		// The ball goes back to the pool, so the next PlayGame or RestartGame has to take one out
		// again.
		ObjectPool.instance.PoolObject(playerBall.gameObject);
		
		CheckForAchievements();
		
		FlurryAndroid.logEvent("Player quit", true);
	}
	
	private void CalculateGameCoins () {
		// Set the coins from the game to be displayed in the end game screen
		gameCoins = gameOrbs + (int)(gamePoints / 25f);
	}	
	
	//Checks to see if the player received any achievements and reports it to game center 
	private void CheckForAchievements () {
		
		//Check for point achievements
		if (gamePoints > 10000) {
			// The tiers add up. Each threshold that is passed is reported separately, so 6000
			// points reports two point achievements, and a curZone of 3 reports three zone
			// achievements. They are reported again at the end of every run.
			DataManager.instance.ReportAchievement("tt_points3");	
		}		
		if (gamePoints > 5000) {
			DataManager.instance.ReportAchievement("tt_points2");	
		}		
		if (gamePoints > 1000) {
			DataManager.instance.ReportAchievement("tt_points1");	
		}
		
		//Check for coin achievements
		if (gameOrbs > 250) {
			DataManager.instance.ReportAchievement("tt_orbs3");	
		}		
		if (gameOrbs > 100) {
			DataManager.instance.ReportAchievement("tt_orbs2");	
		}		
		if (gameOrbs > 50) {
			DataManager.instance.ReportAchievement("tt_orbs1");	
		}
		
		//Check for zone achievements
		if (curZone >= 5) {
			DataManager.instance.ReportAchievement("tt_zone6");	
		}
		if (curZone >= 4) {
			DataManager.instance.ReportAchievement("tt_zone5");	
		}		
		if (curZone >= 3) {
			DataManager.instance.ReportAchievement("tt_zone4");	
		}
		if (curZone >= 2) {
			DataManager.instance.ReportAchievement("tt_zone3");	
		}
		if (curZone >= 1) {
			DataManager.instance.ReportAchievement("tt_zone2");	
		}
		
		CheckCandyAchievements();
	}
	
	//Checks to see if the player has gotten any candy achievements
	private void CheckCandyAchievements () {
		// Checks the keys Candy1_1 through Candy5_4, five sets of four. A set that has all four
		// candies collected (value 1) is reported, and all five sets together report one more
		// achievement.
		int allCount = 0;
		
		for (int i = 1; i < 6; i++) {
			int count = 0;
			
			for (int j = 1; j < 5; j++) {
				if ((int)DataManager.instance.candies["Candy" + i + "_" + j] == 1) {
					count++;
				}
			}	
			
			
			if (count == 4) {
				DataManager.instance.ReportAchievement("tt_candy" + i );
				allCount++;
			}
		}
		
		if (allCount == 5) {
			DataManager.instance.ReportAchievement("tt_candyall");	
		}
	}	
	
	private void SaveGameStats () {
		// totalCoins is updated before DataManager is asked to store the coins and high scores.
		totalCoins += gameCoins;
		DataManager.instance.SetCoins();
		DataManager.instance.SaveHighScores();
	}
	
	private void ClearFormations () {
		// Returns the current obstacles to the pool so a new run starts with an empty field.
		formationHandler.GetComponent<Spawning>().PoolChildren();
	}
	
	private void DisableMenu () {
		//in the menu
		foreach (Transform child in mainMenu.transform) {
			foreach (Transform grandChild in child) {
				if (grandChild.name == "HitBox") {
					grandChild.gameObject.active = false;
				}
			}
			if (child.name == "WarpFloor") {
				child.gameObject.active = false;
			}
		}
	}
	
	
	private void ChangeZones () {

		// Each zone step plays a gong, tells the obstacle spawner about the change, switches both
		// backgrounds to the next zone, flashes particles, and pools the current background
		// objects.
		if (curZone < 5) {
			curZone++;
			
			MusicManager.instance.PlayGong();
			formationHandler.GetComponent<Spawning>().ZoneChange();
			
			background1.GetComponent<Wrap>().ChangeZone();
			background2.GetComponent<Wrap>().ChangeZone();
			
			flashParticles.Play();
			
			backgroundFormationHandler.GetComponent<BackgroundSpawning>().PoolChildren();
		}
	}
	
	private void ActivateFormationHandlers () {
		// Start spawning of objects and enemies
		formationHandler.GetComponent<Spawning>().enabled = true;
		backgroundFormationHandler.GetComponent<BackgroundSpawning>().enabled = true;
	}
	
	private void IterateGameSpeed () {
		gameSpeed += 0.001f;
		speedIncreasePercentage = gameSpeed/originalGameSpeed;
	}
	
	private void IterateGamePoints () {
		// Adds pointGain ten times per second of scaled time, so a pointGain of 2 gives 20 points
		// per second, and fewer while slow motion is active.
		InvokeRepeating("IncreasePoints", 0.10f, 0.10f);
	}
	
	private void IncreasePoints () {
		gamePoints += pointGain;
		hudDistanceLabel.text = gamePoints.ToString();
	}
	
	private void TrackDistance () {
		distanceTraveled = 0;
		prevY = playerBall.position.y;
		// With a delay of 0, the first sample is taken right away; after that, one is taken every
		// 0.1 seconds.
		InvokeRepeating ("IncreaseDistance", 0f, 0.10f);
	}
	
	public void SaveLastY (bool save) {
		// With false, prevY stays where it is while the ball rises, so only a fall below that
		// height is counted. For example, with prevY at 10, rising to 12 and falling back to 9
		// adds 1; with true, prevY follows the ball up to 12 and the same fall adds 3.
		if (save) {
			setPrevY = true;
		}
		else {
			setPrevY = false;
		}
	}
	
	private void IncreaseDistance () {
		
		curY = playerBall.position.y;
		deltaY = prevY - curY;
		
		// If the ball has moved down
		if (deltaY > 0) {
			distanceTraveled += deltaY;
			// Any downward move turns setPrevY back on, so a SaveLastY(false) call only lasts
			// until the next descent.
			setPrevY = true;
		}
		
		if (setPrevY) {
			prevY = curY;
		}
	}
	
	public void Collect (string objectName, string candyType = "", int points = 0) {
		// Names other than these three do nothing; candyType and points are used only for Candy.
		switch (objectName) {
		//If a Coin
		case "Coin":
			CollectCoin();
			break;
		//If a Candy
		case ("Candy"):
			CollectCandy(points, candyType);
			break;
		//If a Slow Motion
		case "SlowMotion":
			SlowMode();
			// The end is scheduled in scaled time, so with slowAmount 0.5 and slowDuration 2 the
			// slow motion lasts four real seconds.
			Invoke("EndSlowMode", slowDuration);
			break;
		}
	}

	
	private void CollectCoin () {
		gamePoints += lightPoints;
		gameOrbs ++;
		hudCoins.text = gameOrbs.ToString();
		hudDistanceLabel.text = gamePoints.ToString();
		
		// The light gain is passed to the ball's BallControl component.
		playerBall.GetComponent<BallControl>().IncreaseLightSize(lightIncrease / (gameSpeed + 1));
	}
	
	private void CollectCandy (int points, string candyName) {
		MusicManager.instance.PlayCollectCandy();
		
		gamePoints += points;
		
		hudDistanceLabel.text = gamePoints.ToString();
		
		//If it hasn't been collected before
		if ((int)DataManager.instance.candies[candyName] == 0) {
			DataManager.instance.candies[candyName] = 1;
			newCandies.Add(candyName);
		}
		
		PlayerPrefs.SetInt(candyName, 1);

	}
	
	private void EndGhostMode () {
		Debug.Log("ending ghost mode");
		ghostMode = false;
		
		// Tells the FormationHandler component on the obstacle handler object that ghost mode has
		// ended.
		formationHandler.GetComponent<FormationHandler>().EndGhostMode();	
	}
	
	private void SlowMode () {
		Time.timeScale = slowAmount;
	}
	
	private void EndSlowMode () {
		Time.timeScale = 1;
	}
	
	public void DisableTouchBlocker () {
		NGUITools.SetActive(touchBlocker, false);	
	}
	
	/// <summary>
	/// Each To/Off pair waits 0.5 seconds of scaled time before showing or hiding its panel, and
	/// must be started with StartCoroutine.
	/// </summary>
	public IEnumerator ToCostumeShop () {
		FlurryAndroid.logEvent("Player went to Costume Shop", false);
		
		//Wait for a bit to let the other screen fall to the left correctly
		yield return new WaitForSeconds(0.5f);
		
		NGUITools.SetActive(store, true);
		store.GetComponent<TweenPosition>().Play(false);
	}
	
	public IEnumerator CostumeShopOff () {
		yield return new WaitForSeconds(0.5f);
		
		NGUITools.SetActive(store, false);
	}
	
	public IEnumerator ToOptionsMenu () {
		FlurryAndroid.logEvent("Player went to Options", false);
		
		//Wait for a bit to let the other screen fall to the left correctly
		yield return new WaitForSeconds(0.5f);
		
		NGUITools.SetActive(optionsMenu, true);
		optionsMenu.GetComponent<TweenPosition>().Play(false);
	}
	
	public IEnumerator OptionsMenuOff () {
		yield return new WaitForSeconds(0.5f);
		
		NGUITools.SetActive(optionsMenu, false);
	}
	
	public IEnumerator ToCandyBag () {
		FlurryAndroid.logEvent("Player went to Candy Bag", false);
		
		//Wait for a bit to let the other screen fall to the left correctly
		yield return new WaitForSeconds(0.5f);
		
		NGUITools.SetActive(candyBag, true);
		candyBag.GetComponent<TweenPosition>().Play(false);
	}
	
	public IEnumerator CandyBagOff () {
		yield return new WaitForSeconds(0.5f);
		
		NGUITools.SetActive(candyBag, false);
	}
	
	public IEnumerator ToGameHUD () {
		FlurryAndroid.logEvent("Player went to Game", false);
		
		// The HUD is shown only once the intro has been played. Otherwise the coroutine ends
		// without waiting.
		//game HUD
		if (PlayerPrefs.GetInt("IntroPlayed") != 0) {
			yield return new WaitForSeconds(0.5f);

			NGUITools.SetActive(gameHUD, true);
			gameHUD.GetComponent<TweenPosition>().Play(false);
		}
	}
	
	public IEnumerator GameHUDOff () {
		yield return new WaitForSeconds(0.5f);
		
		NGUITools.SetActive(gameHUD, false);
	}
	
	public void MoreGamesButton () {
		DataManager.instance.MoreGamesButton();	
	}
	
	private void LoadTiltSettings () {
		// The stored value is inverted relative to tilt: 0 (or unset) means tilt and 1 means buttons.
		tilt = PlayerPrefs.GetInt("TiltOn") != 1;
	}
	
	public void SetTilt () {
		// The stored value is written inverted (0 for tilt) to match LoadTiltSettings, and the
		// selected option's label turns green. The button overlay follows the setting at the next
		// PlayGame or RestartGame.
		tilt = true;
		PlayerPrefs.SetInt("TiltOn", 0);
		
		tiltButton.GetComponent<LabelColorChange>().SetColorGreen();
		
		buttonsButton.GetComponent<LabelColorChange>().SetNoColor();
	}
	
	public void SetButtons () {
		tilt = false;
		PlayerPrefs.SetInt("TiltOn", 1);
		buttonsButton.GetComponent<LabelColorChange>().SetColorGreen();
		
		tiltButton.GetComponent<LabelColorChange>().SetNoColor();
	}
	
	public void LeftPressed () {
		// Input is sent to the BallControl of whichever pooled ball playerBall holds now; Unpress
		// clears the direction.
		playerBall.GetComponent<BallControl>().SetDirectionLeft();
	}
	
	public void RightPressed () {
		playerBall.GetComponent<BallControl>().SetDirectionRight();
	}
	
	public void Unpress () {
		playerBall.GetComponent<BallControl>().SetDirectionNil();	
	}
	
	public void JumpPressed () {
		playerBall.GetComponent<BallControl>().Jump();
	}
}
