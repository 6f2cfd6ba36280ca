/*
 * Runs the in-game rules for a flight: other scripts call it when the aircraft collects pickups,
 * crashes, hits walls, fires rockets or passes sector gates. It keeps lives, stars, coins and
 * bonus counts in PlayerPrefs so that other scripts and later sessions can read them. Start sets
 * the starting lives from the stored stars and sets the first sector's speed. EnterNextSector then
 * sets speed for each sector, awards stars at fixed sectors and ends the run at sector 13. The
 * shield and time bonuses run as coroutines behind an in-use flag, so a second use waits for the
 * first. The weapon's open and close animation follows whether any of four stored bonus slots
 * still holds a weapon, and it is checked again shortly after each change.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameLogic : MonoBehaviour

	{
	/// <summary>
	/// Set from ControllerXCode.currentAircraft in Start, so every method that animates, positions
	/// or destroys the aircraft relies on Start having already run.
	/// </summary>
	private GameObject aircraft;
	private int currentSector;
	public GUIController_Game GUIController_GameScript;
	public GUIController_Bonus BonusControllerScript;
	public GUIController_Star StarControllerScript;
	/// <summary>
	/// Start reads index 0 and EnterNextSector reads the sector number minus one, so the start and
	/// sector 1 share the first entry, and the array needs an entry for every sector reached.
	/// </summary>
	public float[] aircraftSpeedOfEachSector;
	public AudioClip soundStarEarn;
	public float volumeStarEarn = 0.5f;
	public Transform explosionCoin;
	public AudioClip soundCoinEarn;
	public float volumeCoinEarn = 0.5f;
	public Transform explosionTimeBonus;
	public AudioClip soundTimeBonusEarn;
	public float volumeTimeBonusEarn = 0.5f;
	public Transform explosionWeaponBonus;
	public AudioClip soundWeaponBonusEarn;
	public float volumeWeaponBonusEarn = 0.5f;
	public Transform explosionRocket;
	public AudioClip soundRocket;
	public float volumeRocket = 0.5f;
	public Transform explosionShieldBonus;
	public AudioClip soundShieldBonusEarn;
	public float volumeShieldBonusEarn = 0.5f;
	public Transform explosionUserCrash;
	public AudioClip soundUserCrash;
	public float volumeUserCrash = 0.5f;
	public Transform explosionUserDie;
	public AudioClip soundUserDie;
	public float volumeUserDie = 0.5f;	
	public Transform sparkWall;
	public AudioClip[] soundWallSpark;
	public float volumeWallSpark = 0.5f;
	private float degreeZOfWallSparks;
	public AudioClip soundWeaponUse;
	public float volumeWeaponUse = 0.5f;
	public float volumeShieldUse = 0.5f;
	public float volumeTimeUse = 0.5f;
	public float blurAmountTimeUse = 0.6f;
	public float volumeNextSector = 0.5f;
	public AudioClip[] soundSectors;
	/// <summary>
	/// Total length of one time bonus in scaled seconds; the hold at full slow-down lasts this
	/// minus the slow-down and speed-up times, 3 - 0.2 - 0.2 = 2.6 with the defaults.
	/// </summary>
	public float timeBonusUseTime = 3; 
	public float timeBonusSlowDownTime = 0.2f; 
	public float timeBonusSpeedUpTime = 0.2f; 
	/// <summary>
	/// Time.timeScale at the bottom of the slow-down ramp, which runs from 1 down to this value, so
	/// 0.5 means the game runs at half speed.
	/// </summary>
	public float timeBonusMaxSlowDown = 0.5f; 
	/// <summary>
	/// Length of one ramp step in seconds; a ramp has rampTime / increment steps, 0.2 / 0.01 = 20
	/// with the defaults.
	/// </summary>
	public float timeIncrement = 0.01f; 
	public Transform rocketForAircraft1;
	
	private bool isWeaponOpen = false;
	
	/// <summary>
	/// Static, so the count outlives this instance; Start loads it from the "EarnedCoins" pref, and
	/// OnApplicationPause and SaveEarnedCoinsToPrefs write it back.
	/// </summary>
	public static int coinCounter;
	private float coinSoundLastPlayedTime;
	/// <summary>
	/// Minimum gap between coin sounds, so coins collected in a quick burst do not stack clips.
	/// </summary>
	private float coinEarnSoundLength = 0.15f;
	
	/// <summary>
	/// Guards UseShieldBonus so that only one shield runs at a time; a later call waits until this
	/// flag clears.
	/// </summary>
	private bool shieldBonusInUse = false;
	
	private float timeIndex;
	private float timeSlowDownStep;
	private float timeSpeedUpStep;
	/// <summary>
	/// Running time scale during a time bonus; each ramp step changes it and copies it into
	/// Time.timeScale.
	/// </summary>
	private float timeScaleValue = 1;
	private bool timeBonusInUse = false; 
	private float musicSlowDownStep;
	private float musicSpeedUpStep;
	private float hearbeatSlowDownVolume;
	private float hearbeatSpeedUpVolume;
	private float musicSlowDownVolume;
	private float musicSpeedUpVolume;
	/// <summary>
	/// Values the music reaches at full slow-down; the per-step music changes are sized so the
	/// slow-down ramp ends on these.
	/// </summary>
	private float musicMinPitch = 0.6f;
	private float musicMinVolume = 0.2f;
	/// <summary>
	/// Saved at the start of each time bonus and restored at its end.
	/// </summary>
	private float musicDefaultVolume;
	private float musicDefaultPitch;
	
	private float blurSlowDownAmount;
	private float blurSpeedUpAmount;


		
	/// <summary>
	/// Lives for the run start equal to the stored stars, so 3 stars give userGameLife 3, and Crash
	/// spends one per crash.
	/// </summary>
	void Start ()
	{	
		aircraft = ControllerXCode.currentAircraft;
		coinCounter = PlayerPrefs.GetInt("EarnedCoins", 0);
		
		PlayerPrefs.SetInt("userGameLife", PlayerPrefs.GetInt("CurrentStars", 0)); // default 0 life
		
		currentSector = 0;
				
		ControllerXCode.sciptAircraftController.speedAircraft = aircraftSpeedOfEachSector[currentSector];
	} 
	
	/// <summary>
	/// Saves the static coin count when the app pauses; until then it is only held in memory.
	/// </summary>
	void  OnApplicationPause ()
	{
		PlayerPrefs.SetInt("EarnedCoins", coinCounter);	
	}	
		
	public void SaveEarnedCoinsToPrefs()
	{
		PlayerPrefs.SetInt("EarnedCoins", coinCounter);
	}		
		
	/// <summary>
	/// Sound throttling example with the 0.15 s gap: coins at 1.00, 1.10 and 1.20 s play sounds at
	/// 1.00 and 1.20 only, because 1.10 is not past 1.15. Volume is the stored SoundLevel (default
	/// 0.5) times this clip's volume, 0.5 × 0.5 = 0.25 by default; every sound here uses the same
	/// formula.
	/// </summary>
	public void EarnCoin(Transform coin)
	{
		coinCounter += 1;
				
		if (Time.time > coinSoundLastPlayedTime + coinEarnSoundLength)
			{
			coinSoundLastPlayedTime = Time.time;
			AudioSource.PlayClipAtPoint(soundCoinEarn,coin.position, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeCoinEarn);
			}
		
		Destroy(coin.gameObject); 
	}

	/// <summary>
	/// Counts the pickup in "EarnedShields", plays the optional effect and sound, then notifies the
	/// bonus controller. The weapon check waits 0.2 s, so it reads the bonus slots after this call
	/// and the controller's call have finished.
	/// </summary>
	public void EarnShield(Transform shield)
	{
		
		PlayerPrefs.SetInt("EarnedShields", PlayerPrefs.GetInt("EarnedShields", 0)+1);
		
		// Effect prefabs and clips are optional; an unassigned one is skipped instead of being
		// passed to Instantiate or PlayOneShot.
		if ( explosionShieldBonus)
		Instantiate(explosionShieldBonus,shield.position,shield.rotation);
		
		if ( soundShieldBonusEarn)
		audio.PlayOneShot(soundShieldBonusEarn, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeShieldBonusEarn);
				
		BonusControllerScript.EarnedShield();
				
		Destroy(shield.gameObject); 
		Invoke ("checkAndCloseWeaponIfEmpty", 0.2f);
	}
	
	/// <summary>
	/// Counts the pickup like EarnShield and also opens the weapon; isWeaponOpen stops a further
	/// pickup from replaying the opening while the weapon is already open.
	/// </summary>
	public void EarnWeapon(Transform weapon)
	{
		PlayerPrefs.SetInt("EarnedWeapons", PlayerPrefs.GetInt("EarnedWeapons", 0)+1);
		
		if ( explosionWeaponBonus)
		Instantiate(explosionWeaponBonus,weapon.position,weapon.rotation);
		
		if ( soundWeaponBonusEarn)
		audio.PlayOneShot(soundWeaponBonusEarn, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeWeaponBonusEarn); 
		
		
		if (!isWeaponOpen) // The weapon will be open or opened
			{						
			// WrapMode.Once at speed 1 plays the clip once from start to end;
			// checkAndCloseWeaponIfEmpty plays it backwards to close.
			aircraft.animation["C4D Animation Take"].wrapMode = WrapMode.Once;
			aircraft.animation["C4D Animation Take"].speed = 1;
			aircraft.animation.Play("C4D Animation Take"); 
			isWeaponOpen = true;
			}
		
		BonusControllerScript.EarnedWeapon();
		Destroy(weapon.gameObject);
	}
	
	/// <summary>
	/// Counts the pickup in "EarnedTimes" and then follows the same effect, sound, controller and
	/// delayed-check order as EarnShield.
	/// </summary>
	public void EarnTime(Transform timeBonus)
	{
		PlayerPrefs.SetInt("EarnedTimes", PlayerPrefs.GetInt("EarnedTimes", 0)+1);
		
		if ( explosionTimeBonus)
		Instantiate(explosionTimeBonus,timeBonus.position,timeBonus.rotation);
		
		if ( soundTimeBonusEarn)
		audio.PlayOneShot(soundTimeBonusEarn, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeTimeBonusEarn);
		
		
		BonusControllerScript.EarnedTime();
		Destroy(timeBonus.gameObject); 
		Invoke ("checkAndCloseWeaponIfEmpty", 0.2f);
	}
	
	/// <summary>
	/// Turns off collisions between layers 8 and 10 and lights the shield for 20 waits of 0.1 s,
	/// about 2 s of game time. Pauses lengthen it because each step first waits for the pause to
	/// end. WaitForSeconds follows Time.timeScale, so during a time bonus the shield lasts longer
	/// in real time.
	/// </summary>
	public IEnumerator UseShieldBonus ()
	{
		
		
		if (!shieldBonusInUse)
			{
			// Set before the first yield, so a call started in the same frame already finds the
			// shield in use.
			shieldBonusInUse = true;
			
			Transform shieldTransform = ControllerXCode.currentAircraftTransform.Find("Shield");
			shieldTransform.light.enabled = true;
			Physics.IgnoreLayerCollision(8, 10, true);
			
			ControllerXCode.audioSourceShieldUse.volume = PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeShieldUse;
			ControllerXCode.audioSourceShieldUse.Play();
					
				for (int tempIndex = 0; tempIndex < 20; tempIndex++)
				{
				yield return StartCoroutine(WaitTillResumeGame());
				yield return new WaitForSeconds(0.1f);
				}
			
			// Undone in reverse order; the flag is cleared last so a waiting call can then start
			// its own shield.
			ControllerXCode.audioSourceShieldUse.Stop();
			Physics.IgnoreLayerCollision(8, 10, false);
			shieldTransform.light.enabled = false;
			shieldBonusInUse = false;
			}
			else
				{
				// Polls every 0.1 s until the running shield ends, then starts a new coroutine.
				// Because the new run sets the flag before it yields, several waiting calls run
				// their shields one after another.
				Debug.Log("Shield is in USE");
								
					while (true)
					{
					yield return new WaitForSeconds(0.1f);
					if (!shieldBonusInUse){break;}
					}
					
				UseShieldBonusAfterInUse();
				}
		
	}
	
	public void UseShieldBonusAfterInUse()
	{
		Debug.Log("Use Shield Bonus After Usage");
				
		StartCoroutine(UseShieldBonus());
	}

	/// <summary>
	/// Spawns rockets from one prefab at offsets chosen by the selected aircraft. Each offset is
	/// multiplied by the aircraft's rotation, which puts it in the aircraft's own frame, so (0.16,
	/// -0.05, 0) stays to its right and slightly below it whatever its heading. Aircraft 3 fires
	/// three rockets and the others fire two; any other index only logs.
	/// </summary>
	public void UseWeaponBonus ()
	{
		if (ControllerXCode.selectedAircraftIndex == 1) 
			{
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(0.16f, -0.05f, 0), ControllerXCode.currentAircraftTransform.rotation);
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(-0.16f, -0.05f, 0), ControllerXCode.currentAircraftTransform.rotation);
			}
			else if (ControllerXCode.selectedAircraftIndex == 2) 
			{
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(0.14f, 0.1f, -0.19f), ControllerXCode.currentAircraftTransform.rotation);
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(-0.14f, 0.1f, -0.19f), ControllerXCode.currentAircraftTransform.rotation);
			}
			else if (ControllerXCode.selectedAircraftIndex == 3) 
			{
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(0.037f, 0.12f, -0.2f), ControllerXCode.currentAircraftTransform.rotation);
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(0f, 0.12f, -0.2f), ControllerXCode.currentAircraftTransform.rotation);
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(-0.037f, 0.12f, -0.2f), ControllerXCode.currentAircraftTransform.rotation);
			}
			else if (ControllerXCode.selectedAircraftIndex == 4) 
			{
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(0.18f, 0.04f, -0.45f), ControllerXCode.currentAircraftTransform.rotation);
			Instantiate(rocketForAircraft1, ControllerXCode.currentAircraftTransform.position + ControllerXCode.currentAircraftTransform.rotation * new Vector3(-0.18f, 0.04f, -0.45f), ControllerXCode.currentAircraftTransform.rotation);
			}
			else Debug.Log("Error - no selected aircraft to use weapon");
			
		Physics.IgnoreLayerCollision(8, 9, true); //Circle vs Rocket
		Physics.IgnoreLayerCollision(9, 9, true); //Rocket vs Rocket
		
		if ( soundWeaponUse)
		audio.PlayOneShot(soundWeaponUse, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeWeaponUse);
		
		// The close decision reads the bonus slots 0.2 s from now, not at once.
		Invoke ("checkAndCloseWeaponIfEmpty", 0.2f);
	}
	
	/// <summary>
	/// Closes only when the weapon is open and no slot holds a weapon; speed -1 with time set to
	/// the clip length plays the opening clip backwards from its last frame.
	/// </summary>
	public void checkAndCloseWeaponIfEmpty()
	{
		if (isWeaponOpen && !hasWeapon()) 
			{
			aircraft.animation["C4D Animation Take"].speed = -1;
			aircraft.animation["C4D Animation Take"].time = aircraft.animation["C4D Animation Take"].length;
			aircraft.animation.Play("C4D Animation Take"); 
			isWeaponOpen = false;
			}
	}
	
	/// <summary>
	/// True when any of CurrentBonus1 to CurrentBonus4 contains "bonusWeapon". It is a substring
	/// test, so any slot text that includes it counts; hasShield and hasTime apply the same test to
	/// their own texts.
	/// </summary>
	public bool hasWeapon()
	{
		bool returnBool = false;
		if (PlayerPrefs.GetString("CurrentBonus1", string.Empty).Contains("bonusWeapon") || PlayerPrefs.GetString("CurrentBonus2", string.Empty).Contains("bonusWeapon") || PlayerPrefs.GetString("CurrentBonus3", string.Empty).Contains("bonusWeapon") || PlayerPrefs.GetString("CurrentBonus4", string.Empty).Contains("bonusWeapon")) returnBool = true;
		else returnBool = false;
		return returnBool;
	}
	
	public bool hasShield()
	{
		bool returnBool = false;
		if (PlayerPrefs.GetString("CurrentBonus1", string.Empty).Contains("bonusShield") || PlayerPrefs.GetString("CurrentBonus2", string.Empty).Contains("bonusShield") || PlayerPrefs.GetString("CurrentBonus3", string.Empty).Contains("bonusShield") || PlayerPrefs.GetString("CurrentBonus4", string.Empty).Contains("bonusShield")) returnBool = true;
		else returnBool = false;
		return returnBool;
	}
	
	public bool hasTime()
	{
		bool returnBool = false;
		if (PlayerPrefs.GetString("CurrentBonus1", string.Empty).Contains("bonusTime") || PlayerPrefs.GetString("CurrentBonus2", string.Empty).Contains("bonusTime") || PlayerPrefs.GetString("CurrentBonus3", string.Empty).Contains("bonusTime") || PlayerPrefs.GetString("CurrentBonus4", string.Empty).Contains("bonusTime")) returnBool = true;
		else returnBool = false;
		return returnBool;
	}
	
	
	
	/// <summary>
	/// Returns at once when the game is not paused, otherwise polls every 0.1 s; callers yield on
	/// it before each timed step so bonus timers stop during a pause.
	/// </summary>
	public IEnumerator WaitTillResumeGame()
	{
	while (ControllerXCode.isGamePaused) yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// Slows the game to timeBonusMaxSlowDown, holds it there, then speeds back to normal, moving
	/// music pitch and volume, heartbeat volume and motion blur in step. Each step's change is the
	/// full change divided by the step count; with the defaults there are 20 steps. The time scale
	/// then falls 0.5 / 20 = 0.025 per step, heartbeat volume rises 0.025 and blur rises 0.03.
	/// Music at pitch 1.0 drops (1.0 - 0.6) / 20 = 0.02 per step.
	/// </summary>
	public IEnumerator UseTimeBonus ()
	{
		
		if (!timeBonusInUse)
		{
		
		// Blur is enabled at zero here, then grows step by step, and is disabled again at the end.
		ControllerXCode.currentCameraMotionBlur.blurAmount = 0;
		ControllerXCode.currentCameraMotionBlur.enabled = true;
		
		// Saved fresh on each run, before anything is changed, so the end of the bonus restores
		// these exact settings.
		musicDefaultPitch = ControllerXCode.audioSourceMusicGame.pitch;
		musicDefaultVolume = ControllerXCode.audioSourceMusicGame.volume;
		
		ControllerXCode.audioSourceHeartBeatGame.volume = 0;
		ControllerXCode.audioSourceHeartBeatGame.Play();
		
		// Set before the first yield, so a second call in the same frame goes to the waiting
		// branch.
		timeBonusInUse = true;
		
		Debug.Log("Use TimeBonus");
		musicSlowDownStep = (musicDefaultPitch - musicMinPitch)/(timeBonusSlowDownTime/timeIncrement);
		musicSpeedUpStep = (musicDefaultPitch - musicMinPitch)/(timeBonusSpeedUpTime/timeIncrement);
		musicSlowDownVolume = (musicDefaultVolume - musicMinVolume)/(timeBonusSlowDownTime/timeIncrement);
		musicSpeedUpVolume = (musicDefaultVolume - musicMinVolume)/(timeBonusSpeedUpTime/timeIncrement);
		hearbeatSlowDownVolume = (volumeTimeUse)/(timeBonusSlowDownTime/timeIncrement);
		hearbeatSpeedUpVolume = (volumeTimeUse)/(timeBonusSpeedUpTime/timeIncrement);
		blurSlowDownAmount = (blurAmountTimeUse)/(timeBonusSlowDownTime/timeIncrement);
		blurSpeedUpAmount = (blurAmountTimeUse)/(timeBonusSpeedUpTime/timeIncrement);
		
		timeScaleValue = 1f;
		
		timeSlowDownStep = (1f - timeBonusMaxSlowDown)/(timeBonusSlowDownTime/timeIncrement);
		timeSpeedUpStep = (1f - timeBonusMaxSlowDown)/(timeBonusSpeedUpTime/timeIncrement);
		
		
		// Slow down part - Game become slow
		for (timeIndex = 0; timeIndex < timeBonusSlowDownTime; timeIndex += timeIncrement)
		{		
		
		yield return StartCoroutine(WaitTillResumeGame());
		// WaitForSeconds uses scaled time, so each 0.01 s step takes longer in real time as the
		// scale drops.
		yield return new WaitForSeconds(timeIncrement);
		
		timeScaleValue = timeScaleValue - timeSlowDownStep;
		Time.timeScale = timeScaleValue;
				
		ControllerXCode.audioSourceMusicGame.pitch -= (musicSlowDownStep);
		ControllerXCode.audioSourceMusicGame.volume -= (musicSlowDownVolume);
				
		ControllerXCode.audioSourceHeartBeatGame.volume += (hearbeatSlowDownVolume);
		
		ControllerXCode.currentCameraMotionBlur.blurAmount += (blurSlowDownAmount);
		
		}
		
		// Sets the exact targets after the ramp, because repeated float additions of the step
		// sizes can leave values slightly off.
		ControllerXCode.audioSourceMusicGame.pitch = musicMinPitch;
		ControllerXCode.audioSourceMusicGame.volume = musicMinVolume;
		ControllerXCode.audioSourceHeartBeatGame.volume = volumeTimeUse;
		ControllerXCode.currentCameraMotionBlur.blurAmount = blurAmountTimeUse;
		
		yield return StartCoroutine(WaitTillResumeGame());
							
		Debug.Log("2 - TimeScale " + timeScaleValue);
						
		// Speed up part - Game speed up to NORMAL
		yield return new WaitForSeconds(timeBonusUseTime-timeBonusSlowDownTime-timeBonusSpeedUpTime);
		
		// The speed-up ramp mirrors the slow-down. Each value stops changing once it has passed
		// its target, and Time.timeScale is written only while the running value is at most 1.
		for (timeIndex = 0; timeIndex < timeBonusSpeedUpTime; timeIndex += timeIncrement)
		{		
		
		yield return StartCoroutine(WaitTillResumeGame());
		yield return new WaitForSeconds(timeIncrement);
		
		timeScaleValue = timeScaleValue + timeSpeedUpStep;
		if (timeScaleValue <= 1) Time.timeScale = timeScaleValue;
				
		if (ControllerXCode.audioSourceMusicGame.pitch < musicDefaultPitch) ControllerXCode.audioSourceMusicGame.pitch += (musicSpeedUpStep);
		if (ControllerXCode.audioSourceMusicGame.volume < musicDefaultVolume) ControllerXCode.audioSourceMusicGame.volume += (musicSpeedUpVolume);
		

		if (ControllerXCode.audioSourceHeartBeatGame.volume > 0) ControllerXCode.audioSourceHeartBeatGame.volume -= (hearbeatSpeedUpVolume);
		if (ControllerXCode.currentCameraMotionBlur.blurAmount > 0) ControllerXCode.currentCameraMotionBlur.blurAmount -= (blurSpeedUpAmount);
		
		}
		
		// Everything after the loop runs within one frame without yielding, so a waiting call sees
		// the settings already restored.
		Time.timeScale = 1f;
		
		timeBonusInUse = false;
		ControllerXCode.audioSourceMusicGame.pitch = musicDefaultPitch;
		ControllerXCode.audioSourceMusicGame.volume = musicDefaultVolume;
		ControllerXCode.audioSourceHeartBeatGame.Stop();
		ControllerXCode.currentCameraMotionBlur.blurAmount = 0;
		ControllerXCode.currentCameraMotionBlur.enabled = false;
		
		}
		else {
			// Uses the same waiting scheme as the shield: poll every 0.1 s, then start a new run
			// through UseTimeBonusAfterInUse.
			Debug.Log("TimeBonus is in USE");
			
			while (true)
			{
			yield return new WaitForSeconds(0.1f);
			if (!timeBonusInUse){break;}
			}
			
			UseTimeBonusAfterInUse();	
			
			}
	}
	
	public void UseTimeBonusAfterInUse()
	{
		Debug.Log("Use Time Bonus After Usage");
		StartCoroutine(UseTimeBonus());
	}

	/// <summary>
	/// Sets the aircraft controller's turn flag; TurnEndAircraft clears it again.
	/// </summary>
	public void TurnStartAircraft()
    {
        ControllerXCode.sciptAircraftController.needTurnAction = true;
    }

    public void TurnEndAircraft()
    {
        ControllerXCode.sciptAircraftController.needTurnAction = false;
    }


	
	/// <summary>
	/// With lives left, userCurrentLife and userGameLife both drop by one (2 becomes 1), the gate
	/// is destroyed, bonuses are reset and one star is shown as lost. With no lives left, both are
	/// set to -1, the aircraft is destroyed and the game-over GUI is shown.
	/// </summary>
	public void Crash(Transform gate)
	{
		Debug.Log("User chrashed");
		if (PlayerPrefs.GetInt("userGameLife", 0) > 0)
			{
			PlayerPrefs.SetInt("userCurrentLife", PlayerPrefs.GetInt("userGameLife", 0)-1);
			PlayerPrefs.SetInt("userGameLife", PlayerPrefs.GetInt("userGameLife", 0)-1);
		
			if ( explosionUserCrash)
			Instantiate(explosionUserCrash,gate.position,gate.rotation);
		
			if ( soundUserCrash )
			audio.PlayOneShot(soundUserCrash, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeUserCrash);
		
			ExplodeGate(gate.gameObject);
			
			// The delayed check runs 0.2 s after ResetBonuses, so it reads the slots as that call
			// left them.
			Invoke ("checkAndCloseWeaponIfEmpty", 0.2f);			
			BonusControllerScript.ResetBonuses();
			StarControllerScript.PlayerLostStar();
			}
			else
				{
				PlayerPrefs.SetInt("userCurrentLife", -1);
				PlayerPrefs.SetInt("userGameLife", -1);
				
				if ( explosionUserDie)
				Instantiate(explosionUserDie,aircraft.transform.position - new Vector3(0, 0, 0.5f),aircraft.transform.rotation); // Different Z position
			
				if ( soundUserDie )
				audio.PlayOneShot(soundUserDie, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeUserDie);
				
				ControllerXCode.isUserAlive = false;
				Destroy(aircraft);
				GUIController_GameScript.RenderGameOverGUIElements();
				}
	}
	
	public void ExplodeGate(GameObject gateObject)
	{		
		Destroy(gateObject); 
	}
	
	/// <summary>
	/// Destroys the pipe's parent, which removes the whole parent object with all its children
	/// rather than only the part hit.
	/// </summary>
	public void ExplodePipe(GameObject pipeObject)
	{
		Destroy(pipeObject.transform.parent.gameObject);
	}
	
	/// <summary>
	/// The explosion spawns at the rocket's position with no rotation before the rocket is removed.
	/// </summary>
	public void ExplodeRocket(GameObject rocketObject)
	{
		if (explosionRocket)
		Instantiate(explosionRocket, rocketObject.transform.position,Quaternion.identity);
		
		if ( soundRocket )
		audio.PlayOneShot(soundRocket, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeRocket);
		
		Destroy(rocketObject); 
	}
	
	/// <summary>
	/// Random.value lies in [0, 1]; it is scaled to 0..100 and taken modulo the clip count. With 3
	/// clips, 0.455 gives 45.5 % 3 = 1.5, truncated to index 1, and 1.0 gives 100 % 3 = 1, so the
	/// index stays in range.
	/// </summary>
	public void SparkOnWall(Collision sparkWallCollision)
	{		
		if (soundWallSpark.Length > 0) 
		audio.PlayOneShot(soundWallSpark[(int)(Random.value * 100 % soundWallSpark.Length)], PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeWallSpark);

		else Debug.Log("Error - there is no wall spark sound");
	}
	
	/// <summary>
	/// The sector number is parsed from the entrance's name starting at character 15. Unity's
	/// Destroy takes effect at the end of the frame, so the name can still be read after the
	/// Destroy call. The log prints the sector being left. Sector n uses speed entry n-1 and sound
	/// clip n-1, and sector 13 ends the run, destroying the aircraft 4 s later.
	/// </summary>
	public void EnterNextSector(Transform sectorEnterance)
	{
		Debug.Log("Entered Next Sector " + currentSector + "Sector Name:" + sectorEnterance.name.Substring(15));
		Destroy(sectorEnterance.gameObject);
		int.TryParse(sectorEnterance.name.Substring(15), out currentSector);
		PlayerPrefs.SetInt("EnteredSector", currentSector);
		
		ControllerXCode.sciptAircraftController.speedAircraft = aircraftSpeedOfEachSector[currentSector-1];	
	
		// Sound plays only when the sector number is within the clip array and that clip is
		// assigned.
		if (currentSector <= soundSectors.Length && soundSectors[currentSector-1]) AudioSource.PlayClipAtPoint(soundSectors[currentSector-1], sectorEnterance.position, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeNextSector);
		
		if (currentSector == 13) 
		{
		ControllerXCode.isGameFinished = true; // Finish Game
		Destroy(ControllerXCode.currentAircraft, 4);
		ControllerXCode.isUserAlive = false;
		}
		
			
		// A star is awarded at sectors 2, 5, 7, 9 and 11, one each, only when stored stars equal
		// stored lives and both equal the count before that star. Entering sector 5 with 1 star
		// and 1 life sets both to 2; with 1 star and 0 lives, or with 0 stars, nothing is awarded.
		switch (currentSector) 
		{
		case 2: // Earn Star 1
			if (PlayerPrefs.GetInt("CurrentStars") == PlayerPrefs.GetInt("userGameLife") && PlayerPrefs.GetInt("CurrentStars") == 0)
				{
				PlayerPrefs.SetInt("CurrentStars", 1);
				PlayerPrefs.SetInt("userGameLife", 1);	
				StarControllerScript.PlayerGainedStar();
				AudioSource.PlayClipAtPoint(soundStarEarn,aircraft.transform.position, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeStarEarn);
				}
			break;
				
		case 5: // Earn Star 2
			if (PlayerPrefs.GetInt("CurrentStars") == PlayerPrefs.GetInt("userGameLife") && PlayerPrefs.GetInt("CurrentStars") == 1)
				{
				PlayerPrefs.SetInt("CurrentStars", 2);
				PlayerPrefs.SetInt("userGameLife", 2);
				StarControllerScript.PlayerGainedStar();			
				AudioSource.PlayClipAtPoint(soundStarEarn,aircraft.transform.position, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeStarEarn);
				}
			break;
				
		case 7: // Earn Star 3
			if (PlayerPrefs.GetInt("CurrentStars") == PlayerPrefs.GetInt("userGameLife") && PlayerPrefs.GetInt("CurrentStars") == 2)
				{
				PlayerPrefs.SetInt("CurrentStars", 3);
				PlayerPrefs.SetInt("userGameLife", 3);
				StarControllerScript.PlayerGainedStar();
				AudioSource.PlayClipAtPoint(soundStarEarn,aircraft.transform.position, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeStarEarn);
				}
			break;
				
		case 9: // Earn Star 4
			if (PlayerPrefs.GetInt("CurrentStars") == PlayerPrefs.GetInt("userGameLife") && PlayerPrefs.GetInt("CurrentStars") == 3)
				{
				PlayerPrefs.SetInt("CurrentStars", 4);
				PlayerPrefs.SetInt("userGameLife", 4);
				StarControllerScript.PlayerGainedStar();
				AudioSource.PlayClipAtPoint(soundStarEarn,aircraft.transform.position, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeStarEarn);
				}
			break;
				
		case 11: // Earn Star 5
			if (PlayerPrefs.GetInt("CurrentStars") == PlayerPrefs.GetInt("userGameLife") && PlayerPrefs.GetInt("CurrentStars") == 4)
				{
				PlayerPrefs.SetInt("CurrentStars", 5);
				PlayerPrefs.SetInt("userGameLife", 5);
				StarControllerScript.PlayerGainedStar();
				AudioSource.PlayClipAtPoint(soundStarEarn,aircraft.transform.position, PlayerPrefs.GetFloat("SoundLevel", 0.5f)*volumeStarEarn);
				}			
			break;		
		}	
		
	}
	
	
	public void GameLoose()
	{
	}
	
	public void GameWin()
	{
	}
	
	void Main ()
	{
	
	}

}
