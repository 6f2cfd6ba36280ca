/*
 * Drives a legacy GUITexture menu with five screens (main menu, options, aircraft selection,
 * how-to pages and credits), plus a shared frame, coin counter and buttons. Start captures the
 * switch "on" textures, hides every element, and sizes and places each one from the current screen
 * size. It then shows the main menu if asked to. Each Render method hides all sections, then
 * enables the common elements and one section, turning on both the textures and the hit-test
 * components that take input. The options sliders and switches round-trip through PlayerPrefs by
 * converting between thumb positions and stored numbers, and the coin total is read from
 * PlayerPrefs on every GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class GUIController_Menu : MonoBehaviour 
{
	/// <summary>
	/// Receives "openMainMenu" from RenderMainMenu and "openSelectionMenu" from
	/// RenderAircraftSelection through SendMessage.
	/// </summary>
	public MenuMainController MainMenuCont;

    /// <summary>
    /// Woken by PlayGame once every menu element has been hidden.
    /// </summary>
    public GUIController_Entry_Game GameEntryController;
	
	/// <summary>
	/// When true, Start ends by showing the main menu; otherwise everything stays hidden until some
	/// Render method is called.
	/// </summary>
	public bool RenderGUI = false;
	/// <summary>
	/// When true, Start overwrites the stored coins, stars and aircraft 2–4 purchase keys before
	/// anything else in Start runs.
	/// </summary>
	public bool ResetPlayerPrefss = false;
	/// <summary>
	/// Read only when the common elements are switched on; it decides whether the full-screen blur
	/// frame is shown.
	/// </summary>
	public bool RenderBlur = false;
	
	/// <summary>
	/// FrameMenu's arranged size drives the coin frame, the Cancel/OK buttons and the main menu
	/// buttons, so its inset must hold the intended aspect ratio before Start.
	/// </summary>
	public GUITexture FrameMenu;
	public GUITexture FrameMenuBlur;
    public GUITexture FrameCoins;
    public GUIText FrameCoins_Text;
	public GUITexture ButtonOK;
	public GUITexture ButtonCancel;
	public GUITexture ButtonPlay;
	public GUITexture ButtonOptions;
	public GUITexture ButtonHowTo;
	public GUITexture ButtonMenuInfo;
	/// <summary>
	/// Each option row is a label texture, a track and a thumb. Slider thumbs carry
	/// GUI_SliderHitTest; the switch rows carry GUI_SwitchHitTest on their track, not their thumb.
	/// </summary>
	public GUITexture MusicLevel;
	public GUITexture MusicLevelSliderTrack;
	public GUITexture MusicLevelSliderThumb;
	public GUITexture SoundFX;
	public GUITexture SoundFXSliderTrack;
	public GUITexture SoundFXSliderThumb;
	public GUITexture Sensivity;
	public GUITexture SensivitySliderTrack;
	public GUITexture SensivitySliderThumb;
	public GUITexture ReverseControl;
	public GUITexture ReverseControlSwitchTrack;
	public GUITexture ReverseControlSwitchThumb;
	public GUITexture CameraSettings;
	public GUITexture CameraSettingsSwitchTrack;
	public GUITexture CameraSettingsSwitchThumb;	
	
	/// <summary>
	/// Only the "off" switch textures are assigned in the inspector. The "on" ones are captured in
	/// Start from each track's starting texture, so the tracks must begin by showing their "on"
	/// image.
	/// </summary>
	public Texture2D SwitchOffCamera = null;
	public Texture2D SwitchOffReverseControl = null;
	private Texture2D SwitchOnCamera = null;
	private Texture2D SwitchOnReverseControl = null;
	
	/// <summary>
	/// Each aircraft frame must carry a GUI_AircraftSmHitController whose GUIWarning can be hidden;
	/// the casts below throw NullReferenceException if it is missing.
	/// </summary>
	public GUITexture FrameAirCraft1;
	public GUITexture FrameAirCraft2;
	public GUITexture FrameAirCraft3;
	public GUITexture FrameAirCraft4;
	
	public GUITexture FrameHowTo;
	/// <summary>
	/// FrameHowTo shows one of these four pages at a time, chosen by currentHowToIndex.
	/// </summary>
	public Texture2D HowTo1;
	public Texture2D HowTo2;
	public Texture2D HowTo3;
	public Texture2D HowTo4;
	public GUITexture ButtonNext;
	public GUITexture ButtonBack;
	/// <summary>
	/// How-to page number, 1 to 4. RenderHowTo resets it to 1, and RenderHowToNext/RenderHowToBack
	/// move it one page at a time.
	/// </summary>
	private int currentHowToIndex = 1;
	
	public GUITexture CreditsFrameBackground;

	
	/// <summary>
	/// Records whether each section is shown. The Enable methods do nothing while their flag is
	/// set; the Disable methods always run and clear it.
	/// </summary>
	private bool areCommonGUIElementsEnabled = false;
	private bool areMainMenuGUIElementsEnabled = false;
	private bool areOptionsGUIElementsEnabled = false;
	private bool areAircraftSelectionGUIElementsEnabled = false;
	private bool areHowToGUIElementsEnabled = false;
	private bool areCreditsGUIElementsEnabled = false;
	/// <summary>
	/// Records which of the two MainMenuCont messages was sent last, so each is sent only when
	/// switching away from the other.
	/// </summary>
	private bool isMainMenuAnimationActive = false;
	
	/// <summary>
	/// Unity may call OnGUI several times per frame, so the stored coin total is re-read each time;
	/// with no stored key it shows 0.
	/// </summary>
	public virtual void OnGUI()
	{
		int BufferCoins = PlayerPrefs.GetInt("EarnedCoins", 0);
		FrameCoins_Text.text = BufferCoins.ToString();
	}
	
	public virtual void Start()
	{
		// Runs before anything else in Start, so any later read of these keys sees the reset
		// values.
		if(ResetPlayerPrefss)	ResetPlayerPrefs();
		
		// Captured before LoadPlayerPrefs or a switch toggle can replace the track texture. The
		// cast assumes the track's texture is a Texture2D.
		SwitchOnCamera = (Texture2D)CameraSettingsSwitchTrack.texture;
		SwitchOnReverseControl = (Texture2D)ReverseControlSwitchTrack.texture;
		
		// Every element starts hidden, with its hit-test component off; only a Render call shows a
		// section.
		DisableAllGUIElements();
		ArrangeAllGUIElements();
		
		if(RenderGUI)	RenderMainMenu();
	}
	
	/// <summary>
	/// Writes the starting coins and stars, and marks aircraft 2–4 as neither purchased nor
	/// available. Aircraft 1's keys are written separately, each time PrepareAircraftSelectionMenu
	/// runs.
	/// </summary>
	public virtual void ResetPlayerPrefs() 
	{
		PlayerPrefs.SetInt("EarnedCoins", 50000);
        PlayerPrefs.SetInt("CurrentStars", 5);
        PlayerPrefs.SetInt("isAircraft2Purchased", 0);
        PlayerPrefs.SetInt("isAircraft2AvailableToPurchase", 0);
        PlayerPrefs.SetInt("isAircraft3Purchased", 0);
        PlayerPrefs.SetInt("isAircraft3AvailableToPurchase", 0);
        PlayerPrefs.SetInt("isAircraft4Purchased", 0);
        PlayerPrefs.SetInt("isAircraft4AvailableToPurchase", 0);
	}
	
	/// <summary>
	/// ButtonCancel belongs to the options, aircraft, how-to and credits sections, so calling every
	/// Disable here hides it whichever section showed it.
	/// </summary>
	public virtual void DisableAllGUIElements()
	{
		DisableCommonGUIElements();
		DisableMainMenuGUIElements();
		DisableOptionsGUIElements();
		DisableAircraftSelectionGUIElements();
		DisableHowToGUIElements();
		DisableCreditsGUIElements();
	}
	
	
	/// <summary>
	/// Common elements must be arranged first: the main menu reads FrameMenu and FrameCoins sizes,
	/// and the how-to buttons read ButtonCancel's height.
	/// </summary>
	public virtual void ArrangeAllGUIElements()
	{
		ArrangeCommonGUIElements();
		ArrangeMainMenuGUIElements();
		ArrangeOptionsGUIElements();
		ArrangeAircraftSelectionGUIElements();
		ArrangeHowToGUIElements();
		ArrangeCreditsGUIElements();
	}
	

	/// <summary>
	/// transform.position is in viewport fractions (0–1), while pixelInset is in pixels. Pixel
	/// sizes are therefore divided by Screen.width or Screen.height before being added to
	/// positions. Each aspect ratio is read from the inspector-set inset before that inset is
	/// resized.
	/// </summary>
	public virtual void ArrangeCommonGUIElements()
	{
		float ratio = 0;
		var scWidth = Screen.width;
		// Stretches the blur frame over the whole screen in pixels.
		SetInsetWidth(FrameMenuBlur, scWidth);
		
		var scHeight = Screen.height;
		SetInsetHeight(FrameMenuBlur, scHeight);
		
		// Example: an 800x400 inset gives ratio 2. On a 1080-high screen the height becomes 513
		// and the width 1026, and an inset y of -513 makes the frame hang down from its anchor.
		ratio = FrameMenu.pixelInset.width/FrameMenu.pixelInset.height;		
		SetInsetHeight(FrameMenu, Screen.height * 0.475f);
		SetInsetWidth(FrameMenu, ratio * FrameMenu.pixelInset.height); 
		SetInsetY(FrameMenu, 0 - FrameMenu.pixelInset.height);
		
		// Height over width here, because the width is set first and the height is derived from
		// it.
		ratio = FrameCoins.pixelInset.height/FrameCoins.pixelInset.width;
		// Coin frame width is 0.475 × 0.9 of the menu width; for a 1026-wide menu that is about
		// 438.6 px.
		SetInsetWidth(FrameCoins, (FrameMenu.pixelInset.width * 0.475f) * 0.9f);
		SetInsetHeight(FrameCoins, ratio * FrameCoins.pixelInset.width);		 
        // Anchors the coin frame at the bottom-left corner of the screen.
        SetPositionY(FrameCoins, 0);
		SetPositionX(FrameCoins, 0);
		
		// Raises the text by half the coin frame's height (converted to a viewport fraction); the
		// x offset below uses width/2.25, a little past the middle.
		var YPosition = FrameCoins.transform.position.y + FrameCoins.pixelInset.height/Screen.height/2;
		SetPositionY(FrameCoins_Text, YPosition);
		
		var XPosition = FrameCoins.transform.position.x + FrameCoins.pixelInset.width/Screen.width/2.25f;
		SetPositionX(FrameCoins_Text, XPosition);
		FrameCoins_Text.material.color = Color.black;
		
		//Buttons - Cancel and Ok
		ratio = ButtonCancel.pixelInset.width/ButtonCancel.pixelInset.height;
		// Cancel is 0.8 of the coin frame's height, while OK below uses the full height.
		SetInsetHeight(ButtonCancel, FrameCoins.pixelInset.height * 0.8f);
		SetInsetWidth(ButtonCancel, ratio * ButtonCancel.pixelInset.height);
		
		// Example: screen 1080, menu 513, Cancel 60 px gives (1080 - (487.35 + 60)) / 1080 ≈
		// 0.493.
		var YPosition2 = (Screen.height - (FrameMenu.pixelInset.height * 0.95f + ButtonCancel.pixelInset.height)) / Screen.height;
		SetPositionY(ButtonCancel, YPosition2);
		                
		//Button cancel needs to be on the left
		var XPosition2 = ((ButtonCancel.pixelInset.width * 0.15f)) / Screen.width;
		SetPositionX(ButtonCancel, XPosition2);
		
		ratio = ButtonOK.pixelInset.width/ButtonOK.pixelInset.height;
		SetInsetHeight(ButtonOK, FrameCoins.pixelInset.height);
		SetInsetWidth(ButtonOK, ratio * ButtonOK.pixelInset.height);
		
		// OK sits directly above Cancel plus a 0.025 viewport gap. It reads Cancel's position, so
		// it must come after Cancel is placed.
		var YPosition3 = ButtonCancel.transform.position.y + ButtonCancel.pixelInset.height/Screen.height + 0.025f;
		SetPositionY(ButtonOK, YPosition3);
		
		//Button OK is aligned with button cancel
		var XPosition3 = ButtonCancel.transform.position.x;
		SetPositionX(ButtonOK, XPosition3);
		
	}
	
	/// <summary>
	/// Options and HowTo copy Play's size, and all three get inset y = -height, so each button
	/// extends downward from its anchor.
	/// </summary>
	public virtual void ArrangeMainMenuGUIElements()
	{
		float ratio = 0;
		
		ratio = ButtonPlay.pixelInset.height/ButtonPlay.pixelInset.width;
		SetInsetWidth(ButtonPlay, FrameMenu.pixelInset.width * 0.475f);
		SetInsetHeight(ButtonPlay, ratio * ButtonPlay.pixelInset.width);
		SetInsetY(ButtonPlay, 0 - ButtonPlay.pixelInset.height);
		
		//Play button is placed under the menu title
		var YPosition = (Screen.height - FrameMenu.pixelInset.height * 0.48f) / Screen.height;
		SetPositionY(ButtonPlay, YPosition);
		
		//Play button is left aligned
		var XPosition = FrameMenu.pixelInset.width * 0.12f /Screen.width;
		SetPositionX(ButtonPlay, XPosition);
		
		SetInsetWidth(ButtonOptions, ButtonPlay.pixelInset.width);
		SetInsetHeight(ButtonOptions, ButtonPlay.pixelInset.height);
		SetInsetY(ButtonOptions, 0 - ButtonPlay.pixelInset.height);
		
		
		// Each later button sits 1.33 Play heights lower (Options one step, HowTo two). The x
		// offsets shrink from 0.12 to 0.065 to 0.01 of the menu width, so the buttons step
		// leftward going down.
		YPosition = (Screen.height - (FrameMenu.pixelInset.height * 0.48f + ButtonPlay.pixelInset.height * 1.33f)) / Screen.height;
		
		SetPositionY(ButtonOptions, YPosition);
		
		
		XPosition = FrameMenu.pixelInset.width * 0.065f /Screen.width;
		SetPositionX(ButtonOptions, XPosition);
		
		SetInsetWidth(ButtonHowTo, ButtonPlay.pixelInset.width);
		SetInsetHeight(ButtonHowTo, ButtonPlay.pixelInset.height);
		SetInsetY(ButtonHowTo, 0 - ButtonPlay.pixelInset.height);
		
		YPosition = (Screen.height - (FrameMenu.pixelInset.height * 0.48f + ButtonPlay.pixelInset.height * 1.33f * 2)) / Screen.height;
		                
		SetPositionY(ButtonHowTo, YPosition);
		
		
		XPosition = FrameMenu.pixelInset.width * 0.01f /Screen.width;
		SetPositionX(ButtonHowTo, XPosition);
		
		
		// Info button, sized like the coin frame. Inset x = -width with position x = 1 puts its
		// right edge on the screen's right edge, at the bottom.
		ratio = ButtonMenuInfo.pixelInset.width/ButtonMenuInfo.pixelInset.height;
		SetInsetHeight(ButtonMenuInfo, FrameCoins.pixelInset.height);
		SetInsetWidth(ButtonMenuInfo, ratio * ButtonMenuInfo.pixelInset.height);
		
		SetInsetX(ButtonMenuInfo, 0 - ButtonMenuInfo.pixelInset.width);
		
		SetPositionY(ButtonMenuInfo, 0);
		
		//It needs to be on the screen all the time
		SetPositionX(ButtonMenuInfo, 1);
	}
	
	/// <summary>
	/// The Sensitivity row is the template: the SoundFX and Music rows copy its sizes and are
	/// placed relative to it, so it must be arranged first.
	/// </summary>
	public virtual void ArrangeOptionsGUIElements()
	{
		float ratio = 0;
		
		// SENSITIVITY
		
		float sliderWidthToHeightRatio = 0, sliderHeightToSliderTrackHeightRatio = 0, imageWidthToHeightRatio = 0;
		
		//Common
		sliderWidthToHeightRatio = SensivitySliderTrack.pixelInset.height / Sensivity.pixelInset.height;
		sliderHeightToSliderTrackHeightRatio = SensivitySliderThumb.pixelInset.height / SensivitySliderTrack.pixelInset.height;
		imageWidthToHeightRatio = Sensivity.pixelInset.width / Sensivity.pixelInset.height;
		
		//Background
		SetInsetHeight(Sensivity, Screen.height * 0.11f);
		SetInsetWidth(Sensivity, imageWidthToHeightRatio * Sensivity.pixelInset.height);
		
		SetPositionY(Sensivity, 0.05f);
		SetPositionX(Sensivity, 0.4f);
		
		//Sensivity slider track
		imageWidthToHeightRatio = SensivitySliderTrack.pixelInset.width / SensivitySliderTrack.pixelInset.height;
		SetInsetHeight(SensivitySliderTrack, sliderWidthToHeightRatio * Sensivity.pixelInset.height);
		SetInsetWidth(SensivitySliderTrack, imageWidthToHeightRatio * SensivitySliderTrack.pixelInset.height);
		
		SetPositionY(SensivitySliderTrack, Sensivity.transform.position.y); 
		// The track starts 0.34 label heights right of the label's anchor. The pixel height is
		// divided by Screen.height and then added to an x fraction.
		SetPositionX(SensivitySliderTrack, Sensivity.transform.position.x + 0.34f * Sensivity.pixelInset.height / Screen.height);		
		
		//Sensivity slider thumb
		imageWidthToHeightRatio = SensivitySliderThumb.pixelInset.width / SensivitySliderThumb.pixelInset.height;
		
		SetInsetHeight(SensivitySliderThumb, sliderHeightToSliderTrackHeightRatio * SensivitySliderTrack.pixelInset.height);
		SetInsetWidth(SensivitySliderThumb, imageWidthToHeightRatio * SensivitySliderThumb.pixelInset.height);
		
		// Centers the thumb's inset on its anchor, so the thumb's position is its center point.
		SetInsetX(SensivitySliderThumb, 0 - SensivitySliderThumb.pixelInset.width/2);
		SetInsetY(SensivitySliderThumb, 0 - SensivitySliderThumb.pixelInset.height/2);
				
		// Starts the thumb at mid-track, the spot LoadPlayerPrefs maps to 0.5; LoadPlayerPrefs
		// moves it when the Options screen opens.
		SetPositionY(SensivitySliderThumb, SensivitySliderTrack.transform.position.y + SensivitySliderTrack.pixelInset.height * 0.5f / Screen.height);
		SetPositionX(SensivitySliderThumb, SensivitySliderTrack.transform.position.x + SensivitySliderTrack.pixelInset.width * 0.5f / Screen.width);
		
		//SOUND FX
		
		//Common
		SetInsetHeight(SoundFX, Sensivity.pixelInset.height);
		SetInsetWidth(SoundFX, Sensivity.pixelInset.width);
		
		SetPositionY(SoundFX, Sensivity.transform.position.y + Sensivity.pixelInset.height / Screen.height + 0.05f);
		SetPositionX(SoundFX, Sensivity.transform.position.x - 0.05f);
		
		//SoundFXSliderTrack
		SetInsetHeight(SoundFXSliderTrack, SensivitySliderTrack.pixelInset.height);
		SetInsetWidth(SoundFXSliderTrack, SensivitySliderTrack.pixelInset.width);
		
		SetPositionY(SoundFXSliderTrack, SoundFX.transform.position.y);
		SetPositionX(SoundFXSliderTrack, SoundFX.transform.position.x + 0.34f * SoundFX.pixelInset.height / Screen.height);
		
		//SoundFXSliderThumb
		SetInsetHeight(SoundFXSliderThumb, SensivitySliderThumb.pixelInset.height);
		SetInsetWidth(SoundFXSliderThumb, SensivitySliderThumb.pixelInset.width);
		
		SetInsetX(SoundFXSliderThumb, 0 - SoundFXSliderThumb.pixelInset.width/2);
		SetInsetY(SoundFXSliderThumb, 0 - SoundFXSliderThumb.pixelInset.height/2);
		
		SetPositionY(SoundFXSliderThumb, SoundFXSliderTrack.transform.position.y + SoundFXSliderTrack.pixelInset.height * 0.5f / Screen.height);
		SetPositionX(SoundFXSliderThumb, SoundFXSliderTrack.transform.position.x + SoundFXSliderTrack.pixelInset.width * 0.5f / Screen.width);
		
		//MUSIC LEVEL
		
		//Common
		ratio = Sensivity.pixelInset.height;
		SetInsetHeight(MusicLevel, ratio);
		SetInsetWidth(MusicLevel, Sensivity.pixelInset.width);
		
		// Music sits one row above SoundFX with the same step, so the three rows climb up and to
		// the left.
		SetPositionY(MusicLevel, SoundFX.transform.position.y + SoundFX.pixelInset.height / Screen.height + 0.05f);
		SetPositionX(MusicLevel, SoundFX.transform.position.x - 0.05f);
		
		//MusicLevelSliderTrack
		SetInsetHeight(MusicLevelSliderTrack, SensivitySliderTrack.pixelInset.height);
		SetInsetWidth(MusicLevelSliderTrack, SensivitySliderTrack.pixelInset.width);
		
		SetPositionY(MusicLevelSliderTrack, MusicLevel.transform.position.y); 
		SetPositionX(MusicLevelSliderTrack, MusicLevel.transform.position.x + 0.34f * MusicLevel.pixelInset.height / Screen.height);    	
		
		//MusicLevelSliderThumb
		SetInsetHeight(MusicLevelSliderThumb, SensivitySliderThumb.pixelInset.height);
		SetInsetWidth(MusicLevelSliderThumb, SensivitySliderThumb.pixelInset.width);
		
		SetInsetX(MusicLevelSliderThumb, 0 - MusicLevelSliderThumb.pixelInset.width/2);
		SetInsetY(MusicLevelSliderThumb, 0 - MusicLevelSliderThumb.pixelInset.height/2);
				
		SetPositionY(MusicLevelSliderThumb, MusicLevelSliderTrack.transform.position.y + MusicLevelSliderTrack.pixelInset.height * 0.5f / Screen.height);
		SetPositionX(MusicLevelSliderThumb, MusicLevelSliderTrack.transform.position.x + MusicLevelSliderTrack.pixelInset.width * 0.5f / Screen.width);
		
		//CAMERA SETTINGS
		
		imageWidthToHeightRatio = CameraSettings.pixelInset.width / CameraSettings.pixelInset.height;
		
		SetInsetHeight(CameraSettings, Sensivity.pixelInset.height);
		SetInsetWidth(CameraSettings, imageWidthToHeightRatio * CameraSettings.pixelInset.height);
		
        // The camera label sits its own height above the Music row, with its right edge at 0.99.
        SetPositionY(CameraSettings, MusicLevel.transform.position.y + CameraSettings.pixelInset.height / Screen.height);
		SetPositionX(CameraSettings, 0.99f  - CameraSettings.pixelInset.width / Screen.width);
		
		//CAMERA SETTINGS SWITCH TRACK
		
		imageWidthToHeightRatio = CameraSettingsSwitchTrack.pixelInset.width / CameraSettingsSwitchTrack.pixelInset.height;
		
		// The switch track is half the label's height, 0.01 lower, and shifted left of the label's
		// anchor by 0.75 of the track's width.
		SetInsetHeight(CameraSettingsSwitchTrack, CameraSettings.pixelInset.height / 2);
		SetInsetWidth(CameraSettingsSwitchTrack, imageWidthToHeightRatio * CameraSettingsSwitchTrack.pixelInset.height);
        
        
		SetPositionY(CameraSettingsSwitchTrack, CameraSettings.transform.position.y - 0.01f);
        
		SetPositionX(CameraSettingsSwitchTrack, CameraSettings.transform.position.x - CameraSettingsSwitchTrack.pixelInset.width / Screen.width * 0.75f);
        
		//CAMERA SETTINGS SWITCH THUMB
		
		imageWidthToHeightRatio = CameraSettingsSwitchThumb.pixelInset.width / CameraSettingsSwitchThumb.pixelInset.height;
		
		SetInsetHeight(CameraSettingsSwitchThumb, CameraSettingsSwitchTrack.pixelInset.height);
		SetInsetWidth(CameraSettingsSwitchThumb, imageWidthToHeightRatio * CameraSettingsSwitchThumb.pixelInset.height);
		
		// The camera thumb starts at the track's x, the "off" position used by LoadPlayerPrefs and
		// SwitchCameraOptions.
		SetPositionY(CameraSettingsSwitchThumb, CameraSettingsSwitchTrack.transform.position.y);
		SetPositionX(CameraSettingsSwitchThumb, CameraSettingsSwitchTrack.transform.position.x);		
		
		//REVERSE CONTROLS			
		
		imageWidthToHeightRatio = ReverseControl.pixelInset.width / ReverseControl.pixelInset.height;
		
		SetInsetHeight(ReverseControl, Sensivity.pixelInset.height);
		// Uses CameraSettings' height, which equals Sensivity's height after the CameraSettings
		// sizing above.
		SetInsetWidth(ReverseControl, imageWidthToHeightRatio * CameraSettings.pixelInset.height);
		
        // Places the row above Music by the camera and reverse heights plus 0.05, right-aligned at
        // 0.99.
        SetPositionY(ReverseControl, MusicLevel.transform.position.y + (CameraSettings.pixelInset.height + ReverseControl.pixelInset.height) / Screen.height + 0.05f);
        SetPositionX(ReverseControl, 0.99f - ReverseControl.pixelInset.width / Screen.width);
		
		//REVERSE CONTROL SWITCH TRACK
		
		imageWidthToHeightRatio = ReverseControlSwitchTrack.pixelInset.width / ReverseControlSwitchTrack.pixelInset.height;
		
		SetInsetHeight(ReverseControlSwitchTrack, ReverseControl.pixelInset.height / 2);
		SetInsetWidth(ReverseControlSwitchTrack, imageWidthToHeightRatio * ReverseControlSwitchTrack.pixelInset.height);
        
        
		SetPositionY(ReverseControlSwitchTrack, ReverseControl.transform.position.y - 0.01f);
		SetPositionX(ReverseControlSwitchTrack, ReverseControl.transform.position.x - ReverseControlSwitchTrack.pixelInset.width/Screen.width *0.75f);
        
		//REVERSE CONTROL SWITCH THUMB
		
		imageWidthToHeightRatio = ReverseControlSwitchThumb.pixelInset.width / ReverseControlSwitchThumb.pixelInset.height;
		
		SetInsetHeight(ReverseControlSwitchThumb, ReverseControlSwitchTrack.pixelInset.height);
		SetInsetWidth(ReverseControlSwitchThumb, imageWidthToHeightRatio * ReverseControlSwitchThumb.pixelInset.height);
		
		SetPositionY(ReverseControlSwitchThumb, ReverseControlSwitchTrack.transform.position.y);
		// The reverse thumb starts in the "on" position: track x plus 0.95 thumb widths, the same
		// offset used by LoadPlayerPrefs and SwitchReverseControlOptions.
		SetPositionX(ReverseControlSwitchThumb, ReverseControlSwitchTrack.transform.position.x + ReverseControlSwitchThumb.pixelInset.width/Screen.width * 0.95f);		
	}
	
	
	/// <summary>
	/// Lays the four frames out as a 2x2 grid in the lower right. Inset x = -width makes each
	/// frame's anchor its right edge.
	/// </summary>
	public virtual void ArrangeAircraftSelectionGUIElements()
	{
		float ratio = 0;
				
		//FrameAirCraft4->>Main Aircraft had to be arranged first
		ratio = FrameAirCraft4.pixelInset.width/FrameAirCraft4.pixelInset.height;
		SetInsetHeight(FrameAirCraft4, Screen.height * 0.35f);
		SetInsetWidth(FrameAirCraft4, ratio * FrameAirCraft4.pixelInset.height);
		SetInsetX(FrameAirCraft4, 0 - FrameAirCraft4.pixelInset.width);
		
		SetPositionY(FrameAirCraft4, 0.04f);
		SetPositionX(FrameAirCraft4, 0.96f);
		
		//FrameAirCraft3
		SetInsetHeight(FrameAirCraft3, FrameAirCraft4.pixelInset.height); 
		SetInsetWidth(FrameAirCraft3, FrameAirCraft4.pixelInset.width);
		SetInsetX(FrameAirCraft3, FrameAirCraft4.pixelInset.x);
		
		SetPositionY(FrameAirCraft3, FrameAirCraft4.transform.position.y);
		// The left column is shifted 0.85 frame widths, so horizontally adjacent frames overlap by
		// 15% of a frame's width.
		SetPositionX(FrameAirCraft3, 0.96f - FrameAirCraft4.pixelInset.width * 0.85f / Screen.width);	
		
		//FrameAirCraft2
		SetInsetHeight(FrameAirCraft2, FrameAirCraft4.pixelInset.height); 
		SetInsetWidth(FrameAirCraft2, FrameAirCraft4.pixelInset.width);
		SetInsetX(FrameAirCraft2, FrameAirCraft4.pixelInset.x);
		
		// The top row sits one frame height plus 0.04 above Frame 4's 0.04.
		SetPositionY(FrameAirCraft2, 0.08f + FrameAirCraft4.pixelInset.height / Screen.height);
		SetPositionX(FrameAirCraft2, 0.96f);
		
		//FrameAirCraft1
		SetInsetHeight(FrameAirCraft1, FrameAirCraft4.pixelInset.height); 
		SetInsetWidth(FrameAirCraft1, FrameAirCraft4.pixelInset.width);
		SetInsetX(FrameAirCraft1, FrameAirCraft4.pixelInset.x);
		
		SetPositionY(FrameAirCraft1, FrameAirCraft2.transform.position.y);
		SetPositionX(FrameAirCraft1, 0.96f - FrameAirCraft4.pixelInset.width * 0.85f / Screen.width);
		
		
	}
	
	
	/// <summary>
	/// The frame is 70% of the screen height and right-anchored at 0.98. The Back/Next buttons are
	/// sized from ButtonCancel, which the common layout must already have set.
	/// </summary>
	public virtual void ArrangeHowToGUIElements()
	{
		float ratio = 0;
		
		//FrameHowTo
		ratio = FrameHowTo.pixelInset.width/FrameHowTo.pixelInset.height;
		SetInsetHeight(FrameHowTo, Screen.height * 0.7f);
		SetInsetWidth(FrameHowTo, ratio * FrameHowTo.pixelInset.height);
		SetInsetX(FrameHowTo, 0 - FrameHowTo.pixelInset.width);
		
		SetPositionY(FrameHowTo, 0.05f);
		SetPositionX(FrameHowTo, 0.98f);
		
		//ButtonBack
		ratio = ButtonBack.pixelInset.width/ButtonBack.pixelInset.height;
		SetInsetHeight(ButtonBack, ButtonCancel.pixelInset.height * 0.8f);
		SetInsetWidth(ButtonBack, ratio * ButtonBack.pixelInset.height);
		SetInsetX(ButtonBack, 0 - ButtonBack.pixelInset.width);
		
		SetPositionY(ButtonBack, FrameHowTo.transform.position.y + 0.01f);
		// Back sits 0.71 frame widths left of Next; both are 0.01 in from the frame's bottom-right
		// anchor.
		SetPositionX(ButtonBack, FrameHowTo.transform.position.x - 0.01f - FrameHowTo.pixelInset.width/Screen.width * 0.71f);
		
		//ButtonNext
		ratio = ButtonNext.pixelInset.width/ButtonNext.pixelInset.height;
		SetInsetHeight(ButtonNext, ButtonCancel.pixelInset.height * 0.8f);
		SetInsetWidth(ButtonNext, ratio * ButtonNext.pixelInset.height);
		SetInsetX(ButtonNext, 0 - ButtonNext.pixelInset.width);
		
		SetPositionY(ButtonNext, FrameHowTo.transform.position.y + 0.01f);
		SetPositionX(ButtonNext, FrameHowTo.transform.position.x - 0.01f);
		
		
	}
	
	
	public virtual void ArrangeCreditsGUIElements()
	{
		float ratio = 0;	
		
		// Credits use the same size and placement as the how-to frame.
		ratio = CreditsFrameBackground.pixelInset.width/CreditsFrameBackground.pixelInset.height;
		SetInsetHeight(CreditsFrameBackground, Screen.height * 0.7f);
		SetInsetWidth(CreditsFrameBackground, ratio * CreditsFrameBackground.pixelInset.height);
		SetInsetX(CreditsFrameBackground, 0 - CreditsFrameBackground.pixelInset.width);
		
		SetPositionY(CreditsFrameBackground, 0.05f);
		SetPositionX(CreditsFrameBackground, 0.98f);
		
		
	}
	
	/// <summary>
	/// Hides the blur frame whatever RenderBlur says.
	/// </summary>
	public virtual void DisableCommonGUIElements()
	{
		areCommonGUIElementsEnabled = false;
		FrameMenu.enabled = false;
		FrameMenuBlur.enabled = false;
        FrameCoins.enabled = false;
        FrameCoins_Text.enabled = false;
	}
	
	public virtual void EnableCommonGUIElements()
	{
		if(!areCommonGUIElementsEnabled)
		{
			// The blur choice is fixed when the common elements turn on. Changing RenderBlur
			// afterwards does nothing until they are disabled and enabled again.
			if(RenderBlur)	FrameMenuBlur.enabled = true;
			else	FrameMenuBlur.enabled = false;
			
			FrameMenu.enabled = true;
            FrameCoins.enabled = true;
            FrameCoins_Text.enabled = true;

			areCommonGUIElementsEnabled = true;		
		}
	}
	
	/// <summary>
	/// Hiding the texture stops drawing, and disabling GUI_ButtonHitTest stops input. A missing
	/// component makes the cast null and the .enabled access throw.
	/// </summary>
	public virtual void DisableMainMenuGUIElements()
	{
		GUI_ButtonHitTest bufferButtonHitTestScript = null;
		
		areMainMenuGUIElementsEnabled = false;
		
		ButtonPlay.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonPlay.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
		ButtonOptions.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonOptions.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
		ButtonHowTo.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonHowTo.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
		ButtonMenuInfo.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonMenuInfo.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
	}
	
	/// <summary>
	/// Turns on each main menu texture and its hit-test component; skipped while the section is
	/// already shown.
	/// </summary>
	public virtual void EnableleMainMenuGUIElements()
	{
		if(!areMainMenuGUIElementsEnabled)
		{
			GUI_ButtonHitTest bufferButtonHitTestScript = null;
			
			ButtonPlay.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonPlay.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;
			
			ButtonOptions.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonOptions.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;
			
			ButtonHowTo.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonHowTo.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;
			
			ButtonMenuInfo.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonMenuInfo.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;

			areMainMenuGUIElementsEnabled = true;
		}
	}
	
	/// <summary>
	/// Slider hit tests live on the thumbs, and switch hit tests on the tracks; OK and Cancel
	/// belong to this section too.
	/// </summary>
	public virtual void DisableOptionsGUIElements()
	{
		GUI_ButtonHitTest bufferButtonHitTestScript = null;
		GUI_SliderHitTest bufferSliderHitTestScript = null;
		GUI_SwitchHitTest bufferSwitchHitTestScript = null;
		
		areOptionsGUIElementsEnabled = false;
		
		MusicLevel.enabled = false;
		MusicLevelSliderTrack.enabled = false;
		MusicLevelSliderThumb.enabled = false;
		bufferSliderHitTestScript = (GUI_SliderHitTest)MusicLevelSliderThumb.GetComponent(typeof(GUI_SliderHitTest));
		bufferSliderHitTestScript.enabled = false;
		
		SoundFX.enabled = false;
		SoundFXSliderTrack.enabled = false;
		SoundFXSliderThumb.enabled = false;
		bufferSliderHitTestScript = (GUI_SliderHitTest)SoundFXSliderThumb.GetComponent(typeof(GUI_SliderHitTest));
		bufferSliderHitTestScript.enabled = false;
		
		Sensivity.enabled = false;
		SensivitySliderTrack.enabled = false;
		SensivitySliderThumb.enabled = false;
		bufferSliderHitTestScript = (GUI_SliderHitTest)SensivitySliderThumb.GetComponent(typeof(GUI_SliderHitTest));
		bufferSliderHitTestScript.enabled = false;
		
		ReverseControl.enabled = false;
		ReverseControlSwitchTrack.enabled = false;
		ReverseControlSwitchThumb.enabled = false;
		bufferSwitchHitTestScript = (GUI_SwitchHitTest)ReverseControlSwitchTrack.GetComponent(typeof(GUI_SwitchHitTest));
		bufferSwitchHitTestScript.enabled = false;
		
		CameraSettings.enabled = false;
		CameraSettingsSwitchTrack.enabled = false;
		CameraSettingsSwitchThumb.enabled = false;
		bufferSwitchHitTestScript = (GUI_SwitchHitTest)CameraSettingsSwitchTrack.GetComponent(typeof(GUI_SwitchHitTest));
		bufferSwitchHitTestScript.enabled = false;
		
		ButtonCancel.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
		ButtonOK.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonOK.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
	}
	
	public virtual void EnableOptionsGUIElements()
	{
		if(!areOptionsGUIElementsEnabled)
		{
			GUI_ButtonHitTest bufferButtonHitTestScript = null;
			GUI_SliderHitTest bufferSliderHitTestScript = null;
			GUI_SwitchHitTest bufferSwitchHitTestScript = null;
			
			MusicLevel.enabled = true;
			MusicLevelSliderTrack.enabled = true;
			MusicLevelSliderThumb.enabled = true;
			bufferSliderHitTestScript = (GUI_SliderHitTest)MusicLevelSliderThumb.GetComponent(typeof(GUI_SliderHitTest));
			bufferSliderHitTestScript.enabled = true;
			
			SoundFX.enabled = true;
			SoundFXSliderTrack.enabled = true;
			SoundFXSliderThumb.enabled = true;
			bufferSliderHitTestScript = (GUI_SliderHitTest)SoundFXSliderThumb.GetComponent(typeof(GUI_SliderHitTest));
			bufferSliderHitTestScript.enabled = true;
			
			Sensivity.enabled = true;
			SensivitySliderTrack.enabled = true;
			SensivitySliderThumb.enabled = true;
			bufferSliderHitTestScript = (GUI_SliderHitTest)SensivitySliderThumb.GetComponent(typeof(GUI_SliderHitTest));
			bufferSliderHitTestScript.enabled = true;
			
			ReverseControl.enabled = true;
			ReverseControlSwitchTrack.enabled = true;
			ReverseControlSwitchThumb.enabled = true;
			bufferSwitchHitTestScript = (GUI_SwitchHitTest)ReverseControlSwitchTrack.GetComponent(typeof(GUI_SwitchHitTest));
			bufferSwitchHitTestScript.enabled = true;
			
			CameraSettings.enabled = true;
			CameraSettingsSwitchTrack.enabled = true;
			CameraSettingsSwitchThumb.enabled = true;
			bufferSwitchHitTestScript = (GUI_SwitchHitTest)CameraSettingsSwitchTrack.GetComponent(typeof(GUI_SwitchHitTest));
			bufferSwitchHitTestScript.enabled = true;
			
			ButtonCancel.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;
			
			ButtonOK.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonOK.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;


            areOptionsGUIElementsEnabled = true;
		}
	}
	
	/// <summary>
	/// Also hides each frame's GUIWarning; Cancel here is the same button the other sections use.
	/// </summary>
	public virtual void DisableAircraftSelectionGUIElements()
	{
		GUI_AircraftSmHitController bufferTextureHitTestScript = null;
		GUI_ButtonHitTest bufferButtonHitTestScript = null;
		
		areAircraftSelectionGUIElementsEnabled = false;
		
		FrameAirCraft1.enabled = false;
		bufferTextureHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft1.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferTextureHitTestScript.enabled = false;
		bufferTextureHitTestScript.GUIWarning.enabled = false;
		
		FrameAirCraft2.enabled = false;
		bufferTextureHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft2.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferTextureHitTestScript.enabled = false;
		bufferTextureHitTestScript.GUIWarning.enabled = false;
		
		FrameAirCraft3.enabled = false;
		bufferTextureHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft3.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferTextureHitTestScript.enabled = false;
		bufferTextureHitTestScript.GUIWarning.enabled = false;
		
		FrameAirCraft4.enabled = false;
		bufferTextureHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft4.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferTextureHitTestScript.enabled = false;
		
		bufferTextureHitTestScript.GUIWarning.enabled = false;
		ButtonCancel.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
	}
	
	/// <summary>
	/// Turns the frames and their hit-test components back on; the GUIWarning textures are left as
	/// they are.
	/// </summary>
	public virtual void EnableAircraftSelectionGUIElements()
	{
		if(!areAircraftSelectionGUIElementsEnabled)
		{
			GUI_AircraftSmHitController bufferTextureHitTestScript = null;
			GUI_ButtonHitTest bufferButtonHitTestScript = null;
			
			FrameAirCraft1.enabled = true;
			bufferTextureHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft1.GetComponent(typeof(GUI_AircraftSmHitController));
			bufferTextureHitTestScript.enabled = true;
			
			FrameAirCraft2.enabled = true;
			bufferTextureHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft2.GetComponent(typeof(GUI_AircraftSmHitController));
			bufferTextureHitTestScript.enabled = true;
			
			FrameAirCraft3.enabled = true;
			bufferTextureHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft3.GetComponent(typeof(GUI_AircraftSmHitController));
			bufferTextureHitTestScript.enabled = true;
			
			FrameAirCraft4.enabled = true;
			bufferTextureHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft4.GetComponent(typeof(GUI_AircraftSmHitController));
			bufferTextureHitTestScript.enabled = true;
			
			ButtonCancel.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;			
			
			areAircraftSelectionGUIElementsEnabled = true;
		}
	}
	
	/// <summary>
	/// Hides the how-to page, the Back/Next buttons and the shared Cancel, together with their
	/// hit-test components.
	/// </summary>
	public virtual void DisableHowToGUIElements()
	{
		GUI_ButtonHitTest bufferButtonHitTestScript = null;
		
		areHowToGUIElementsEnabled = false;
		FrameHowTo.enabled = false;
		ButtonNext.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonNext.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
		ButtonBack.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonBack.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
		ButtonCancel.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
	}
	
	/// <summary>
	/// Back and Next both start visible; RenderHowTo then adjusts them for page 1.
	/// </summary>
	public virtual void EnableHowToGUIElements()
	{
		if(!areHowToGUIElementsEnabled)
		{
			GUI_ButtonHitTest bufferButtonHitTestScript = null;
			
			FrameHowTo.enabled = true;
			ButtonNext.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonNext.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;
			
			ButtonBack.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonBack.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;
			
			ButtonCancel.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;
			
			areHowToGUIElementsEnabled = true;
		}
	}
	
	/// <summary>
	/// Hides the credits background and the shared Cancel button.
	/// </summary>
	public virtual void DisableCreditsGUIElements()
	{
		GUI_ButtonHitTest bufferButtonHitTestScript = null;
		
		areCreditsGUIElementsEnabled = false;
		CreditsFrameBackground.enabled = false;
		ButtonCancel.enabled = false;
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
	}
	
	public virtual void EnableCreditsGUIElements()
	{
		if(!areCreditsGUIElementsEnabled)
		{
			GUI_ButtonHitTest bufferButtonHitTestScript = null;
			
			CreditsFrameBackground.enabled = true;
			ButtonCancel.enabled = true;
			bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
			bufferButtonHitTestScript.enabled = true;
			
			areCreditsGUIElementsEnabled = true;
		}
	}

	
	/// <summary>
	/// "openMainMenu" is sent only on the first call after Start or after aircraft selection;
	/// returning from options, how-to or credits sends nothing.
	/// </summary>
	public virtual void RenderMainMenu()
	{
		
		if(!isMainMenuAnimationActive)
		{ 
			// SendMessage calls the named method on each MonoBehaviour of MainMenuCont's
			// GameObject, and logs an error if none has it.
			MainMenuCont.SendMessage("openMainMenu");
			isMainMenuAnimationActive = true;
		}
		
		// Disable must come before Enable: because Cancel is shared, disabling another section
		// afterwards would hide it again.
		DisableAllGUIElements();
		EnableCommonGUIElements();
		EnableleMainMenuGUIElements();
		
	}
	
	/// <summary>
	/// Loads the stored values after enabling, so the thumbs and switches move to their saved
	/// positions.
	/// </summary>
	public virtual void RenderOptions()
	{
		DisableAllGUIElements();
		EnableCommonGUIElements();
		EnableOptionsGUIElements();
		LoadPlayerPrefs();
	}
	
	/// <summary>
	/// Stores the current thumb positions, then goes back to the main menu.
	/// </summary>
	public virtual void ApplyOptions()
	{		
		SavePlayerPrefs();
		RenderMainMenu();
	}
	
	/// <summary>
	/// Maps a value v to thumb x = track x + track width × v / Screen.width. Example: track x 0.5,
	/// width 400, screen 1920, v 0.5 gives 0.604. Nothing clamps v, so a stored value outside 0–1
	/// puts the thumb beyond its track.
	/// </summary>
	public virtual void LoadPlayerPrefs()
	{
		float bufferSliderValue = 0;
		float bufferXPosition = 0;
		
		
		bufferSliderValue = PlayerPrefs.GetFloat("SoundLevel", 0.5f);
		bufferXPosition = SoundFXSliderTrack.transform.position.x + SoundFXSliderTrack.pixelInset.width * bufferSliderValue / Screen.width;
		SetPositionX(SoundFXSliderThumb, bufferXPosition);
		
		bufferSliderValue = PlayerPrefs.GetFloat("SensitivityLevel", 0.3f);
		bufferXPosition = SensivitySliderTrack.transform.position.x + SensivitySliderTrack.pixelInset.width * bufferSliderValue / Screen.width;
		SetPositionX(SensivitySliderThumb, bufferXPosition);
		
		bufferSliderValue = PlayerPrefs.GetFloat("MusicLevel", 0.5f);
		bufferXPosition = MusicLevelSliderTrack.transform.position.x + MusicLevelSliderTrack.pixelInset.width * bufferSliderValue / Screen.width;
		SetPositionX(MusicLevelSliderThumb, bufferXPosition);
		
		
		// A stored 0 (the default) means off: the thumb goes to the track's x with the off
		// texture. Any other value means on.
		if(PlayerPrefs.GetInt("isReverseControl", 0) == 0)
		{
			bufferXPosition = ReverseControlSwitchTrack.transform.position.x;
			SetPositionX(ReverseControlSwitchThumb, bufferXPosition);
			ReverseControlSwitchTrack.texture = SwitchOffReverseControl;
		}
		else
		{
			bufferXPosition = ReverseControlSwitchTrack.transform.position.x + ReverseControlSwitchThumb.pixelInset.width/Screen.width * 0.95f;
			SetPositionX(ReverseControlSwitchThumb, bufferXPosition);
			ReverseControlSwitchTrack.texture = SwitchOnReverseControl;
		}
		
		// CameraOption 1 (the default) shows the off texture with the thumb at the track's x; any
		// other value shows on.
		if(PlayerPrefs.GetInt("CameraOption", 1) == 1)
		{
			 bufferXPosition = CameraSettingsSwitchTrack.transform.position.x ;
			SetPositionX(CameraSettingsSwitchThumb, bufferXPosition);
			CameraSettingsSwitchTrack.texture = SwitchOffCamera;
		}
		else
		{
			bufferXPosition = CameraSettingsSwitchTrack.transform.position.x + CameraSettingsSwitchThumb.pixelInset.width/Screen.width * 0.95f;
			SetPositionX(CameraSettingsSwitchThumb, bufferXPosition);
			CameraSettingsSwitchTrack.texture = SwitchOnCamera;
		}
	}
	
	/// <summary>
	/// Reverses LoadPlayerPrefs' mapping. Example: (0.604 - 0.5) × 1920 / 400 ≈ 0.5. A switch
	/// counts as on when its thumb lies right of the track's x; the camera stores 2 for on and 1
	/// for off.
	/// </summary>
	public virtual void SavePlayerPrefs()
	{
		float bufferValue = 0;
		
		bufferValue = (SoundFXSliderThumb.transform.position.x - SoundFXSliderTrack.transform.position.x) * Screen.width / SoundFXSliderTrack.pixelInset.width;
		PlayerPrefs.SetFloat("SoundLevel",bufferValue);
		
		bufferValue = (SensivitySliderThumb.transform.position.x - SensivitySliderTrack.transform.position.x) * Screen.width / SensivitySliderTrack.pixelInset.width;
		PlayerPrefs.SetFloat("SensitivityLevel",bufferValue);
		
		bufferValue = (MusicLevelSliderThumb.transform.position.x - MusicLevelSliderTrack.transform.position.x) * Screen.width / MusicLevelSliderTrack.pixelInset.width;
		PlayerPrefs.SetFloat("MusicLevel",bufferValue);
		
		if(ReverseControlSwitchThumb.transform.position.x > ReverseControlSwitchTrack.transform.position.x)
			PlayerPrefs.SetInt("isReverseControl",1);
		else
			PlayerPrefs.SetInt("isReverseControl",0);
		
		if(CameraSettingsSwitchThumb.transform.position.x > CameraSettingsSwitchTrack.transform.position.x)
			PlayerPrefs.SetInt("CameraOption",2);
		else
			PlayerPrefs.SetInt("CameraOption",1);
	}
	
	/// <summary>
	/// Toggles using the same "thumb right of track" test that SavePlayerPrefs uses, so the toggled
	/// state is what gets saved. Only x changes; y and z are copied from the current position.
	/// </summary>
	public virtual void SwitchReverseControlOptions()
	{
		float bufferXPosition1 = 0;
		Vector3 bufferVector3 = new Vector3();
		
		float bufferXPosition2 = 0;
		Vector3 bufferVector3_1 = new Vector3();
		if(ReverseControlSwitchThumb.transform.position.x > ReverseControlSwitchTrack.transform.position.x)
		{
			 bufferXPosition1 = ReverseControlSwitchTrack.transform.position.x;
			 bufferVector3 = ReverseControlSwitchThumb.transform.position;
			 bufferVector3.x =  bufferXPosition1;
			 ReverseControlSwitchThumb.transform.position = bufferVector3;
			
			ReverseControlSwitchTrack.texture = SwitchOffReverseControl;
		}
		else
		{	
			 bufferXPosition2 = ReverseControlSwitchTrack.transform.position.x + ReverseControlSwitchThumb.pixelInset.width/Screen.width * 0.95f;
			 bufferVector3_1 = ReverseControlSwitchThumb.transform.position;
			bufferVector3_1.x = bufferXPosition2;
			ReverseControlSwitchThumb.transform.position = bufferVector3_1;
			
			ReverseControlSwitchTrack.texture = SwitchOnReverseControl;
		}
	}
	
	/// <summary>
	/// Same toggle as SwitchReverseControlOptions, for the camera switch and its textures.
	/// </summary>
	public virtual void SwitchCameraOptions()
	{
		float bufferXPosition1 = 0;
		Vector3 bufferVector3 = new Vector3();
		
		float bufferXPosition2 = 0;
		Vector3 bufferVector3_1 = new Vector3();
		if(CameraSettingsSwitchThumb.transform.position.x > CameraSettingsSwitchTrack.transform.position.x)
		{
			 bufferXPosition1 = CameraSettingsSwitchTrack.transform.position.x;
			 bufferVector3 = CameraSettingsSwitchThumb.transform.position;
			 bufferVector3.x =  bufferXPosition1;
			 CameraSettingsSwitchThumb.transform.position = bufferVector3;
			
			CameraSettingsSwitchTrack.texture = SwitchOffCamera;
		}
		else
		{	
			 bufferXPosition2 = CameraSettingsSwitchTrack.transform.position.x + CameraSettingsSwitchThumb.pixelInset.width/Screen.width * 0.95f;
			 bufferVector3_1 = CameraSettingsSwitchThumb.transform.position;
			bufferVector3_1.x = bufferXPosition2;
			CameraSettingsSwitchThumb.transform.position = bufferVector3_1;
			
			CameraSettingsSwitchTrack.texture = SwitchOnCamera;
		}
	}
	
	/// <summary>
	/// Sends "openSelectionMenu" only if "openMainMenu" was the last message, and clears the flag
	/// so the next RenderMainMenu sends "openMainMenu" again.
	/// </summary>
	public virtual void RenderAircraftSelection()
	{

		if(isMainMenuAnimationActive)
		{
			MainMenuCont.SendMessage("openSelectionMenu");
			isMainMenuAnimationActive = false;
		}		
		
		// The buttons are prepared before the section is enabled.
		PrepareAircraftSelectionMenu();
		DisableAllGUIElements();
		EnableCommonGUIElements();
		EnableAircraftSelectionGUIElements();
	}
	
	/// <summary>
	/// Aircraft 1's keys are written every time, before PrepareButton runs on all four frames.
	/// </summary>
	public virtual void PrepareAircraftSelectionMenu()
	{
        PlayerPrefs.SetInt("isAircraft1Purchased", 1);
        PlayerPrefs.SetInt("isAircraft1AvailableToPurchase", 2);			
		
		GUI_AircraftSmHitController bufferAircraftSMHitTestScript = null;		
		
		 bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft1.GetComponent(typeof(GUI_AircraftSmHitController));
		 bufferAircraftSMHitTestScript.PrepareButton();
		
		 bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft2.GetComponent(typeof(GUI_AircraftSmHitController));
		 bufferAircraftSMHitTestScript.PrepareButton();
				
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft3.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.PrepareButton();
		
		 bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft4.GetComponent(typeof(GUI_AircraftSmHitController));
		 bufferAircraftSMHitTestScript.PrepareButton();
		
	}
	
	/// <summary>
	/// Stores AircraftNo under "SelectedCar" and hides everything, common elements included, before
	/// waking the game entry controller.
	/// </summary>
	public virtual void PlayGame(int AircraftNo)
	{
		PlayerPrefs.SetInt("SelectedCar", AircraftNo);
		
		
		DisableAllGUIElements();
		GameEntryController.WakeUp();
	}
	
	/// <summary>
	/// Disables only the hit-test components, leaving the aircraft textures on screen. The section
	/// flag stays set, so EnableAircraftSelectionGUIElements would do nothing;
	/// MakeWakeUpAircraftSelectionMenu restores input.
	/// </summary>
	public virtual void MakeSleepAircraftSelectionMenu() 
	{
		GUI_AircraftSmHitController bufferAircraftSMHitTestScript = null;
		
		GUI_ButtonHitTest bufferButtonHitTestScript = null;
		
		
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft1.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.enabled = false;
		
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft2.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.enabled = false;
		
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft3.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.enabled = false;
		
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft4.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.enabled = false;
		
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = false;
		
	}
	
	/// <summary>
	/// Turns the aircraft and Cancel hit-test components back on without touching the textures or
	/// the flag.
	/// </summary>
	public virtual void MakeWakeUpAircraftSelectionMenu()
	{
		GUI_AircraftSmHitController bufferAircraftSMHitTestScript = null;
		
		GUI_ButtonHitTest bufferButtonHitTestScript = null;
		
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft1.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.enabled = true;
		
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft2.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.enabled = true;
		
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft3.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.enabled = true;
		
		bufferAircraftSMHitTestScript = (GUI_AircraftSmHitController)FrameAirCraft4.GetComponent(typeof(GUI_AircraftSmHitController));
		bufferAircraftSMHitTestScript.enabled = true;
		
		bufferButtonHitTestScript = (GUI_ButtonHitTest)ButtonCancel.GetComponent(typeof(GUI_ButtonHitTest));
		bufferButtonHitTestScript.enabled = true;
    }
	
	public virtual void RenderHowTo()
	{
		DisableAllGUIElements();
		EnableCommonGUIElements();
		EnableHowToGUIElements();
		
		// Always restarts at page 1, with Back hidden and Next visible.
		FrameHowTo.texture = HowTo1;
		ButtonNext.enabled = true;
		ButtonBack.enabled = false;
		currentHowToIndex = 1;
	}
	
	
	/// <summary>
	/// Going 1→2 shows Back, and 3→4 hides Next; on page 4 nothing changes.
	/// </summary>
	public virtual void RenderHowToNext()
	{
		if(currentHowToIndex == 1)
		{
			currentHowToIndex = 2;
			FrameHowTo.texture = HowTo2;
			ButtonBack.enabled = true;
		}
		else if(currentHowToIndex == 2)
		{
			currentHowToIndex = 3;
			FrameHowTo.texture = HowTo3;
		}
		else if(currentHowToIndex == 3)
		{
			currentHowToIndex = 4;
			FrameHowTo.texture = HowTo4;
			ButtonNext.enabled = false;
		}
		
		
	}
	
	/// <summary>
	/// Mirrors RenderHowToNext: 2→1 hides Back, 4→3 shows Next, and page 1 is left as is.
	/// </summary>
	public virtual void RenderHowToBack()
	{
		if(currentHowToIndex == 2)
		{
			currentHowToIndex = 1;
			FrameHowTo.texture = HowTo1;
			ButtonBack.enabled = false;
		}
		else if(currentHowToIndex == 3)
		{
			currentHowToIndex = 2;
			FrameHowTo.texture = HowTo2;
		}
		else if(currentHowToIndex == 4)
		{
			currentHowToIndex = 3;
			FrameHowTo.texture = HowTo3;
			ButtonNext.enabled = true;
		}
	}
	
	public virtual void RenderCredits()
	{
		DisableAllGUIElements();
		EnableCommonGUIElements();
		EnableCreditsGUIElements();
	}
	
	/// <summary>
	/// Rect is a struct and pixelInset returns a copy, so the changed copy must be assigned back;
	/// the four inset helpers all do this.
	/// </summary>
	private static void SetInsetX(GUITexture target, float value)
	{
		Rect inset = target.pixelInset;
		inset.x = value;
		target.pixelInset = inset;
	}
	
	private static void SetInsetY(GUITexture target, float value)
	{
		Rect inset = target.pixelInset;
		inset.y = value;
		target.pixelInset = inset;
	}
	
	private static void SetInsetWidth(GUITexture target, float value)
	{
		Rect inset = target.pixelInset;
		inset.width = value;
		target.pixelInset = inset;
	}
	
	private static void SetInsetHeight(GUITexture target, float value)
	{
		Rect inset = target.pixelInset;
		inset.height = value;
		target.pixelInset = inset;
	}
	
	/// <summary>
	/// Works on any Component, so GUIText can be placed too. Only one axis is replaced, and z stays
	/// unchanged.
	/// </summary>
	private static void SetPositionX(Component target, float value)
	{
		Vector3 position = target.transform.position;
		position.x = value;
		target.transform.position = position;
	}
	
	private static void SetPositionY(Component target, float value)
	{
		Vector3 position = target.transform.position;
		position.y = value;
		target.transform.position = position;
	}
	
}
