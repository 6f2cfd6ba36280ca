/*
 * Holds shared game state in statics and routes numeric commands from the host app. Awake resets
 * the run flags, copies the debug settings into statics and, through initializeGame, looks up the
 * camera and controller scripts for scene level 0 or 1 as gameLevel selects; Start then picks up
 * the aircraft controller. getInput maps codes 1 to 14 onto scene loads, pause and resume, or
 * messages to the game logic, main menu or aircraft controller. Other classes read these statics,
 * such as the pause and alive flags and the aircraft transform.
 */
using UnityEngine;

public class ControllerXCode : MonoBehaviour
{
	/// <summary>
	/// Decides whether initializeGame ends with timeScale 0 or 1.
	/// </summary>
	public bool isGameInitiallyPaused;
	
	/// <summary>
	/// A value of 0 or 1 selects which lookups initializeGame performs; any other value only sets
	/// timeScale.
	/// </summary>
	public int gameLevel;
	
	/// <summary>
	/// Left at 0, which getInput has no branch for, so it logs the unrecognized-input error.
	/// </summary>
	public static int UnityInputTypeNAN;
	
	/// <summary>
	/// The command codes compared by getInput are plain public statics, not constants.
	/// </summary>
	public static int UnityInputTypePrepareGame = 1;
	
	public static int UnityInputTypeStartGame = 2;
	
	public static int UnityInputTypePauseGame = 3;
	
	public static int UnityInputTypeResumeGame = 4;
	
	public static int UnityInputTypeRestartGame = 5;
	
	public static int UnityInputTypeFinishGame = 6;
	
	public static int UnityInputTypeNeedCalibration = 7;
	
	public static int UnityInputTypeUseWeaponBonus = 8;
	
	public static int UnityInputTypeUseTimeBonus = 9;
	
	public static int UnityInputTypeUseShieldBonus = 10;
	
	public static int UnityInputTypeOpenMainMenu = 11;
	
	public static int UnityInputTypeOpenAircraftSelectionMenu = 12;
	
	public static int UnityInputTypeTurnStartAircraft = 13;
	
	public static int UnityInputTypeTurnEndAircraft = 14;
	
	public static GameObject currentCamera;
	
	public static int cameraOption;
	
	public static ControllerMusicGame scriptMusicGame;
	
	public static MotionBlur currentCameraMotionBlur;
	
	public static int selectedAircraftIndex;
	
	/// <summary>
	/// Assigned outside this class; Start only reads it.
	/// </summary>
	public static GameObject currentAircraft;
	
	public static Transform currentAircraftTransform;
	
	/// <summary>
	/// Changed together with Time.timeScale only by makeGamePause and makeGameResume; the Prepare
	/// and Start commands set timeScale alone.
	/// </summary>
	public static bool isGamePaused;
	
	public static bool isUserAlive;
	
	public static bool isGameFinished;
	
	public static ControllerAircraft sciptAircraftController;
	
	public static GameLogic sciptGameLogic;
	
	private static MenuMainController scriptMainMenuController;
	
	public static AudioSource audioSourceMusicGame;
	
	public static AudioSource audioSourceHeartBeatGame;
	
	public static AudioSource audioSourceShieldUse;
	
	/// <summary>
	/// This inspector value and the one below are copied into isDebug and debugAircraft in Awake
	/// for ControllerMusicGame to read.
	/// </summary>
	public bool isDebugMode;
	
	public int debugAircraftIndex = 1;
	
	public static bool isDebug;
	
	public static int debugAircraft;

	public virtual void Awake()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Debug.Log("XCode Controller Awake, level:" + Application.loadedLevel);
		// A progress marker kept in preferences, which Start overwrites with "Started".
		PlayerPrefs.SetString("UnityState", "Awaked");
		isUserAlive = true;
		isGameFinished = false;
		isGamePaused = false;
		isDebug = isDebugMode;
		debugAircraft = debugAircraftIndex;
		// The statics are reset here because they outlive scene loads; without the reset a restart
		// would begin with the previous run's dead, finished or paused state.
		this.initializeGame();
	}
	
	public virtual void Start()
	{
		Debug.Log("XCode Controller Started, level: " + Application.loadedLevel);
		PlayerPrefs.SetString("UnityState", "Started");
		// Outside level 1, or when no aircraft is set, sciptAircraftController keeps whatever
		// value it held before.
		if (gameLevel == 1 && currentAircraft != null)
		{
			sciptAircraftController = (ControllerAircraft)currentAircraft.GetComponent("ControllerAircraft");
		}
	}
	
	public virtual void initializeGame()
	{
		if (gameLevel == 0)
		{
			currentCamera = GameObject.FindWithTag("MainCamera");
			GameObject go = GameObject.FindWithTag("GameController");
			// When no GameController exists, the menu controller static keeps its previous value.
			if (go != null)
			{
				scriptMainMenuController = (MenuMainController)go.GetComponent("MenuMainController");
			}
		}
		else if (gameLevel == 1)
		{
			GameObject go = GameObject.FindWithTag("GameController");
			if (go != null)
			{
				sciptGameLogic = (GameLogic)go.GetComponent("GameLogic");
			}
			// Unlike the GameController lookup, the camera and its ControllerMusicGame are used
			// without null checks, so level 1 needs both.
			currentCamera = GameObject.FindWithTag("MainCamera");
			scriptMusicGame = (ControllerMusicGame)currentCamera.GetComponent("ControllerMusicGame");
			audioSourceMusicGame = currentCamera.audio;
			audioSourceHeartBeatGame = scriptMusicGame.heartBeatSound;
			audioSourceShieldUse = scriptMusicGame.shieldBonusUseSound;
			currentCameraMotionBlur = (MotionBlur)currentCamera.GetComponent("MotionBlur");
		}
		// timeScale is set last, after the scene lookups.
		if (isGameInitiallyPaused)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
	
	public virtual void OnEnable()
	{
		Debug.Log("Script is ENABLE, level: " + Application.loadedLevel);
	}
	
	public virtual void OnApplicationFocus(bool focus)
	{
		Debug.Log("OnApplicationFocus, level: " + Application.loadedLevel);
	}
	
	public virtual void OnLevelWasLoaded(int level)
	{
		Debug.Log(" OnLevelWasLoaded Level " + level + " is loaded");
	}
	
	/// <summary>
	/// Sets looping on every tagged coin and bonus present when it is called; objects spawned
	/// afterwards are not affected.
	/// </summary>
	public virtual void initializeAnimationModes()
	{
		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin"))
		{
			if (coin.animation != null)
			{
				coin.animation.wrapMode = WrapMode.Loop;
			}
		}
		foreach (GameObject weaponBonus in GameObject.FindGameObjectsWithTag("BonusWeapon"))
		{
			if (weaponBonus.animation != null)
			{
				weaponBonus.animation.wrapMode = WrapMode.Loop;
			}
		}
		foreach (GameObject timeBonus in GameObject.FindGameObjectsWithTag("BonusTime"))
		{
			if (timeBonus.animation != null)
			{
				timeBonus.animation.wrapMode = WrapMode.Loop;
			}
		}
		foreach (GameObject shieldBonus in GameObject.FindGameObjectsWithTag("BonusShield"))
		{
			if (shieldBonus.animation != null)
			{
				shieldBonus.animation.wrapMode = WrapMode.Loop;
			}
		}
	}
	
	public static void makeGamePause()
	{
		isGamePaused = true;
		// timeScale 0 also stalls scaled-time waits such as the polling coroutines in
		// ControllerMapGeneration.
		Time.timeScale = 0;
	}
	
	public static void makeGameResume()
	{
		isGamePaused = false;
		Time.timeScale = 1;
	}
	
	public static void getInput(int inputValue)
	{
		Debug.Log("get Input" + inputValue);
		// Prepare and Start both load scene 1 and differ only in the timeScale they set.
		if (inputValue == UnityInputTypePrepareGame)
		{
			Application.LoadLevel(1);
			Time.timeScale = 0;
		}
		else if (inputValue == UnityInputTypeStartGame)
		{
			Application.LoadLevel(1);
			Time.timeScale = 1;
		}
		else if (inputValue == UnityInputTypePauseGame)
		{
			makeGamePause();
		}
		else if (inputValue == UnityInputTypeResumeGame)
		{
			makeGameResume();
		}
		else if (inputValue == UnityInputTypeRestartGame)
		{
			// Restart reloads scene 1 without changing timeScale here.
			Application.LoadLevel(1);
		}
		else if (inputValue == UnityInputTypeFinishGame)
		{
			Application.LoadLevel(0);
		}
		else if (inputValue == UnityInputTypeNeedCalibration)
		{
			// A command whose target has not been looked up is ignored without logging.
			if (sciptAircraftController != null)
			{
				sciptAircraftController.needCalibration = true;
			}
		}
		else if (inputValue == UnityInputTypeUseWeaponBonus)
		{
			if (sciptGameLogic != null)
			{
				sciptGameLogic.SendMessage("UseWeaponBonus");
			}
		}
		else if (inputValue == UnityInputTypeUseTimeBonus)
		{
			if (sciptGameLogic != null)
			{
				sciptGameLogic.SendMessage("UseTimeBonus");
			}
		}
		else if (inputValue == UnityInputTypeUseShieldBonus)
		{
			if (sciptGameLogic != null)
			{
				sciptGameLogic.SendMessage("UseShieldBonus");
			}
		}
		else if (inputValue == UnityInputTypeOpenMainMenu)
		{
			if (scriptMainMenuController != null)
			{
				scriptMainMenuController.SendMessage("openMainMenu");
			}
		}
		else if (inputValue == UnityInputTypeOpenAircraftSelectionMenu)
		{
			if (scriptMainMenuController != null)
			{
				scriptMainMenuController.SendMessage("openSelectionMenu");
			}
		}
		else if (inputValue == UnityInputTypeTurnStartAircraft)
		{
			if (sciptGameLogic != null)
			{
				sciptGameLogic.SendMessage("TurnStartAircraft");
			}
		}
		else if (inputValue == UnityInputTypeTurnEndAircraft)
		{
			if (sciptGameLogic != null)
			{
				sciptGameLogic.SendMessage("TurnEndAircraft");
			}
		}
		else
		{
			// Reached by any unknown code, including 0.
			Debug.Log("Error - unrecognized input type");
		}
	}
}
