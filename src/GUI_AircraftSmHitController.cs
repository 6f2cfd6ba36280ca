/*
 * Drives one aircraft button in the selection menu and keeps its state in PlayerPrefs under keys
 * built from AircraftNo. PrepareButton decides from stars and coins whether the aircraft is
 * available. It picks the playable, purchasable or passive image and places a warning icon when
 * the aircraft is locked. Each release over the button is hit-tested. A purchased aircraft starts
 * the game, an available one opens the purchase pop-up, and a locked one plays a sound and flashes
 * the warning. The pop-up then calls PurchaseApproved or PurchaseCanceled back on this instance.
 */
using UnityEngine;
using System;

  
[Serializable]
public class GUI_AircraftSmHitController : MonoBehaviour
{
	public GUIController_Menu GUIControllerScript;
	public GUIController_PopUp PopUpControllerScript;
	public MenuMainController MainMenuControllerScript;
	public Texture2D ImagePasif;
	public Texture2D ImagePurchasable;
	public Texture2D ImagePlayable;
	/// <summary>
	/// This number builds the PlayerPrefs keys and is copied into the pop-up's static AircraftNo.
	/// It must be 1 to 4 for the pop-up to route back here.
	/// </summary>
	public int  AircraftNo;
	public AudioClip clickSoundNeedStar;
	public float  volumeClickSoundNeedStar = 0.5f;
	public AudioClip clickSoundNeedCoin;
	public float  volumeClickSoundNeedCoin = 0.5f;
	public AudioClip clickSoundPlay;
	public float  volumeClickSoundPlay = 0.5f;
	
	public int RequiredCoinToPurchaseAircraft;
	public int RequiredStarToPurchaseAircraft;
	
	
	public GUITexture GUIWarning;
	public Texture2D MoreCoins;
	public Texture2D MoreStars;
	
	
	
	/// <summary>
	/// Start sets both keys. PrepareButton and HitTest read them, so they must not run before
	/// Start.
	/// </summary>
	private string isPuchased ;
	private string isAvailable;
	
	
	// Use this for initialization
	void Start () 
	{ 
		isPuchased = "isAircraft" + AircraftNo + "Purchased" ;
		isAvailable = "isAircraft" + AircraftNo + "AvailableToPurchase" ;
		 
	}
	
	public  void PurchaseAircraft () 
	{ 
		// Only coins are rechecked here; stars were already required for the aircraft to count as
		// available.
		if (PlayerPrefs.GetInt("EarnedCoins", 0) >= RequiredCoinToPurchaseAircraft)
		{
			GUIControllerScript.MakeSleepAircraftSelectionMenu();
			// The static value is set before WakeUp so the pop-up's Approve or Cancel calls this
			// controller.
			GUIController_PopUp.AircraftNo = AircraftNo;
			PopUpControllerScript.WakeUp();
		}
	}
	
	
	public  void PrepareButton()
	{	
		 // Availability is recomputed only while the aircraft is unbought. Once it is purchased,
		 // the stored value is kept whatever the current stars and coins are.
		 if (PlayerPrefs.GetInt(isPuchased, 0) == 0)
		 {
			 if (PlayerPrefs.GetInt("CurrentStars", 0) >= RequiredStarToPurchaseAircraft && PlayerPrefs.GetInt("EarnedCoins", 0) >= RequiredCoinToPurchaseAircraft)
			 {
				PlayerPrefs.SetInt(isAvailable, 1); 
			 }else
			 {
				PlayerPrefs.SetInt(isAvailable, 0);  
			 }
		 }
		
		if (PlayerPrefs.GetInt(isAvailable) != 0)
		{
			if (PlayerPrefs.GetInt(isPuchased, 0) == 1)
			guiTexture.texture = ImagePlayable;   
			else
			guiTexture.texture = ImagePurchasable; 
		}else
		{
			// If the star requirement is met, the missing resource must be coins, so the coins
			// warning is chosen.
			if (PlayerPrefs.GetInt("CurrentStars", 0) >= RequiredStarToPurchaseAircraft)
			{
				GUIWarning.texture =MoreCoins;
			}else
			{
				GUIWarning.texture =MoreStars;
			}
				PlaceGUIWarning();
			
			guiTexture.texture = ImagePasif;
		}
	}
	 
	
	public  void PurchaseCanceled()
	{
		PopUpControllerScript.Sleep();
		GUIControllerScript.MakeWakeUpAircraftSelectionMenu();
	}
	
	public  void  PurchaseApproved()
	{
		// Deducts the price from the stored coins. For example, 500 coins and a price of 300 leave
		// 200.
		PlayerPrefs.SetInt("EarnedCoins", PlayerPrefs.GetInt("EarnedCoins") - RequiredCoinToPurchaseAircraft);
		// Any nonzero value counts as available elsewhere, so 2 keeps the aircraft unlocked.
		PlayerPrefs.SetInt(isAvailable,  2);
 		PlayerPrefs.SetInt(isPuchased, 1);
		// The menu is refreshed before the pop-up is hidden, so it wakes up with the new button
		// states.
		GUIControllerScript.PrepareAircraftSelectionMenu();
		MainMenuControllerScript.UpdateAircrafts(AircraftNo);
		PopUpControllerScript.Sleep();
		GUIControllerScript.MakeWakeUpAircraftSelectionMenu();
		 
	}
	
	public  void  HitTest()
	{		
		if (Input.GetMouseButtonUp(0))
		{
			if ( guiTexture.HitTest (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0)))
			{
				// A missing key reads as 0, so the aircraft takes the locked path.
				if (PlayerPrefs.GetInt(isAvailable) != 0)
				{
					if (PlayerPrefs.GetInt(isPuchased, 0) == 1)
					{
						AudioSource.PlayClipAtPoint(clickSoundPlay,  ControllerXCode.currentCamera.transform.position,  PlayerPrefs.GetFloat("SoundLevel", 0.5f) * volumeClickSoundPlay);
						GUIControllerScript.PlayGame(AircraftNo);
					}
					else
					{
						PurchaseAircraft();
					}			
				}else
				{
					if (PlayerPrefs.GetInt("CurrentStars", 0) < RequiredStarToPurchaseAircraft)
					{
						AudioSource.PlayClipAtPoint(clickSoundNeedStar,  ControllerXCode.currentCamera.transform.position, PlayerPrefs.GetFloat("SoundLevel",  0.5f) * volumeClickSoundNeedStar);
						GUIWarning.enabled = true; 
						// Invoke finds DeactivateGUIWarning by name and hides the warning after
						// 1.5 seconds.
						Invoke("DeactivateGUIWarning", 1.5f);
					}else
					{
						AudioSource.PlayClipAtPoint(clickSoundNeedCoin,  ControllerXCode.currentCamera.transform.position,  PlayerPrefs.GetFloat("SoundLevel",  0.5f) * volumeClickSoundNeedCoin);
						GUIWarning.enabled = true; 
						Invoke("DeactivateGUIWarning", 1.5f);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The warning is 70% of the button's height and keeps its own aspect ratio. It is offset left
	/// by 0.75 and up by 0.27 of the button's size in 0..1 screen units. For example, a 100x80
	/// button on a 1000x800 screen gives a height of 56, an x offset of 0.075 and a y offset of
	/// 0.027.
	/// </summary>
	public  void  PlaceGUIWarning()
	{
		float  ScreenRate_x =0;
		ScreenRate_x = GUIWarning.pixelInset.width/GUIWarning.pixelInset.height;
		Rect inset = GUIWarning.pixelInset;
		inset.height = guiTexture.pixelInset.height * 0.7f;
		inset.width = ScreenRate_x * inset.height;
		GUIWarning.pixelInset = inset;
		
		
		Vector3 position = GUIWarning.transform.position;
		position.x = guiTexture.transform.position.x - (guiTexture.pixelInset.width * 0.75f/Screen.width);
		position.y = guiTexture.transform.position.y + (guiTexture.pixelInset.height * 0.27f/Screen.height);	
		GUIWarning.transform.position = position;
		
	}
	
	
	public  void DeactivateGUIWarning () 
	{ 
		GUIWarning.enabled = false;
	}
	 
	// Update is called once per frame
	void Update () 
	{
		HitTest();
	}
}
