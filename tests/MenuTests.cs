/*
 * Exercises the main menu scenes end to end through the Play helpers. Each test loads scene 0 and
 * then acts on it in one of three ways: it moves the mouse, taps screen points, or calls
 * components directly. After acting it steps the engine a set number of frames. It then checks the
 * GUI lines the host reports, the sound lines in the log, the loaded scene name and the values
 * saved in PlayerPrefs. Taps aim at the centre of the rectangle parsed from a shown line, so an
 * element must be on screen before it can be tapped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void EntrySplashesLayOutAndLoadTheirScenes()
	{
		// This test resets and loads by hand instead of calling Play.Boot, because Boot also steps
		// one frame. That frame would already move from the entry splash to MainMenu01 before the
		// splash could be checked.
		EngineHost.Reset();
		EngineHost.Output = null;
		Scenes.Register(false);
		EngineHost.LoadLevel(0);
		Assert.Equal("MenuEntry00", EngineHost.LoadedSceneName);
		Assert.Equal("EntrySplash [entry_splash] x 0 y 0 w 960 h 640", Play.Shown("EntrySplash"));
		Assert.Equal("EntrySplashBG [entry_splash_bg] x 0 y 0 w 960 h 640", Play.Shown("EntrySplashBG"));
		EngineHost.Step(1);
		Assert.Equal("MainMenu01", EngineHost.LoadedSceneName);

		// The game splash stays hidden until the EntryGame controller is woken. Waking it shows
		// the splash, and the next frame loads the game scene.
		Assert.Null(Play.Shown("GameSplash"));
		Play.Get<GUIController_Entry_Game>("EntryGame").WakeUp();
		Assert.Equal("GameSplash [game_splash] x 0 y 0 w 960 h 640", Play.Shown("GameSplash"));
		EngineHost.Step(1);
		Assert.Equal("GameLevel03", EngineHost.LoadedSceneName);
	}

	[Fact]
	public void MainMenuButtonsOpenEveryScreen()
	{
		Play.Boot();
		// Coins are saved after boot, and one frame is stepped so the coin label picks up the
		// saved value before it is checked.
		PlayerPrefs.SetInt("EarnedCoins", 12);
		EngineHost.Step(1);
		Assert.Equal("FrameMenu [frame_menu] x 0 y 336 w 608 h 304", Play.Shown("FrameMenu"));
		Assert.Equal("FrameCoins_Text \"12\"", Play.Shown("FrameCoins_Text"));
		// The logo width is 0.65 of the 608-pixel menu frame (395.2), and the how-to frame height
		// is 0.7 of the 640-pixel screen (448), both compared to two decimals.
		Assert.Equal(608 * 0.65f, Play.Get<GUITexture>("Logo").pixelInset.width, 2);
		Assert.Equal(640 * 0.7f, Play.Get<GUITexture>("FrameHowTo").pixelInset.height, 2);

		// Press over the button: a click; held over it: the over image; off it: the normal one.
		string[] play = Play.Center("ButtonPlay").Split(' ');
		// The log index taken before the press makes Play.Since return only the lines this
		// interaction writes.
		int mark = Play.Mark();
		EngineHost.SetMousePosition(float.Parse(play[0]), float.Parse(play[1]));
		EngineHost.SetMouseButton(0, true);
		EngineHost.Step(1);
		Assert.Contains("sound click volume 0.25", Play.Since(mark));
		Assert.Contains("[button_play_over]", Play.Shown("ButtonPlay"));
		// Moving to 900,600 with the button still held brings back the normal image. Releasing
		// there opens no aircraft frame.
		EngineHost.SetMousePosition(900, 600);
		EngineHost.Step(1);
		Assert.Contains("[button_play]", Play.Shown("ButtonPlay"));
		EngineHost.SetMouseButton(0, false);
		EngineHost.Step(1);
		Assert.Null(Play.Shown("FrameAirCraft1"));

		// Each Cancel returns to the main buttons, so the next screen's button can be tapped.
		Play.Tap("ButtonPlay");
		Assert.NotNull(Play.Shown("FrameAirCraft1"));
		Assert.Null(Play.Shown("ButtonPlay"));
		Play.Tap("ButtonCancel");
		Assert.NotNull(Play.Shown("ButtonPlay"));
		Play.Tap("ButtonOptions");
		Assert.NotNull(Play.Shown("MusicLevelSliderThumb"));
		Play.Tap("ButtonCancel");
		Play.Tap("ButtonHowTo");
		Assert.NotNull(Play.Shown("FrameHowTo"));
		Play.Tap("ButtonCancel");
		Play.Tap("ButtonMenuInfo");
		Assert.NotNull(Play.Shown("Credits"));
		Play.Tap("ButtonCancel");
		Assert.Null(Play.Shown("Credits"));
		Assert.NotNull(Play.Shown("ButtonPlay"));
	}

	static float ThumbX(string slider) { return Play.Get<GUITexture>(slider + "SliderThumb").transform.position.x; }
	static float TrackX(string slider) { return Play.Get<GUITexture>(slider + "SliderTrack").transform.position.x; }
	/// <summary>
	/// The track width in pixels is divided by the 960-pixel screen width, so it is in the same
	/// screen-fraction units as the thumb and track x positions.
	/// </summary>
	static float TrackWidth(string slider) { return Play.Get<GUITexture>(slider + "SliderTrack").pixelInset.width / 960; }

	[Fact]
	public void OptionsSlidersAndSwitchesAreSavedByOkOnly()
	{
		Play.Boot();
		Play.Tap("ButtonOptions");
		float[] music = Play.RectOf("MusicLevelSliderTrack");
		// Rects are x, y, width, height, so y is the vertical middle of the music track.
		float y = music[1] + music[3] / 2;
		// A finger drags the thumb past the right end of the track: it stops at the end.
		Play.Do("touch " + Play.Center("MusicLevelSliderThumb") + " " + (music[0] + music[2] + 100) + " " + y);
		Assert.Equal(TrackX("MusicLevel") + TrackWidth("MusicLevel"), ThumbX("MusicLevel"), 2);
		// The mouse drags too, past the left end: it stops at the start.
		float[] sensitivity = Play.RectOf("SensivitySliderTrack");
		// The drag ends 50 pixels left of the sensitivity track.
		Play.Do("drag " + Play.Center("SensivitySliderThumb") + " " + (sensitivity[0] - 50) + " " + (sensitivity[1] + 10));
		Assert.Equal(TrackX("Sensivity"), ThumbX("Sensivity"), 3);
		// ...and within the track the thumb follows it.
		float[] sound = Play.RectOf("SoundFXSliderTrack");
		// The drag ends a quarter of the way along the sound track, which OK later saves as 0.25.
		Play.Do("drag " + Play.Center("SoundFXSliderThumb") + " " + (sound[0] + sound[2] / 4) + " " + (sound[1] + 10));
		Assert.Equal(TrackX("SoundFX") + TrackWidth("SoundFX") / 4, ThumbX("SoundFX"), 2);
		Play.Tap("ReverseControlSwitchTrack");
		Play.Tap("CameraSettingsSwitchTrack");
		Assert.Contains("[switch_on]", Play.Shown("ReverseControlSwitchTrack"));
		Assert.Contains("[switch_on]", Play.Shown("CameraSettingsSwitchTrack"));

		// OK saves music at the right end as 1, sensitivity at the left end as 0 and sound at a
		// quarter as 0.25. The two switches turned on store 1 for reverse control and 2 for the
		// camera option.
		Play.Tap("ButtonOK");
		Assert.NotNull(Play.Shown("ButtonPlay"));
		Assert.Equal(1, PlayerPrefs.GetFloat("MusicLevel"), 2);
		Assert.Equal(0, PlayerPrefs.GetFloat("SensitivityLevel"), 2);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("SoundLevel"), 2);
		Assert.Equal(1, PlayerPrefs.GetInt("isReverseControl"));
		Assert.Equal(2, PlayerPrefs.GetInt("CameraOption"));

		// Opening Options again shows the saved values; Cancel leaves them saved as they were.
		Play.Tap("ButtonOptions");
		Assert.Equal(TrackX("MusicLevel") + TrackWidth("MusicLevel"), ThumbX("MusicLevel"), 2);
		Assert.Contains("[switch_on]", Play.Shown("CameraSettingsSwitchTrack"));
		Play.Tap("CameraSettingsSwitchTrack");
		// A tap 5 pixels in from the left of the music track and the camera switch turned back off
		// are changes that Cancel must discard.
		Play.Do("tap " + (music[0] + 5) + " " + y);
		Play.Tap("ButtonCancel");
		Assert.Equal(1, PlayerPrefs.GetFloat("MusicLevel"), 2);
		Assert.Equal(2, PlayerPrefs.GetInt("CameraOption"));
	}

	[Fact]
	public void HowToHasFourPages()
	{
		Play.Boot();
		Play.Tap("ButtonHowTo");
		Assert.Contains("[howto_1]", Play.Shown("FrameHowTo"));
		Assert.Null(Play.Shown("ButtonBack"));
		// Pages 2 to 4 each show Back. Once page 4 is reached, Next is gone.
		for (int page = 2; page <= 4; page++)
		{
			Play.Tap("ButtonNext");
			Assert.Contains("[howto_" + page + "]", Play.Shown("FrameHowTo"));
			Assert.NotNull(Play.Shown("ButtonBack"));
		}
		Assert.Null(Play.Shown("ButtonNext"));
		Play.Tap("ButtonBack");
		Assert.Contains("[howto_3]", Play.Shown("FrameHowTo"));
		Assert.NotNull(Play.Shown("ButtonNext"));
		// Two more Backs from page 3 reach page 1, where Back is hidden again.
		Play.Tap("ButtonBack");
		Play.Tap("ButtonBack");
		Assert.Contains("[howto_1]", Play.Shown("FrameHowTo"));
		Assert.Null(Play.Shown("ButtonBack"));
	}

	[Fact]
	public void AircraftSelectionPlaysBuysOrWarns()
	{
		Play.Boot();
		Play.Tap("ButtonPlay");
		Assert.Contains("[aircraft1_playable]", Play.Shown("FrameAirCraft1"));
		Assert.Contains("[aircraft2_locked]", Play.Shown("FrameAirCraft2"));
		int mark = Play.Mark();
		Play.Tap("FrameAirCraft2");
		Assert.Contains("sound need_star volume 0.25", Play.Since(mark));
		Assert.Contains("[warning_more_stars]", Play.Shown("Warning2"));
		// After 76 frames the warning is no longer shown.
		EngineHost.Step(76);
		Assert.Null(Play.Shown("Warning2"));
		Play.Tap("ButtonCancel");

		// Coins and stars come from a flight.
		Play.FlyWholeRun();
		Play.Tap("ExitGO");
		EngineHost.Step(1);
		Assert.Equal("MainMenu01", EngineHost.LoadedSceneName);
		int coins = PlayerPrefs.GetInt("EarnedCoins");
		// A full run yields at least 50 coins, the amount taken later by the purchase.
		Assert.True(coins >= 50);
		Play.Tap("ButtonPlay");
		Assert.Contains("[aircraft2_purchasable]", Play.Shown("FrameAirCraft2"));
		Play.Tap("FrameAirCraft2");
		Assert.NotNull(Play.Shown("PopUpText"));
		// Cancel at its right end, clear of the frames that wake up as it closes: only its click sounds.
		float[] cancel = Play.RectOf("PopUpCancel");
		mark = Play.Mark();
		Play.Do("tap " + (cancel[0] + cancel[2] - 5) + " " + (cancel[1] + cancel[3] / 2));
		Assert.Null(Play.Shown("PopUpText"));
		// Only one sound line is written, the click: no purchase or warning sound plays.
		Assert.Equal(new[] { "sound click volume 0.25" }, Play.Since(mark).Where(l => l.StartsWith("sound")));
		Assert.Equal(coins, PlayerPrefs.GetInt("EarnedCoins"));

		// The selection aircraft's Transform is held first, and 60 frames are stepped so its
		// arrival animation has finished. The purchase must then start it again.
		Transform selected = Play.OnScreen("selectionAircraft2");
		EngineHost.Step(60);
		Assert.False(selected.animation.IsPlaying("SelectAC2_Coming"));
		Play.Tap("FrameAirCraft2");
		Play.Tap("PopUpOk");
		Assert.Null(Play.Shown("PopUpText"));
		// OK takes 50 coins, saves aircraft 2 as purchased (1) and turns its frame playable.
		Assert.Equal(coins - 50, PlayerPrefs.GetInt("EarnedCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("isAircraft2Purchased"));
		Assert.Contains("[aircraft2_playable]", Play.Shown("FrameAirCraft2"));
		// The aircraft on screen arrives again and turns.
		Assert.True(selected.animation.IsPlaying("SelectAC2_Coming"));
		Assert.True(selected.animation.IsPlaying("SelectAC_360"));

		mark = Play.Mark();
		Play.Tap("FrameAirCraft2");
		Assert.Contains("sound play volume 0.25", Play.Since(mark));
		// Tapping a playable frame plays the play sound, saves its number as SelectedCar and loads
		// the game scene with that aircraft cloned.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
		Assert.Equal("GameLevel03", EngineHost.LoadedSceneName);
		Assert.Equal("Aircraft2(Clone)", Play.Aircraft.name);
	}

	[Fact]
	public void MenuSceneShowsAircraftSwapsSelectionAndMovesDecoration()
	{
		Play.Boot();
		// The menu music at volume 0.5 is logged during boot itself, before any extra frame.
		Assert.Contains("sound music_menu volume 0.5", EngineHost.Log);
		EngineHost.Step(1);
		Transform menuAircraft = Play.OnScreen("menuAircraft");
		Assert.Equal("MenuAircraft1(Clone)", menuAircraft.name);
		Assert.True(menuAircraft.animation.IsPlaying("AC_Big_FLY Coming"));

		Play.Tap("ButtonPlay");
		// Play sends the menu aircraft away and sets up the selection platform.
		Assert.True(menuAircraft.animation.IsPlaying("AC_Big_FLY Going"));
		Assert.True(Play.OnScreen("selectionPlatform"));
		Transform rotorAircraft = Play.OnScreen("selectionAircraft3");
		EngineHost.Step(1);
		Assert.True(rotorAircraft.animation.IsPlaying("SelectAC3_Coming"));
		Assert.True(rotorAircraft.animation.IsPlaying("SelectAC3_Rotor"));
		// The rotor animation of selection aircraft 3 runs on layer 1 and loops, next to its
		// arrival animation.
		Assert.Equal(1, rotorAircraft.animation["SelectAC3_Rotor"].layer);
		Assert.Equal(WrapMode.Loop, rotorAircraft.animation["SelectAC3_Rotor"].wrapMode);

		// SelectedCar is changed before Cancel so the rebuilt menu aircraft is MenuAircraft3. The
		// selection objects are destroyed and convert to false.
		PlayerPrefs.SetInt("SelectedCar", 3);
		Play.Tap("ButtonCancel");
		Assert.False(Play.OnScreen("selectionPlatform"));
		Assert.False(rotorAircraft);
		Assert.Equal("MenuAircraft3(Clone)", Play.OnScreen("menuAircraft").name);
		EngineHost.Step(1);
		Assert.True(Play.OnScreen("menuAircraft").animation.IsPlaying("SelectAC3_Rotor"));

		Transform corridor1 = Play.Find("MenuCorridor1").transform, corridor2 = Play.Find("MenuCorridor2").transform;
		Quaternion cube = Play.Find("MenuCube").transform.rotation;
		// After 2600 frames, corridor 1 lies farther in z than corridor 2, the menu cube has
		// turned, the game cube moves faster than 40 in z and the propeller has a positive yaw.
		EngineHost.Step(2600);
		Assert.True(corridor1.position.z > corridor2.position.z);
		Assert.NotEqual(cube.y, Play.Find("MenuCube").transform.rotation.y);
		Assert.True(Play.Find("GameCube").rigidbody.velocity.z > 40);
		Assert.True(Play.Find("MenuPropeller").transform.rotation.eulerAngles.y > 0);
	}

	[Fact]
	public void AircraftFramesFollowStarsCoinsAndPurchases()
	{
		Play.Boot();
		// These prefs are set after boot but before opening the selection, so the frames are built
		// from them: 1 star, 60 coins and aircraft 4 already bought.
		PlayerPrefs.SetInt("CurrentStars", 1);
		PlayerPrefs.SetInt("EarnedCoins", 60);
		PlayerPrefs.SetInt("isAircraft4Purchased", 1);
		PlayerPrefs.SetInt("isAircraft4AvailableToPurchase", 2);
		Play.Tap("ButtonPlay");
		Assert.Contains("[aircraft2_purchasable]", Play.Shown("FrameAirCraft2"));
		Assert.Contains("[aircraft3_locked]", Play.Shown("FrameAirCraft3"));
		Assert.Equal("warning_more_stars", Play.Get<GUITexture>("Warning3").texture.name);
		Assert.Contains("[aircraft4_playable]", Play.Shown("FrameAirCraft4"));
		Play.Tap("ButtonCancel");

		// At 3 stars aircraft 3 is still locked, but its warning changes from stars to coins, and
		// a tap plays need_coin.
		PlayerPrefs.SetInt("CurrentStars", 3);
		Play.Tap("ButtonPlay");
		Assert.Contains("[aircraft3_locked]", Play.Shown("FrameAirCraft3"));
		Assert.Equal("warning_more_coins", Play.Get<GUITexture>("Warning3").texture.name);
		int mark = Play.Mark();
		Play.Tap("FrameAirCraft3");
		Assert.Contains("sound need_coin volume 0.25", Play.Since(mark));
		Assert.NotNull(Play.Shown("Warning3"));
	}

	[Fact]
	public void OptionsLoadAndSaveRoundTrip()
	{
		Play.Boot();
		// Values saved before Options opens are loaded into the sliders and switches, and OK
		// writes them back unchanged to three decimals.
		PlayerPrefs.SetFloat("SoundLevel", 0.3f);
		PlayerPrefs.SetFloat("SensitivityLevel", 0.8f);
		PlayerPrefs.SetFloat("MusicLevel", 0.1f);
		PlayerPrefs.SetInt("isReverseControl", 1);
		PlayerPrefs.SetInt("CameraOption", 1);
		Play.Tap("ButtonOptions");
		Play.Tap("ButtonOK");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("SoundLevel"), 3);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("SensitivityLevel"), 3);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("MusicLevel"), 3);
		Assert.Equal(1, PlayerPrefs.GetInt("isReverseControl"));
		Assert.Equal(1, PlayerPrefs.GetInt("CameraOption"));
	}
}
