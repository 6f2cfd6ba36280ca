/*
 * Builds each scene's object graph in code, in place of scenes made in an editor: a builder
 * creates GameObjects, attaches the project's components and fills the public fields those scripts
 * read. Register sets the screen size and gives EngineHost one builder per scene index. Only the
 * game level and main menu builders receive the debug flag. Small helpers (Obj, Add, Gui, Box,
 * Animated, Prefab and the button factories) keep the wiring uniform. Inside a builder, objects
 * that hold references to each other are created in an order where every referenced object already
 * exists, or the link is filled in afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the three scenes of the build (0 "MenuEntry00", 1 "GameLevel03", 2 "MainMenu01") from the
/// project's classes, with the inspector values the scripts read. The engine's scenes are not in the
/// repository; art is a blank placeholder (a texture with a size, a clip with a name).
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Length along z of one corridor sector. Corridor uses it as the depth of its boxes, and
	/// GameLevel uses it to space the gate groups, putting sector s at z = s * 206.
	/// </summary>
	public const float SectorLength = 206;

	public static void Register(bool debug)
	{
		// The screen is set before any scene is built, because the scripts' Start methods size
		// their GUI from Screen.width and Screen.height. GUIController_Entry_Menu, for example,
		// stretches its background to 960x640.
		EngineHost.SetScreen(960, 640);
		EngineHost.RegisterScene(0, "MenuEntry00", MenuEntry);
		// The lambdas capture debug, so every later load of scenes 1 or 2 is rebuilt with the same
		// flag that was given at startup.
		EngineHost.RegisterScene(1, "GameLevel03", () => GameLevel(debug));
		EngineHost.RegisterScene(2, "MainMenu01", () => MainMenu(debug));
	}

	// ---- placeholders and wiring

	static GameObject Obj(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged", int layer = 0)
	{
		// Tag and layer are set first. The position is set after parenting, and transform.position
		// is a world position, so a child ends up at the given world coordinates and not at an
		// offset from its parent.
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.layer = layer;
		if (parent != null) go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Shorthand for an untagged, layer 0 object at the origin with no parent.
	/// </summary>
	static GameObject Obj(string name) { return Obj(name, 0, 0, 0); }

	/// <summary>
	/// AddComponent(typeof(T)) returns a Component, so the result is cast back to the requested
	/// type.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component { return (T)go.AddComponent(typeof(T)); }

	/// <summary>
	/// Hands the component's whole GameObject to EngineHost.MakePrefab and returns the same
	/// component, so a caller can assign a prefab field in one expression.
	/// </summary>
	static T Prefab<T>(T component) where T : Component
	{
		EngineHost.MakePrefab(component.gameObject);
		return component;
	}

	/// <summary>
	/// Only the name and size carry meaning. Gui copies the size into pixelInset, and the button
	/// factories reuse the name and size for the "_over" image.
	/// </summary>
	static Texture2D Tex(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Makes one named clip per argument and keeps their order. With no names it returns an empty
	/// array.
	/// </summary>
	static AnimationClip[] Clips(params string[] names)
	{
		List<AnimationClip> clips = new List<AnimationClip>();
		foreach (string name in names) clips.Add(new AnimationClip { name = name });
		return clips.ToArray();
	}

	static Animation Animated(GameObject go, params string[] clipNames)
	{
		Animation animation = Add<Animation>(go);
		// Each clip is added under its own name, so the scripts can refer to a clip by the same
		// string it was created with.
		foreach (AnimationClip clip in Clips(clipNames)) animation.AddClip(clip, clip.name);
		return animation;
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = Add<AudioSource>(go);
		source.clip = Clip(clip);
		return source;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = Add<BoxCollider>(go);
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static GUITexture Gui(string name, Texture2D texture, bool enabled = true)
	{
		GUITexture gui = Add<GUITexture>(Obj(name));
		gui.texture = texture;
		// The inset starts at the texture's size with its corner at 0,0. A 480x320 texture gives
		// Rect(0, 0, 480, 320), which a script may rescale later in Start.
		gui.pixelInset = new Rect(0, 0, texture.width, texture.height);
		gui.enabled = enabled;
		return gui;
	}

	static GUIText Text(string name, string text)
	{
		GUIText gui = Add<GUIText>(Obj(name));
		gui.text = text;
		return gui;
	}

	static void MainCamera()
	{
		// Camera for the two menu scenes, tagged MainCamera and carrying LevelIsReady. GameLevel
		// builds its own camera instead.
		GameObject cam = Obj("Main Camera", 0, 1, -10, null, "MainCamera");
		Add<Camera>(cam);
		Add<LevelIsReady>(cam);
	}

	static GUIController_Entry_Game EntryGame()
	{
		// Both splash images start disabled. The same builder is used for the menu's and the game
		// GUI's GameEntryController.
		GUIController_Entry_Game entry = Add<GUIController_Entry_Game>(Obj("EntryGame"));
		entry.GTexture = Gui("GameSplash", Tex("game_splash", 480, 320), false);
		entry.GTextureBG = Gui("GameSplashBG", Tex("game_splash_bg", 64, 64), false);
		return entry;
	}

	// ---- 0 "MenuEntry00"

	static void MenuEntry()
	{
		MainCamera();
		// Unlike EntryGame, both splash images start enabled. GUIController_Entry_Menu.Start fits
		// them to the screen and then calls Application.LoadLevel("MainMenu01"), so scene 0 moves
		// straight on to scene 2 once it starts.
		GUIController_Entry_Menu entry = Add<GUIController_Entry_Menu>(Obj("EntryMenu"));
		entry.GTexture = Gui("EntrySplash", Tex("entry_splash", 480, 320));
		entry.GTextureBG = Gui("EntrySplashBG", Tex("entry_splash_bg", 64, 64));
	}

	// ---- 2 "MainMenu01"

	static Transform MenuAircraft(int number)
	{
		// Every menu aircraft shares one position and one clip list. The only thing that sets them
		// apart is airCraftNumber.
		GameObject go = Obj("MenuAircraft" + number, 0, 1, 6);
		Animated(go, "AC_Big_FLY Coming", "C4D Animation Take", "AC_Big_FLY", "AC_Big_FLY Going", "SelectAC2_Rotor", "SelectAC3_Rotor");
		Add<MenuMainAnimationController>(go).airCraftNumber = number;
		return Prefab(go.transform);
	}

	static Transform SelectionAircraft(int number)
	{
		// x = 2 * number - 5 spreads numbers 1 to 4 over x = -3, -1, 1, 3: two units apart and
		// centred on 0, all at depth 6.
		GameObject go = Obj("SelectionAircraft" + number, 2 * number - 5, 0.5f, 6);
		Animated(go, "SelectAC" + number + "_Coming", "C4D Animation Take", "SelectAC_360", "SelectAC2_Rotor", "SelectAC3_Rotor");
		Add<MenuSelectionAnimationController>(go).airCraftNumber = number;
		// Only selection aircraft 2 and 3 get a Scripts component.
		if (number == 2 || number == 3) Add<Scripts>(go).aircraftNumber = number;
		return Prefab(go.transform);
	}

	/// <summary>
	/// The normal image keeps the given texture. The hover image is a same-size texture named with
	/// "_over" appended. OnTouchDown holds the name of a GUIController_Menu method, such as
	/// "ApplyOptions".
	/// </summary>
	static GUITexture Button(GUIController_Menu menu, string name, Texture2D texture, string method, AudioClip click)
	{
		GUITexture gui = Gui(name, texture);
		GUI_ButtonHitTest hit = Add<GUI_ButtonHitTest>(gui.gameObject);
		hit.GUIControllerScript = menu;
		hit.ImageOver = Tex(texture.name + "_over", texture.width, texture.height);
		hit.OnTouchDown = method;
		hit.clickSound = click;
		return gui;
	}

	static GUITexture Slider(GUIController_Menu menu, string name, out GUITexture track)
	{
		// The hit test sits on the 32x32 thumb and holds a reference to the 256x32 track. The
		// track goes back to the caller through the out parameter.
		track = Gui(name + "SliderTrack", Tex("slider_track", 256, 32));
		GUITexture thumb = Gui(name + "SliderThumb", Tex("slider_thumb", 32, 32));
		GUI_SliderHitTest hit = Add<GUI_SliderHitTest>(thumb.gameObject);
		hit.slider = track;
		hit.guiController = menu;
		return thumb;
	}

	static GUITexture Switch(GUIController_Menu menu, string name, string method, out GUITexture thumb)
	{
		// The hit test sits on the track, which starts with the "switch_on" texture. The thumb
		// gets no script. MainMenu assigns the off textures separately.
		GUITexture track = Gui(name + "SwitchTrack", Tex("switch_on", 128, 64));
		GUI_SwitchHitTest hit = Add<GUI_SwitchHitTest>(track.gameObject);
		hit.GUIControllerScript = menu;
		hit.OnTouchDown = method;
		thumb = Gui(name + "SwitchThumb", Tex("switch_thumb", 64, 64));
		return track;
	}

	static GUITexture AircraftFrame(GUIController_Menu menu, GUIController_PopUp popUp, MenuMainController menuMain, int number, int coins, int stars)
	{
		// The frame first shows its locked image, and ImagePasif is that same texture object. The
		// purchasable and playable images are separate 256x256 textures.
		GUITexture frame = Gui("FrameAirCraft" + number, Tex("aircraft" + number + "_locked", 256, 256));
		GUI_AircraftSmHitController hit = Add<GUI_AircraftSmHitController>(frame.gameObject);
		hit.GUIControllerScript = menu;
		hit.PopUpControllerScript = popUp;
		hit.MainMenuControllerScript = menuMain;
		hit.ImagePasif = (Texture2D)frame.texture;
		hit.ImagePurchasable = Tex("aircraft" + number + "_purchasable", 256, 256);
		hit.ImagePlayable = Tex("aircraft" + number + "_playable", 256, 256);
		hit.AircraftNo = number;
		hit.clickSoundNeedStar = Clip("need_star");
		hit.clickSoundNeedCoin = Clip("need_coin");
		hit.clickSoundPlay = Clip("play");
		// Coin and star thresholds for unlocking this aircraft. The warning image is created
		// disabled, and its two texts are swapped in from MoreCoins and MoreStars.
		hit.RequiredCoinToPurchaseAircraft = coins;
		hit.RequiredStarToPurchaseAircraft = stars;
		hit.GUIWarning = Gui("Warning" + number, Tex("warning", 256, 64), false);
		hit.MoreCoins = Tex("warning_more_coins", 256, 64);
		hit.MoreStars = Tex("warning_more_stars", 256, 64);
		return frame;
	}

	static GUITexture PopUpButton(GUIController_PopUp popUp, string name, string method)
	{
		// Texture names are the lowercased object name, so "PopUpOk" uses "popupok" and
		// "popupok_over".
		GUITexture gui = Gui(name, Tex(name.ToLower(), 128, 64));
		GUI_ButtonHitTestPopUp hit = Add<GUI_ButtonHitTestPopUp>(gui.gameObject);
		hit.ControllerScript = popUp;
		hit.ImageOver = Tex(name.ToLower() + "_over", 128, 64);
		hit.OnTouchDown = method;
		hit.clickSound = Clip("click");
		return gui;
	}

	static void MainMenu(bool debug)
	{
		MainCamera();
		// gameLevel is 0 here and 1 in GameLevel. Both copies take the same debug flag.
		ControllerXCode xcode = Add<ControllerXCode>(Obj("XCode"));
		xcode.gameLevel = 0;
		xcode.isDebugMode = debug;

		GameObject controller = Obj("MenuController", 0, 0, 0, null, "GameController");
		Add<AudioSource>(controller);
		MenuMainController menuMain = Add<MenuMainController>(controller);
		menuMain.musicMenuClip = Clip("music_menu");
		menuMain.isDebug = debug;
		// Four menu aircraft and four selection aircraft become prefabs. The platform is made a
		// prefab at the same depth, z = 6.
		menuMain.aircraft1Prefab = MenuAircraft(1);
		menuMain.aircraft2Prefab = MenuAircraft(2);
		menuMain.aircraft3Prefab = MenuAircraft(3);
		menuMain.aircraft4Prefab = MenuAircraft(4);
		menuMain.selectionPlatformPrefab = Prefab(Obj("SelectionPlatform", 0, 0, 6).transform);
		menuMain.selectionAircraft1Prefab = SelectionAircraft(1);
		menuMain.selectionAircraft2Prefab = SelectionAircraft(2);
		menuMain.selectionAircraft3Prefab = SelectionAircraft(3);
		menuMain.selectionAircraft4Prefab = SelectionAircraft(4);
		// The two menu corridors sit 35 units apart along z.
		menuMain.menuCorridor1 = Obj("MenuCorridor1", 0, 0, 0).transform;
		menuMain.menuCorridor2 = Obj("MenuCorridor2", 0, 0, 35).transform;

		Add<ControllerMenuMainCube>(Obj("MenuCube", 3, 2, 10));
		Add<MenuSimpleRotation>(Obj("MenuPropeller", -3, 2, 10));
		GameObject cube = Obj("GameCube", 0, -2, 12);
		Add<Rigidbody>(cube);
		Add<ControllerGameCube>(cube);

		// The aircraft frames come before the menu controller, so that their Start (which names their saved
		// keys) runs before the menu hides them.
		GUIController_PopUp popUp = Add<GUIController_PopUp>(Obj("PopUp"));
		// The pop-up is built before the aircraft frames, because each frame takes a reference to
		// it when it is created.
		popUp.TextLayer = Gui("PopUpText", Tex("popup_text", 512, 256));
		popUp.ButtonOk = PopUpButton(popUp, "PopUpOk", "Approve");
		popUp.ButtonCancel = PopUpButton(popUp, "PopUpCancel", "Cancel");
		popUp.ImageScreenRate = new Vector2(0.6f, 0.6f);
		popUp.ProtectImageRate = true;
		popUp.PositionOfImage = new Vector2(0.05f, 0.2f);
		popUp.FrameMenuBlur = Gui("PopUpBlur", Tex("blur", 64, 64));
		popUp.RenderBlur = true;

		// Unlock costs as (coins, stars): aircraft 1 is free, then 50/1, 150/3 and 300/5. The menu
		// argument is null because GUIController_Menu does not exist yet; the loop further down
		// fills it in.
		GUITexture[] frames = {
			AircraftFrame(null, popUp, menuMain, 1, 0, 0),
			AircraftFrame(null, popUp, menuMain, 2, 50, 1),
			AircraftFrame(null, popUp, menuMain, 3, 150, 3),
			AircraftFrame(null, popUp, menuMain, 4, 300, 5) };
		// The pop-up receives the four frame controllers in aircraft order, read back from the
		// frames just built.
		popUp.ASMControllerScript1 = (GUI_AircraftSmHitController)frames[0].GetComponent(typeof(GUI_AircraftSmHitController));
		popUp.ASMControllerScript2 = (GUI_AircraftSmHitController)frames[1].GetComponent(typeof(GUI_AircraftSmHitController));
		popUp.ASMControllerScript3 = (GUI_AircraftSmHitController)frames[2].GetComponent(typeof(GUI_AircraftSmHitController));
		popUp.ASMControllerScript4 = (GUI_AircraftSmHitController)frames[3].GetComponent(typeof(GUI_AircraftSmHitController));

		GUIController_Menu menu = Add<GUIController_Menu>(Obj("MenuGUI"));
		menu.MainMenuCont = menuMain;
		menu.RenderGUI = true;
		menu.RenderBlur = true;
		AudioClip click = Clip("click");
		menu.FrameMenu = Gui("FrameMenu", Tex("frame_menu", 512, 256));
		// Among the menu GUI textures, only FrameMenu is moved off the origin, to (0, 1, 0).
		menu.FrameMenu.transform.position = new Vector3(0, 1, 0);
		menu.FrameMenuBlur = Gui("FrameMenuBlur", Tex("blur", 64, 64));
		menu.FrameCoins = Gui("FrameCoins", Tex("frame_coins", 256, 64));
		menu.FrameCoins_Text = Text("FrameCoins_Text", "0");
		// Each button names the menu method it triggers. Cancel goes back through RenderMainMenu,
		// Play opens the aircraft selection.
		menu.ButtonOK = Button(menu, "ButtonOK", Tex("button_ok", 128, 64), "ApplyOptions", click);
		menu.ButtonCancel = Button(menu, "ButtonCancel", Tex("button_cancel", 128, 64), "RenderMainMenu", click);
		menu.ButtonPlay = Button(menu, "ButtonPlay", Tex("button_play", 256, 64), "RenderAircraftSelection", click);
		menu.ButtonOptions = Button(menu, "ButtonOptions", Tex("button_options", 256, 64), "RenderOptions", click);
		menu.ButtonHowTo = Button(menu, "ButtonHowTo", Tex("button_howto", 256, 64), "RenderHowTo", click);
		menu.ButtonMenuInfo = Button(menu, "ButtonMenuInfo", Tex("button_info", 64, 64), "RenderCredits", click);

		// One track variable serves all three sliders. Each call overwrites it, so each slider's
		// track must be stored right after its own call.
		GUITexture track;
		menu.MusicLevel = Gui("MusicLevel", Tex("label_music", 256, 64));
		menu.MusicLevelSliderThumb = Slider(menu, "MusicLevel", out track);
		menu.MusicLevelSliderTrack = track;
		menu.SoundFX = Gui("SoundFX", Tex("label_sound", 256, 64));
		menu.SoundFXSliderThumb = Slider(menu, "SoundFX", out track);
		menu.SoundFXSliderTrack = track;
		menu.Sensivity = Gui("Sensivity", Tex("label_sensitivity", 256, 64));
		menu.SensivitySliderThumb = Slider(menu, "Sensivity", out track);
		menu.SensivitySliderTrack = track;
		// The same reuse applies to the thumb of the two switches.
		GUITexture thumb;
		menu.ReverseControl = Gui("ReverseControl", Tex("label_reverse", 256, 64));
		menu.ReverseControlSwitchTrack = Switch(menu, "ReverseControl", "SwitchReverseControlOptions", out thumb);
		menu.ReverseControlSwitchThumb = thumb;
		menu.CameraSettings = Gui("CameraSettings", Tex("label_camera", 256, 64));
		menu.CameraSettingsSwitchTrack = Switch(menu, "CameraSettings", "SwitchCameraOptions", out thumb);
		menu.CameraSettingsSwitchThumb = thumb;
		// The two switches get separate "switch_off" texture objects, even though they share a
		// name.
		menu.SwitchOffCamera = Tex("switch_off", 128, 64);
		menu.SwitchOffReverseControl = Tex("switch_off", 128, 64);

		menu.FrameAirCraft1 = frames[0];
		menu.FrameAirCraft2 = frames[1];
		menu.FrameAirCraft3 = frames[2];
		menu.FrameAirCraft4 = frames[3];
		// Now that the menu exists, each frame's controller gets its GUIControllerScript, which
		// was left null at creation.
		foreach (GUITexture frame in frames) ((GUI_AircraftSmHitController)frame.GetComponent(typeof(GUI_AircraftSmHitController))).GUIControllerScript = menu;
		menu.FrameHowTo = Gui("FrameHowTo", Tex("howto_1", 512, 384));
		// HowTo1 is the same texture object the how-to frame starts with. Pages 2 to 4 are new
		// textures of the same size.
		menu.HowTo1 = (Texture2D)menu.FrameHowTo.texture;
		menu.HowTo2 = Tex("howto_2", 512, 384);
		menu.HowTo3 = Tex("howto_3", 512, 384);
		menu.HowTo4 = Tex("howto_4", 512, 384);
		menu.ButtonNext = Button(menu, "ButtonNext", Tex("button_next", 128, 64), "RenderHowToNext", click);
		menu.ButtonBack = Button(menu, "ButtonBack", Tex("button_back", 128, 64), "RenderHowToBack", click);
		menu.CreditsFrameBackground = Gui("Credits", Tex("credits", 512, 384));
		menu.GameEntryController = EntryGame();

		// The main menu and how-to layouts share the menu's elements; the ones only they name stay hidden.
		GUI_MainMenu mainLayout = Add<GUI_MainMenu>(Obj("MainMenuLayout"));
		mainLayout.FrameMenu = menu.FrameMenu;
		mainLayout.FrameMenuBlur = menu.FrameMenuBlur;
		// Logo, shop, share, achievement, leaderboard and player-badge images are created
		// disabled. Every other element is reused from the menu, which leaves them as they were.
		mainLayout.LogoCF = Gui("Logo", Tex("logo", 256, 128), false);
		mainLayout.ButtonPlay = menu.ButtonPlay;
		mainLayout.ButtonPlay_Text = Text("ButtonPlay_Text", "");
		mainLayout.ButtonOptions = menu.ButtonOptions;
		mainLayout.ButtonOptions_Text = Text("ButtonOptions_Text", "");
		mainLayout.ButtonHowTo = menu.ButtonHowTo;
		mainLayout.ButtonHowTo_Text = Text("ButtonHowTo_Text", "");
		mainLayout.ButtonShop = Gui("ButtonShop", Tex("button_shop", 256, 64), false);
		mainLayout.ButtonShop_Text = Text("ButtonShop_Text", "");
		mainLayout.FrameCoins = menu.FrameCoins;
		mainLayout.FrameCoins_Text = menu.FrameCoins_Text;
		mainLayout.FacebookButton = Gui("FacebookButton", Tex("button_share", 64, 64), false);
		mainLayout.ButtonMenuInfo = menu.ButtonMenuInfo;
		mainLayout.ButtonMenuAchi = Gui("ButtonMenuAchi", Tex("button_achievements", 64, 64), false);
		mainLayout.ButtonMenuLead = Gui("ButtonMenuLead", Tex("button_leaderboard", 64, 64), false);
		mainLayout.MainMenuPlayerBG = Gui("MainMenuPlayerBG", Tex("player_badge", 128, 64), false);
		mainLayout.MainMenuPlayerBG_Text = Text("MainMenuPlayerBG_Text", "");
		// Text creates each label enabled, so the layout's own labels are switched off afterwards.
		foreach (GUIText text in new[] { mainLayout.ButtonPlay_Text, mainLayout.ButtonOptions_Text, mainLayout.ButtonHowTo_Text, mainLayout.ButtonShop_Text, mainLayout.MainMenuPlayerBG_Text }) text.enabled = false;

		GUI_HowTo howToLayout = Add<GUI_HowTo>(Obj("HowToLayout"));
		howToLayout.FrameMenu = menu.FrameMenu;
		howToLayout.FrameMenuBlur = menu.FrameMenuBlur;
		// The how-to layout reuses the logo and player badge that the main layout created, so it
		// has to be built second.
		howToLayout.LogoCF = mainLayout.LogoCF;
		howToLayout.FrameHowTo = menu.FrameHowTo;
		howToLayout.HowTo1 = menu.HowTo1;
		howToLayout.HowTo2 = menu.HowTo2;
		howToLayout.HowTo3 = menu.HowTo3;
		howToLayout.HowTo4 = menu.HowTo4;
		howToLayout.ButtonCancel = menu.ButtonCancel;
		howToLayout.ButtonCancel_Text = Text("ButtonCancel_Text", "");
		howToLayout.ButtonNext = menu.ButtonNext;
		howToLayout.ButtonNext_Text = Text("ButtonNext_Text", "");
		howToLayout.ButtonBack = menu.ButtonBack;
		howToLayout.ButtonBack_Text = Text("ButtonBack_Text", "");
		howToLayout.FrameCoins = menu.FrameCoins;
		howToLayout.FrameCoins_Text = menu.FrameCoins_Text;
		howToLayout.MainMenuPlayerBG = mainLayout.MainMenuPlayerBG;
		howToLayout.MainMenuPlayerBG_Text = mainLayout.MainMenuPlayerBG_Text;
		foreach (GUIText text in new[] { howToLayout.ButtonCancel_Text, howToLayout.ButtonNext_Text, howToLayout.ButtonBack_Text }) text.enabled = false;
	}

	// ---- 1 "GameLevel03"

	static Transform Effect(string name)
	{
		GameObject go = Obj(name);
		// Each effect is its own prefab and carries a TimedObjectDestructor with timeOut 1.
		Add<TimedObjectDestructor>(go).timeOut = 1;
		return Prefab(go.transform);
	}

	static Transform Aircraft(int number)
	{
		// Aircraft have tag "Aircraft" and layer 8. The 1 x 0.4 x 1 box is solid, not a trigger.
		GameObject go = Obj("Aircraft" + number, 0, 0, 0, null, "Aircraft", 8);
		Add<Rigidbody>(go);
		Box(go, Vector3.zero, new Vector3(1, 0.4f, 1), false);
		ControllerAircraft controller = Add<ControllerAircraft>(go);
		controller.calibrationTime = 10;
		controller.limitMinX = 10;
		controller.limitMaxX = -10;
		controller.limitMinY = 10;
		controller.limitMaxY = -10;
		// Turning limits: x from -1.5 to 1.5, y from 0.5 to 2.5, and a wider x range of -1.8 to
		// 1.8 for corners.
		controller.limitTurningMinX = -1.5f;
		controller.limitTurningMaxX = 1.5f;
		controller.limitTurningMinY = 0.5f;
		controller.limitTurningMaxY = 2.5f;
		controller.limitTurningCornerMinX = -1.8f;
		controller.limitTurningCornerMaxX = 1.8f;
		Add<AircraftCollisionController>(go);
		Animated(go, "C4D Animation Take");
		// The shield is a child light that starts disabled. The rotor is a child 0.3 above the
		// aircraft, with its own animation and ControllerAnimation.
		Add<Light>(Obj("Shield", 0, 0, 0, go.transform)).enabled = false;
		GameObject rotor = Obj("Rotor", 0, 0.3f, 0, go.transform);
		Animated(rotor, "C4D Animation Take");
		Add<ControllerAnimation>(rotor);
		return Prefab(go.transform);
	}

	static Transform Corridor()
	{
		GameObject go = Obj("Corridor");
		float middle = SectorLength / 2;
		// Four solid boxes, each the full sector long and centred at z = 103. The walls span x
		// from -3.5 to -2.5 and from 2.5 to 3.5, and y from -1 to 4. The floor spans y from -1 to
		// 0 and the ceiling y from 3.5 to 4.5. That leaves an open channel with x from -2.5 to 2.5
		// and y from 0 to 3.5.
		Box(go, new Vector3(-3, 1.5f, middle), new Vector3(1, 5, SectorLength), false);
		Box(go, new Vector3(3, 1.5f, middle), new Vector3(1, 5, SectorLength), false);
		Box(go, new Vector3(0, -0.5f, middle), new Vector3(7, 1, SectorLength), false);
		Box(go, new Vector3(0, 4, middle), new Vector3(7, 1, SectorLength), false);
		return Prefab(go.transform);
	}

	static Transform CoinSet(string name, int coins)
	{
		// The set and its coins are on layer 11. The allowed placement is x from -1 to 1 and y
		// from 1.3 to 1.7.
		GameObject set = Obj(name, 0, 0, 0, null, "Untagged", 11);
		CoinSetPossibleLocation location = Add<CoinSetPossibleLocation>(set);
		location.possibleMinX = -1;
		location.possibleMaxX = 1;
		location.possibleMinY = 1.3f;
		location.possibleMaxY = 1.7f;
		for (int i = 0; i < coins; i++)
		{
			// Coins are placed 2 units apart along z, so a set of 5 covers z = 0, 2, 4, 6, 8. Each
			// coin has a child trigger box of 0.6.
			GameObject coin = Obj("Coin", 0, 0, 2 * i, set.transform, "Coin", 11);
			Add<Light>(coin);
			Add<ControllerCoinLight>(coin);
			Box(Obj("CoinTrigger", 0, 0, 2 * i, coin.transform), Vector3.zero, new Vector3(0.6f, 0.6f, 0.6f), true);
		}
		return Prefab(set.transform);
	}

	static Transform Bonus(string tag)
	{
		// The object's tag equals its name, and it is on layer 11. Pickup is detected by a 0.8
		// trigger on a child object.
		GameObject bonus = Obj(tag, 0, 0, 0, null, tag, 11);
		Box(Obj(tag + "Trigger", 0, 0, 0, bonus.transform), Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true);
		return Prefab(bonus.transform);
	}

	static void Gate(Transform sector, string name, float x, float z, bool ownAnimation)
	{
		// Every gate is tagged "Gate" on layer 10, with a world z of the sector's z plus the
		// offset. Without ownAnimation it is a plain marker with no components. Otherwise it gets
		// a spin clip, a trigger and GateAnimationVisibility.
		GameObject gate = Obj(name, x, 1.5f, sector.position.z + z, sector, "Gate", 10);
		if (!ownAnimation) return;
		Animated(gate, "Gate_Spin");
		Box(gate, Vector3.zero, new Vector3(1, 1, 1), true);
		Add<GateAnimationVisibility>(gate);
	}

	static void Pipe(Transform sector, float x, float z)
	{
		// The outer object carries the wobble animation. The child body carries the "Pipe" tag,
		// layer 10, the trigger and the visibility script.
		GameObject pipe = Obj("Pipe01", x, 1.5f, sector.position.z + z, sector);
		Animated(pipe, "Pipe_Wobble");
		GameObject body = Obj("PipeBody", x, 1.5f, sector.position.z + z, pipe.transform, "Pipe", 10);
		Box(body, Vector3.zero, new Vector3(1, 1, 1), true);
		Add<ControllerAnimationVisibility>(body);
	}

	static GUITexture GameButton(GUIController_Game game, string name, Texture2D texture, string method)
	{
		// Works like Button, but is tied to GUIController_Game and always uses a "click" sound.
		GUITexture gui = Gui(name, texture);
		GUI_ButtonHitTestInGame hit = Add<GUI_ButtonHitTestInGame>(gui.gameObject);
		hit.GUIControllerScript = game;
		hit.ImageOver = Tex(texture.name + "_over", texture.width, texture.height);
		hit.OnTouchDown = method;
		hit.clickSound = Clip("click");
		return gui;
	}

	static void GameLevel(bool debug)
	{
		ControllerXCode xcode = Add<ControllerXCode>(Obj("XCode"));
		xcode.gameLevel = 1;
		xcode.isDebugMode = debug;

		// The game camera sits at (0, 1.8, 1). It carries the follow, music and motion-blur
		// components, and motion blur starts disabled.
		GameObject cam = Obj("Main Camera", 0, 1.8f, 1, null, "MainCamera");
		Add<Camera>(cam);
		Add<AudioSource>(cam);
		ControllerCamera follow = Add<ControllerCamera>(cam);
		follow.distanceForCamera1 = 4;
		follow.distanceForCamera2 = 4;
		follow.heightForCamera1 = 0.5f;
		follow.heightForCamera2 = 0.5f;
		follow.followFactorXForCamera1 = 0.1f;
		follow.followFactorYForCamera1 = 0.1f;
		follow.followFactorXForCamera2 = 0.1f;
		follow.followFactorYForCamera2 = 0.1f;
		follow.followFactorRotationForCamera2 = 0.1f;
		ControllerMusicGame music = Add<ControllerMusicGame>(cam);
		// The heartbeat and shield sounds each get a child object of the camera with its own
		// AudioSource, separate from the camera's source.
		music.heartBeatSound = Sound(Obj("HeartBeat", 0, 0, 0, cam.transform), "heartbeat");
		music.shieldBonusUseSound = Sound(Obj("ShieldSound", 0, 0, 0, cam.transform), "shield_use");
		music.musicGameClip1 = Clip("music_game_1");
		music.musicGameClip2 = Clip("music_game_2");
		music.musicGameClip3 = Clip("music_game_3");
		music.musicGameClip4 = Clip("music_game_4");
		Add<MotionBlur>(cam).enabled = false;
		Add<LevelIsReady>(cam);

		GameObject game = Obj("GameController", 0, 0, 0, null, "GameController");
		Add<AudioSource>(game);
		GameLogic logic = Add<GameLogic>(game);
		// One speed per sector, rising by 1 from 16 to 28 over 13 entries. soundSectors below also
		// holds 13 clips, named sector_1 to sector_13.
		logic.aircraftSpeedOfEachSector = new float[] { 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28 };
		logic.soundStarEarn = Clip("star_earn");
		logic.explosionCoin = Effect("ExplosionCoin");
		logic.soundCoinEarn = Clip("coin");
		logic.explosionTimeBonus = Effect("ExplosionTimeBonus");
		logic.soundTimeBonusEarn = Clip("time_bonus");
		logic.explosionWeaponBonus = Effect("ExplosionWeaponBonus");
		logic.soundWeaponBonusEarn = Clip("weapon_bonus");
		logic.explosionRocket = Effect("ExplosionRocket");
		logic.soundRocket = Clip("rocket_explosion");
		logic.explosionShieldBonus = Effect("ExplosionShieldBonus");
		logic.soundShieldBonusEarn = Clip("shield_bonus");
		logic.explosionUserCrash = Effect("ExplosionCrash");
		logic.soundUserCrash = Clip("crash");
		logic.explosionUserDie = Effect("ExplosionDie");
		logic.soundUserDie = Clip("die");
		logic.sparkWall = Effect("SparkWall");
		logic.soundWallSpark = new[] { Clip("wall_spark_1"), Clip("wall_spark_2"), Clip("wall_spark_3") };
		logic.soundWeaponUse = Clip("weapon_use");
		logic.soundSectors = new AudioClip[13];
		for (int i = 0; i < 13; i++) logic.soundSectors[i] = Clip("sector_" + (i + 1));
		// The rocket is built with layer 9, a solid 0.2 x 0.2 x 0.6 box and a starting speed of
		// 10. Only after its controller is filled in is it made a prefab.
		GameObject rocket = Obj("Rocket", 0, 0, 0, null, "Untagged", 9);
		Add<Rigidbody>(rocket);
		Box(rocket, Vector3.zero, new Vector3(0.2f, 0.2f, 0.6f), false);
		ControllerRocket rocketController = Add<ControllerRocket>(rocket);
		rocketController.rocketLaunch = Effect("RocketLaunch").gameObject;
		rocketController.rocketExpolosion = Effect("RocketExplosion").gameObject;
		rocketController.initialRocketSpeed = 10;
		logic.rocketForAircraft1 = Prefab(rocket.transform);

		GameController spawner = Add<GameController>(game);
		spawner.aircraft1Prefab = Aircraft(1);
		spawner.aircraft2Prefab = Aircraft(2);
		spawner.aircraft3Prefab = Aircraft(3);
		spawner.aircraft4Prefab = Aircraft(4);
		// Normal and debug mode use the same start position, (0, 1.5, 5).
		spawner.aircraftInitialPosition = new Vector3(0, 1.5f, 5);
		spawner.aircraftInitialPositionInDebug = new Vector3(0, 1.5f, 5);

		GameCorridorGeneration corridors = Add<GameCorridorGeneration>(game);
		// All 16 corridor slots point to one shared corridor prefab.
		corridors.corridors = new Transform[16];
		Transform corridor = Corridor();
		for (int i = 0; i < corridors.corridors.Length; i++) corridors.corridors[i] = corridor;
		GameObject enterance = Obj("SectorEnterance");
		// The trigger is 6 x 5 x 0.5 and centred at y 1.5, so it covers x from -3 to 3 and y from
		// -1 to 4 across the corridor. Its "sector_enter" clip is set through the component's
		// audio.
		Box(enterance, new Vector3(0, 1.5f, 0), new Vector3(6, 5, 0.5f), true);
		Add<PlaySoundOnTrigger>(enterance).audio.clip = Clip("sector_enter");
		corridors.sectorEnterance = Prefab(enterance.transform);

		ControllerMapGeneration map = Add<ControllerMapGeneration>(game);
		// Two coin-set prefabs: a line of 5 coins and a short set of 3.
		map.coinSets = new[] { CoinSet("CoinSetLine", 5), CoinSet("CoinSetShort", 3) };
		GameObject parts = Obj("Parts");
		map.parts = new Transform[133];
		// Part n sits at z = 20 * n, so the 133 parts run from z 20 to 2660, all under one "Parts"
		// parent.
		for (int i = 0; i < map.parts.Length; i++) map.parts[i] = Obj("Part" + (i + 1), 0, 0, 20 * (i + 1), parts.transform).transform;
		map.bonusTime = Bonus("BonusTime");
		map.bonusShield = Bonus("BonusShield");
		map.bonusWeapon = Bonus("BonusWeapon");
		// Generation distance is 150. Bonuses are placed with x from -0.3 to 0.3 and y from 1.4 to
		// 1.6, with a part distance of 10.
		map.generationDistance = 150;
		map.bonusMinX = -0.3f;
		map.bonusMaxX = 0.3f;
		map.bonusMinY = 1.4f;
		map.bonusMaxY = 1.6f;
		map.bonusPartDistance = 10;

		ControllerGate gates = Add<ControllerGate>(game);
		gates.animationsLevel1Gate1 = Clips("GateL1G1_Swing", "GateL1G1_Slide");
		gates.animationsLevel1Gate2 = Clips("GateL1G2_Swing", "GateL1G2_Slide");
		gates.animationsLevel1Gate3 = Clips("GateL1G3_Swing", "GateL1G3_Slide");
		gates.animationsLevel1Gate4 = Clips("GateL1G4_Swing", "GateL1G4_Slide");
		gates.animationsLevel2Gate1 = Clips("GateL2G1_Turn");
		gates.animationsLevel2Gate2 = Clips("GateL2G2_Turn", "GateL2G2_Drop");
		gates.animationsLevel2Gate3 = Clips("GateL2G3_Turn", "GateL2G3_Drop");
		gates.staticGatePercentOnSectors = new float[12];
		gates.distanceFromAircraftToStartAnimationBySector = new float[12];
		// Sectors 1 to 12 use array slot s - 1. Each gets a 25 static-gate percent and a 30 start
		// distance. Sector 1's group sits at z 206, with gates at world z 266 and 326 and x at
		// plus or minus 1.4.
		for (int s = 1; s <= 12; s++)
		{
			gates.staticGatePercentOnSectors[s - 1] = 25;
			gates.distanceFromAircraftToStartAnimationBySector[s - 1] = 30;
			Transform sector = Obj("S" + s + "_Gates", 0, 0, s * SectorLength).transform;
			// Only sectors 11 and 12 get gates with their own animation and trigger.
			Gate(sector, "Gate01.", 1.4f, 60, s > 10);
			Gate(sector, "Gate02.", -1.4f, 120, s > 10);
			// Pipes appear only in sectors 4, 8 and 12, at offset 170.
			if (s % 4 == 0) Pipe(sector, 1.4f, 170);
		}

		GUIController_Game gameGui = Add<GUIController_Game>(Obj("GameGUI"));
		gameGui.RenderGUI = true;
		gameGui.RenderBlur = true;
		gameGui.FrameMenuBlur = Gui("FrameMenuBlur", Tex("blur", 64, 64));
		gameGui.Coin = Gui("Coin", Tex("coin", 64, 64));
		gameGui.CoinCounter = Text("CoinCounter", "0");
		// RestartGO and ExitGO call the same methods as Restart and Exit. They are separate
		// objects with their own textures.
		gameGui.Pause = GameButton(gameGui, "Pause", Tex("button_pause", 64, 64), "PauseGame");
		gameGui.PausedTitle = Gui("PausedTitle", Tex("title_paused", 256, 64));
		gameGui.GameOverTitle = Gui("GameOverTitle", Tex("title_game_over", 256, 64));
		gameGui.YouWonTitle = Gui("YouWonTitle", Tex("title_you_won", 256, 64));
		gameGui.Resume = GameButton(gameGui, "Resume", Tex("button_resume", 256, 64), "ResumeGame");
		gameGui.Restart = GameButton(gameGui, "Restart", Tex("button_restart", 256, 64), "RestartGame");
		gameGui.RestartGO = GameButton(gameGui, "RestartGO", Tex("button_restart", 256, 64), "RestartGame");
		gameGui.Exit = GameButton(gameGui, "Exit", Tex("button_exit", 256, 64), "ExitGame");
		gameGui.ExitGO = GameButton(gameGui, "ExitGO", Tex("button_exit", 256, 64), "ExitGame");
		gameGui.Rotation = Gui("Rotation", Tex("button_turn", 128, 128));
		// The rotate control sits on the Rotation image's object and reports to GameLogic, not to
		// the game GUI.
		GUIController_Rotate rotate = Add<GUIController_Rotate>(gameGui.Rotation.gameObject);
		rotate.scriptGameLogic = logic;
		rotate.ImageOver = Tex("button_turn_over", 128, 128);
		gameGui.DistanceBarEmpty = Gui("DistanceBarEmpty", Tex("distance_empty", 64, 8));
		gameGui.DistanceBarFull = Gui("DistanceBarFull", Tex("distance_full", 64, 8));
		// The camera follow and GameLogic both point at the one game GUI controller.
		follow.GUIControllerScript = gameGui;
		logic.GUIController_GameScript = gameGui;

		GUIController_Calibration calibration = Add<GUIController_Calibration>(Obj("Calibration"));
		calibration.Calibrated = Gui("CalibratedWarning", Tex("calibrated", 256, 64));
		calibration.ImageScreenRate = new Vector2(0.3f, 0.1f);
		calibration.ProtectImageRate = true;
		calibration.PositionOfImage = new Vector2(0.35f, 0.5f);
		// The calibration message sits at 0.35, 0.5 with a 0.3 x 0.1 rate, and is linked into the
		// game GUI.
		gameGui.CalibrationController = calibration;

		GUIController_Bonus bonus = Add<GUIController_Bonus>(Obj("BonusGUI"));
		bonus.RenderGUI = true;
		bonus.scriptGameLogic = logic;
		bonus.Bonus = Gui("Bonus", Tex("bonus_empty", 64, 64));
		bonus.TimeBonus = Tex("bonus_time", 64, 64);
		bonus.TimeBonusOver = Tex("bonus_time_over", 64, 64);
		bonus.ShieldBonus = Tex("bonus_shield", 64, 64);
		bonus.ShieldBonusOver = Tex("bonus_shield_over", 64, 64);
		bonus.WeaponBonus = Tex("bonus_weapon", 64, 64);
		bonus.WeaponBonusOver = Tex("bonus_weapon_over", 64, 64);
		bonus.ImageScreenRate = new Vector2(0.1f, 0.1f);
		bonus.ProtectImageRate = true;
		// The first bonus slot sits at 0.88, 0.15, and slots are 8 pixels apart. GameLogic holds
		// this controller.
		bonus.PositionOfFirstBonus = new Vector2(0.88f, 0.15f);
		bonus.SpaceBetweenTwoBonusesInPixels = 8;
		logic.BonusControllerScript = bonus;

		GUIController_Star stars = Add<GUIController_Star>(Obj("StarGUI"));
		stars.RenderGUI = true;
		stars.Star = Gui("Star", Tex("star_on", 64, 64));
		stars.StarOff = Tex("star_off", 64, 64);
		stars.ImageScreenRate = new Vector2(0.05f, 0.07f);
		stars.ProtectImageRate = true;
		// The last star sits at 0.45, 0.92, and stars are 4 pixels apart. GameLogic holds this
		// controller too.
		stars.PositionOfLastStar = new Vector2(0.45f, 0.92f);
		stars.SpaceBetweenTwoStarsInPixels = 4;
		logic.StarControllerScript = stars;

		// The game scene gets its own hidden entry splash, built by the same helper as the menu's.
		gameGui.GameEntryController = EntryGame();
	}
}
