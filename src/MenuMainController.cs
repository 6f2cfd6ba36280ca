/*
 * Runs the main menu scene. Start plays the menu music at the saved MusicLevel volume and opens
 * the main menu. The main menu shows a single aircraft chosen by the saved SelectedCar index. The
 * selection menu is a platform plus four aircraft. openSelectionMenu sends the current aircraft
 * its leaving animation and spawns whichever selection objects are missing. openMainMenu destroys
 * those objects and spawns a fresh menu aircraft. Update scrolls two corridor pieces toward
 * negative z and leapfrogs the one that has fallen behind.
 */
using UnityEngine;

public class MenuMainController : MonoBehaviour
{

	public Transform aircraft1Prefab;
	public Transform aircraft2Prefab;
	public Transform aircraft3Prefab;
	public Transform aircraft4Prefab;
	
	public Transform selectionPlatformPrefab;
	public Transform selectionAircraft1Prefab;
	public Transform selectionAircraft2Prefab;
	public Transform selectionAircraft3Prefab;
	public Transform selectionAircraft4Prefab;
	
	public Transform menuCorridor1;
	public Transform menuCorridor2;
	
	public AudioClip musicMenuClip;
	
	public bool isDebug;
	public int debugAircraft =1;
	
	/// <summary>
	/// The aircraft shown in the main menu; it is replaced each time openMainMenu runs.
	/// </summary>
	private Transform menuAircraft;
	
	private Transform selectionPlatform;
	private Transform selectionAircraft1;
	private Transform selectionAircraft2;
	private Transform selectionAircraft3;
	private Transform selectionAircraft4;
	
	
	/// <summary>
	/// 1-based aircraft index from 1 to 4; any other value falls back to aircraft 1 with a log
	/// message.
	/// </summary>
	private int selectedCarIndex=1;
	
	// Use this for initialization
	void Start ()
	{
		audio.clip = musicMenuClip;
		audio.volume = PlayerPrefs.GetFloat("MusicLevel", 0.5f);
		audio.Play();
		
		openMainMenu();
	}
	
	void openMainMenu()
	{
	
		// Clearing the selection objects first means that only the menu aircraft remains when
		// returning from the selection menu.
		closeSelectionMenu();
		
		if ( !isDebug )
			selectedCarIndex = PlayerPrefs.GetInt( "SelectedCar", 1 );
		else
		{
			selectedCarIndex = debugAircraft;
			// Debug mode writes its aircraft into SelectedCar, so the stored selection matches the
			// aircraft shown.
			PlayerPrefs.SetInt( "SelectedCar", selectedCarIndex );
		}
		
		
		// Destroying the old aircraft avoids stacking copies when this runs repeatedly, as it does
		// every frame while debug key 2 is held.
		if ( menuAircraft )
			Destroy( menuAircraft.gameObject );
		
		// Each prefab is instantiated at its own stored position and rotation, so placement comes
		// from the prefab asset.
		if ( selectedCarIndex == 1 )
			menuAircraft = Instantiate(aircraft1Prefab, aircraft1Prefab.position, aircraft1Prefab.rotation) as Transform;
		else if ( selectedCarIndex == 2 )
			menuAircraft = Instantiate(aircraft2Prefab, aircraft2Prefab.position, aircraft2Prefab.rotation) as Transform;
		else if ( selectedCarIndex == 3 )
			menuAircraft = Instantiate(aircraft3Prefab, aircraft3Prefab.position, aircraft3Prefab.rotation) as Transform;
		else if ( selectedCarIndex == 4 )
			menuAircraft = Instantiate(aircraft4Prefab, aircraft4Prefab.position, aircraft4Prefab.rotation) as Transform;
		else
		{
			Debug.Log ( "ERROR - openMainMenu selected car index is " + selectedCarIndex );
			menuAircraft = Instantiate(aircraft1Prefab, aircraft1Prefab.position, aircraft1Prefab.rotation) as Transform;
		}
		
		
		
	}
	
	void closeMainMenu()
	{
	
		// SendMessage calls playGoingAnimation on the aircraft's components; the aircraft itself
		// is left in place and is still referenced by menuAircraft.
		if ( menuAircraft && menuAircraft.gameObject )
			if ( menuAircraft.animation.IsPlaying("AC_Big_FLY Coming") )
				menuAircraft.SendMessage( "playGoingAnimation" );
			else
				menuAircraft.SendMessage( "playGoingAnimation" );
		else
			Debug.Log ( "ERROR - closeMainMenu NO menu aircraft" );
		
	}
	
	void openSelectionMenu()
	{
	
		closeMainMenu();
		
		// Each object is created only when its reference is null or destroyed, so repeated calls,
		// such as while debug key 1 is held, do not duplicate it.
		if (!selectionPlatform)
			selectionPlatform = Instantiate(selectionPlatformPrefab, selectionPlatformPrefab.position, selectionPlatformPrefab.rotation) as Transform;
		if (!selectionAircraft1)
			selectionAircraft1 = Instantiate(selectionAircraft1Prefab, selectionAircraft1Prefab.position, selectionAircraft1Prefab.rotation) as Transform;
		if (!selectionAircraft2)
			selectionAircraft2 = Instantiate(selectionAircraft2Prefab, selectionAircraft2Prefab.position, selectionAircraft2Prefab.rotation) as Transform;
		if (!selectionAircraft3)
			selectionAircraft3 = Instantiate(selectionAircraft3Prefab, selectionAircraft3Prefab.position, selectionAircraft3Prefab.rotation) as Transform;
		if (!selectionAircraft4)
			selectionAircraft4 = Instantiate(selectionAircraft4Prefab, selectionAircraft4Prefab.position, selectionAircraft4Prefab.rotation) as Transform;
	}
	
	void closeSelectionMenu()
	{
		if ( selectionPlatform )
			if ( selectionPlatform.gameObject )
			{
				Destroy( selectionPlatform.gameObject );
				// Nulling the reference right away lets later checks see it as gone, even though
				// Destroy only takes effect at the end of the frame.
				selectionPlatform = null;
			}
		
		if ( selectionAircraft1 )
			if ( selectionAircraft1.gameObject )
			{
				Destroy( selectionAircraft1.gameObject );
				selectionAircraft1 = null;
			}
		if ( selectionAircraft2 )
			if ( selectionAircraft2.gameObject )
			{
				Destroy( selectionAircraft2.gameObject );
				selectionAircraft2 = null;
			}
		if ( selectionAircraft3 )
			if ( selectionAircraft3.gameObject )
			{
				Destroy( selectionAircraft3.gameObject );
				selectionAircraft3 = null;
			}
		if ( selectionAircraft4 )
			if ( selectionAircraft4.gameObject )
			{
				Destroy( selectionAircraft4.gameObject );
				selectionAircraft4 = null;
			}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		// Both corridor pieces move toward negative z at one unit per second.
		float tmpCorridor1Z = ( menuCorridor1.position.z - Time.deltaTime );
        menuCorridor1.position = new Vector3(menuCorridor1.position.x, menuCorridor1.position.y, tmpCorridor1Z );
        
        float tmpCorridor2Z = ( menuCorridor2.position.z - Time.deltaTime );
        menuCorridor2.position = new Vector3(menuCorridor2.position.x, menuCorridor2.position.y, tmpCorridor2Z );
        
        
        
        // Leapfrog: once corridor 2 is past -16.5 and corridor 1 is behind -30, corridor 1 jumps
        // to 35 units ahead of corridor 2. For example, corridor 2 at -17 and corridor 1 at -30.2
        // puts corridor 1 at 18.
        if ( menuCorridor2.position.z < -16.5 )
		{
			if ( menuCorridor1.position.z < -30 )
			{
				float tmpCorridor1Pos = ( menuCorridor2.position.z + 35 );
		        menuCorridor1.position = new Vector3(menuCorridor1.position.x, menuCorridor1.position.y, tmpCorridor1Pos );
			}
			
		}
		
	
		// Mirror of the check above, with the roles of the two corridor pieces swapped.
		if ( menuCorridor1.position.z < -16.5 )
		{
			if ( menuCorridor2.position.z < -30 )
			{
		        float tmpCorridor2Pos = ( menuCorridor1.position.z + 35 );
		        menuCorridor2.position = new Vector3(menuCorridor2.position.x, menuCorridor2.position.y, tmpCorridor2Pos );
			}
	        
		}
		
		// Key 1 or Fire1 opens the selection menu, and key 2 or Fire2 returns to the main menu;
		// each is checked on every frame it is held.
		if ( isDebug )
		{
			if ( Input.GetKey("1") || Input.GetButton ("Fire1") )
				openSelectionMenu();
			if ( Input.GetKey("2") || Input.GetButton ("Fire2") )
				openMainMenu();
		}
	}
	
	/// <summary>
	/// Replays the arrival of the selection aircraft with this 1-based number so that it re-reads
	/// its purchased state; numbers outside 1 to 4 do nothing. The selection aircraft must already
	/// exist, which means openSelectionMenu has run since the last closeSelectionMenu.
	/// </summary>
	public void UpdateAircrafts( int AircraftNo )
	{
	
		MenuSelectionAnimationController tmpSelectionAnimationController = null;
		
		switch (AircraftNo)
		{
			case 1:
			tmpSelectionAnimationController = selectionAircraft1.GetComponent("MenuSelectionAnimationController") as MenuSelectionAnimationController;
			tmpSelectionAnimationController.UpdateAircrafIsPurchased();
			break;
			case 2:
			tmpSelectionAnimationController = selectionAircraft2.GetComponent("MenuSelectionAnimationController") as MenuSelectionAnimationController;
			tmpSelectionAnimationController.UpdateAircrafIsPurchased();
			break;
			case 3:
			tmpSelectionAnimationController = selectionAircraft3.GetComponent("MenuSelectionAnimationController") as MenuSelectionAnimationController;
			tmpSelectionAnimationController.UpdateAircrafIsPurchased();
			break;
			case 4:
			tmpSelectionAnimationController = selectionAircraft4.GetComponent("MenuSelectionAnimationController") as MenuSelectionAnimationController;
			tmpSelectionAnimationController.UpdateAircrafIsPurchased();
			break;
		}
		
	}
}
