/*
 * Drives the game end to end through xUnit facts on the UnityEngine stubs. Each fact starts a
 * session with Play.Boot, Play.StartGame or Play.StartFlight. It then feeds in host commands,
 * keys, tilt, taps and mouse state and advances frames with EngineHost.Step. It checks loaded
 * scenes, PlayerPrefs, static state on ControllerXCode and GameLogic, objects found by tag, what
 * is on screen and the lines in EngineHost.Log. Play.Mark and Play.Since bracket the log so that a
 * check sees only lines written after a point. Destroyed objects are tested with Assert.False
 * through Object's implicit bool conversion.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	[Fact]
	public void HostCommandsDriveTheScenes()
	{
		// Right after boot the game has stored "Started" under UnityState, before any host command
		// is sent.
		Play.Boot();
		Assert.Equal("Started", PlayerPrefs.GetString("UnityState"));
		// Host inputs 12 and 11 show and hide the selection platform.
		Play.Do("input 12");
		Assert.True(Play.OnScreen("selectionPlatform"));
		Play.Do("input 11");
		Assert.False(Play.OnScreen("selectionPlatform"));

		// A new player, who never picked an aircraft, flies aircraft 1 with its one slot, placed, which a pick-up fills.
		Play.Do("input 1");
		// Input 1 loads level 1 and leaves time running at scale 1. After 20 frames, level 1 is
		// also saved under UnityLoadedLevel.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		EngineHost.Step(20);
		Assert.Equal(1, PlayerPrefs.GetInt("UnityLoadedLevel"));
		Assert.Equal(1, Play.Showing("bonus_empty"));
		// The bonus slot sits in the right half of the stub's default 960-pixel-wide screen, so
		// its left edge is past 480.
		Assert.True(Play.RectOf("Bonus")[0] > 480);
		// The target is one unit past the last bonus lying within 0.5 of the centre line, so a
		// straight flight along x 0 picks it up and fills the single slot.
		Play.FlyTo(Play.Bonuses().Last(b => System.Math.Abs(b.position.x) < 0.5f).position.z + 1);
		Assert.Equal(0, Play.Showing("bonus_empty"));
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("ERROR"));
		// Input 3 sets the time scale to 0 and input 4 sets it back to 1.
		Play.Do("input 3");
		Assert.Equal(0, Time.timeScale);
		Play.Do("input 4");
		Assert.Equal(1, Time.timeScale);
		// Input 7 asks for calibration. Inputs 13 and 14 set and clear the turn request.
		Play.Do("input 7");
		Assert.True(ControllerXCode.sciptAircraftController.needCalibration);
		Play.Do("input 13");
		Assert.True(ControllerXCode.sciptAircraftController.needTurnAction);
		Play.Do("input 14");
		Assert.False(ControllerXCode.sciptAircraftController.needTurnAction);
		// The mark is taken before inputs 10, 9 and 8, so Since sees only the lines they write: a
		// time-bonus use, a rocket launch and the lit shield.
		int mark = Play.Mark();
		Play.Do("input 10");
		Play.Do("input 9");
		Play.Do("input 8");
		Assert.True(Play.Aircraft.Find("Shield").light.enabled);
		Assert.Contains("Use TimeBonus", Play.Since(mark));
		Assert.Contains("Rocket is launced", Play.Since(mark));
		EngineHost.Step(50);
		// After 50 more frames, input 5 puts the aircraft back at its start z of 5.
		Play.Do("input 5");
		Assert.Equal(5, Play.Aircraft.position.z);
		// Input 6 first loads MenuEntry00, which gives way to MainMenu01 within five frames, and
		// saves level 2 under UnityLoadedLevel.
		Play.Do("input 6");
		Assert.Equal("MenuEntry00", EngineHost.LoadedSceneName);
		EngineHost.Step(5);
		Assert.Equal("MainMenu01", EngineHost.LoadedSceneName);
		Assert.Equal(2, PlayerPrefs.GetInt("UnityLoadedLevel"));
		// Input 2 from the menu loads GameLevel03 with time at scale 1.
		Play.Do("input 2");
		Assert.Equal("GameLevel03", EngineHost.LoadedSceneName);
		Assert.Equal(1, Time.timeScale);
		mark = Play.Mark();
		// Input 15 is outside the recognised set and only logs the error line.
		Play.Do("input 15");
		Assert.Contains("Error - unrecognized input type", Play.Since(mark));
	}

	[Fact]
	public void DebugKeysSendTheCommandsAndAxesFly()
	{
		// With Boot(true), as the checks below show, keys act as host commands: 1 and Fire1 show
		// the platform, and Fire2 and 2 hide it.
		Play.Boot(true);
		Play.Do("key 1");
		Assert.True(Play.OnScreen("selectionPlatform"));
		Play.Do("key Fire2");
		Assert.False(Play.OnScreen("selectionPlatform"));
		Play.Do("key Fire1");
		Assert.True(Play.OnScreen("selectionPlatform"));
		Play.Do("key 2");
		Assert.False(Play.OnScreen("selectionPlatform"));

		Play.StartFlight();
		EngineHost.Step(20);
		// After 20 frames of flight, key 3 restarts the run, so z lands back between 5 and 6.
		Play.Do("key 3");
		Assert.InRange(Play.Aircraft.position.z, 5, 6);
		EngineHost.Step(20);
		// Keys 0 and 4 pause and resume through ControllerXCode.isGamePaused.
		Play.Do("key 0");
		Assert.True(ControllerXCode.isGamePaused);
		Play.Do("key 4");
		Assert.False(ControllerXCode.isGamePaused);
		// The key state is read during a frame, so each change needs a Step before the turn
		// request follows it: held "t" sets needTurnAction and released "t" clears it.
		EngineHost.SetKey("t", true);
		EngineHost.Step(1);
		Assert.True(ControllerXCode.sciptAircraftController.needTurnAction);
		EngineHost.SetKey("t", false);
		EngineHost.Step(1);
		Assert.False(ControllerXCode.sciptAircraftController.needTurnAction);
		Play.Do("key 7");
		Assert.True(Play.Aircraft.Find("Shield").light.enabled);

		// The tilt is not read; the axes are.
		Play.Do("tilt 0.5 -1 0");
		EngineHost.Step(20);
		float x = Play.Aircraft.position.x;
		EngineHost.Step(20);
		Assert.Equal(x, Play.Aircraft.position.x, 1);
		Play.Do("axis 0.1 0");
		EngineHost.Step(40);
		Assert.True(Play.Aircraft.position.x > x + 0.3f);
	}

	[Fact]
	public void GameStartsWithTheSelectedAircraftAndSavedState()
	{
		Play.Boot();
		// These prefs are written before input 2 starts the game, which reads them: three stars,
		// music at 0.7, camera option 2 and aircraft 2.
		PlayerPrefs.SetInt("CurrentStars", 3);
		PlayerPrefs.SetFloat("MusicLevel", 0.7f);
		PlayerPrefs.SetInt("CameraOption", 2);
		PlayerPrefs.SetInt("SelectedCar", 2);
		Play.Do("input 2");
		Assert.Equal("Aircraft2(Clone)", Play.Aircraft.name);
		Assert.Equal(new Vector3(0, 1.5f, 5).ToString(), Play.Aircraft.position.ToString());
		Assert.Contains("sound music_game_2 volume 0.7", EngineHost.Log);
		// Aircraft 2 flies at speed 16. Camera option 2 sets the cull distance of layer 10 to 62.
		Assert.Equal(3, PlayerPrefs.GetInt("userGameLife"));
		Assert.Equal(16, ControllerXCode.sciptAircraftController.speedAircraft);
		Assert.Equal(2, ControllerXCode.cameraOption);
		Assert.Equal(62, ControllerXCode.currentCamera.transform.camera.layerCullDistances[10]);
		foreach (string shown in new[] { "Coin", "CoinCounter", "Pause", "Rotation", "DistanceBarEmpty", "DistanceBarFull" })
			Assert.NotNull(Play.Shown(shown));
		// The five star icons split as 3 on and 2 off to match CurrentStars 3. Aircraft 2 shows
		// two empty bonus slots, where aircraft 1 showed one.
		Assert.Equal(3, Play.Showing("star_on"));
		Assert.Equal(2, Play.Showing("star_off"));
		Assert.Equal(2, Play.Showing("bonus_empty"));

		// Index 7 is out of range: the restart logs the error and falls back to aircraft 1 and its
		// music, still at volume 0.7.
		PlayerPrefs.SetInt("SelectedCar", 7);
		Play.Do("input 5");
		Assert.Equal("Aircraft1(Clone)", Play.Aircraft.name);
		Assert.Contains("ERROR - Game selected car index is 7", EngineHost.Log);
		Assert.Contains("sound music_game_1 volume 0.7", EngineHost.Log);
	}

	[Fact]
	public void TiltSteersTheAircraftAndButtonsCalibrateAndTurn()
	{
		Play.StartGame(1);
		EngineHost.Step(20);
		// The expected gain assumes speed 16 and counts 10 steps as 0.2 s, the stub's 0.02 s frame
		// time each: z rises by 3.2, checked to two decimals, while x stays at 0.
		float z = Play.Aircraft.position.z;
		EngineHost.Step(10);
		Assert.Equal(z + 16 * 0.2f, Play.Aircraft.position.z, 2);
		Assert.Equal(0, Play.Aircraft.position.x, 3);
		// The saved distance trails the aircraft's z by no more than 0.5.
		Assert.InRange(PlayerPrefs.GetFloat("DistanceTraveled"), Play.Aircraft.position.z - 0.5f, Play.Aircraft.position.z);

		// A slight right tilt moves x past 0.2 and gives a yaw of 1 to 45 degrees. Roll reads 315
		// to 359 because eulerAngles wraps a negative roll into 0–360.
		Play.Do("tilt 0.05 -1 0");
		EngineHost.Step(50);
		Vector3 turn = Play.Aircraft.rotation.eulerAngles;
		Assert.True(Play.Aircraft.position.x > 0.2f);
		Assert.InRange(turn.y, 1, 45);
		Assert.InRange(turn.z, 315, 359);

		// Sensitivity 2 doubles each angle; it does not compound up to the limits.
		Play.Do("tilt 0.05 -1 0.05");
		EngineHost.Step(50);
		Vector3 once = Play.Aircraft.rotation.eulerAngles;
		ControllerAircraft steering = ControllerXCode.sciptAircraftController;
		steering.sensitivityPitch = steering.sensitivityYaw = steering.sensitivityRoll = 2;
		EngineHost.Step(50);
		Vector3 twice = Play.Aircraft.rotation.eulerAngles;
		Assert.Equal(2 * Play.Signed(once.x), Play.Signed(twice.x), 1);
		Assert.Equal(2 * Play.Signed(once.y), Play.Signed(twice.y), 1);
		Assert.Equal(2 * Play.Signed(once.z), Play.Signed(twice.z), 1);
		// Tilting the other way mirrors the yaw into the 315–359 range.
		Play.Do("tilt -0.05 -1 0");
		EngineHost.Step(50);
		Assert.InRange(Play.Aircraft.rotation.eulerAngles.y, 315, 359);

		// A hard tilt to one side and back: the walls hold the aircraft, with a spark.
		int mark = Play.Mark();
		// After 300 frames of full tilt, x is held at exactly 2 to three decimals. Levelling
		// brings it back inside −2 to 2, and a wall spark sound was logged since the mark.
		Play.Do("tilt 1 -1 0");
		EngineHost.Step(300);
		Assert.Equal(2, Play.Aircraft.position.x, 3);
		Play.Do("tilt 0 -1 0");
		EngineHost.Step(50);
		Assert.InRange(Play.Aircraft.position.x, -2, 2);
		Assert.Contains(Play.Since(mark), l => l.StartsWith("sound wall_spark_"));

		mark = Play.Mark();
		// A right tap at 480, 320, the middle of the default 960 by 640 screen, sends Input7. The
		// calibrated warning it shows is gone 40 frames later.
		Play.Do("rtap 480 320");
		Assert.Contains("get Input7", Play.Since(mark));
		Assert.NotNull(Play.Shown("CalibratedWarning"));
		EngineHost.Step(40);
		Assert.Null(Play.Shown("CalibratedWarning"));

		// Center gives "x y" as text. Holding the mouse there for two frames sets the turn request
		// and swaps the button texture, and one frame after release the request is cleared.
		string[] turnButton = Play.Center("Rotation").Split(' ');
		EngineHost.SetMousePosition(float.Parse(turnButton[0]), float.Parse(turnButton[1]));
		EngineHost.SetMouseButton(0, true);
		EngineHost.Step(2);
		Assert.True(ControllerXCode.sciptAircraftController.needTurnAction);
		Assert.Contains("[button_turn_over]", Play.Shown("Rotation"));
		EngineHost.SetMouseButton(0, false);
		EngineHost.Step(1);
		Assert.False(ControllerXCode.sciptAircraftController.needTurnAction);
	}

	[Fact]
	public void CameraFollowsWithinItsBoxAndShowsYouWonAfterTheFinish()
	{
		Play.StartGame(1);
		EngineHost.Step(30);
		Transform cam = ControllerXCode.currentCamera.transform;
		// After 30 frames the camera trails the aircraft by 4 along z.
		Assert.Equal(Play.Aircraft.position.z - 4, cam.position.z, 3);
		// At tilt 0.3 the aircraft passes x 1.65, but the camera stops at 1.65, the edge of its
		// follow box.
		Play.Do("tilt 0.3 -1 0");
		EngineHost.Step(100);
		Assert.True(Play.Aircraft.position.x > 1.65f);
		Assert.Equal(1.65f, cam.position.x, 3);

		// The finish flag is set directly. The title is still absent after 99 frames and shown
		// after 101, so at the stub frame time it appears between 1.98 s and 2.02 s. Meanwhile the
		// camera has moved 1 to 5 units ahead.
		ControllerXCode.isGameFinished = true;
		float z = cam.position.z;
		EngineHost.Step(99);
		Assert.Null(Play.Shown("YouWonTitle"));
		EngineHost.Step(2);
		Assert.NotNull(Play.Shown("YouWonTitle"));
		Assert.InRange(cam.position.z, z + 1, z + 5);
	}

	[Fact]
	public void CorridorsAreBuiltAheadWithNumberedEntrancesAndRemovedBehind()
	{
		Play.StartGame(1);
		// Only the first corridor exists at start. After z 30, the next one stands one
		// SectorLength ahead with entrance SectorEnterance1.
		Assert.Single(Tagged("Corridor"));
		Play.FlyTo(30);
		EngineHost.Step(1);
		Assert.Equal(new[] { 0f, Scenes.SectorLength }, Tagged("Corridor").Select(c => c.transform.position.z).OrderBy(z => z));
		Assert.Equal("SectorEnterance1", Tagged("SectorEnterance").Single(e => e.transform.position.z == Scenes.SectorLength).name);
		// At z 440 only two corridors remain, starting 206 apart at 412 and 618. The earlier ones
		// are gone, and the one entrance at positive z is numbered 3.
		Play.FlyTo(440);
		EngineHost.Step(1);
		Assert.Equal(new[] { 412f, 618 }, Tagged("Corridor").Select(c => c.transform.position.z).OrderBy(z => z));
		Assert.Equal(new[] { "SectorEnterance3" }, Tagged("SectorEnterance").Where(e => e.transform.position.z > 0).Select(e => e.name));
	}

	static float[] CoinSetZ()
	{
		// Coin sets are untagged, so they are picked out of the untagged objects by name.
		return Tagged("Untagged").Where(g => g.name.StartsWith("CoinSet")).Select(g => g.transform.position.z).ToArray();
	}

	[Fact]
	public void CoinsAndBonusesAreMadeAheadAndRemovedOncePassed()
	{
		Play.StartGame(1);
		// At start no coin set lies beyond z 320. After flying to 300, some do, and none are left
		// more than 30 units behind 300.
		Assert.True(CoinSetZ().Max() <= 320);
		Assert.True(Play.Bonuses().Any());
		Play.FlyTo(300);
		Assert.True(CoinSetZ().Max() > 320);
		Assert.True(CoinSetZ().Min() > 300 - 10 - 20);
		// Bonuses have also been made past 330 by the time the aircraft reaches 300.
		float lastBonus = Play.Bonuses().Max(b => b.position.z);
		Assert.True(lastBonus > 330);
	}

	static GameObject Gate(int sector, string name)
	{
		// Gates are told apart by sector through their parent, so sector 6 means a parent named
		// "S6_Gates". Single throws unless exactly one gate matches.
		return Tagged("Gate").Single(g => g.name == name && g.transform.parent.name == "S" + sector + "_Gates");
	}

	[Fact]
	public void GatesGetCollidersAndAnimationsThatPlayWhenNearAndVisible()
	{
		Play.StartGame(1);
		EngineHost.Step(1);
		// Sector 1 gates carry a trigger BoxCollider and sector 6 gates a trigger MeshCollider.
		// Sector 11 gates have no MeshCollider and start with their animation off.
		Assert.True(((Collider)Gate(1, "Gate01.").GetComponent(typeof(BoxCollider))).isTrigger);
		Assert.True(((Collider)Gate(6, "Gate01.").GetComponent(typeof(MeshCollider))).isTrigger);
		Assert.Null(Gate(11, "Gate01.").GetComponent(typeof(MeshCollider)));
		Assert.False(Gate(11, "Gate01.").animation.enabled);

		// The Where filter relies on Component's implicit bool conversion, so a missing
		// GateAnimation counts as false.
		GameObject animated = Tagged("Gate").Where(g => g.GetComponent(typeof(GateAnimation))).OrderBy(g => g.transform.position.z).First();
		GateAnimation gateAnimation = (GateAnimation)animated.GetComponent(typeof(GateAnimation));
		// The script turns on by 55 units ahead, but its clip starts playing only by 29 ahead.
		Assert.False(gateAnimation.enabled);
		Play.FlyTo(animated.transform.position.z - 55);
		EngineHost.Step(1);
		Assert.True(gateAnimation.enabled);
		Assert.False(animated.animation.IsPlaying(animated.animation.clip.name));
		Play.FlyTo(animated.transform.position.z - 29);
		EngineHost.Step(1);
		Assert.True(animated.animation.IsPlaying(animated.animation.clip.name));

		// The nearest pipe's collider stays off until the aircraft is 50 units away. Then the
		// collider and the parent's animation are both on.
		GameObject pipe = Tagged("Pipe").OrderBy(p => p.transform.position.z).First();
		Assert.False(pipe.transform.collider.enabled);
		Play.FlyTo(pipe.transform.position.z - 50);
		EngineHost.Step(1);
		Assert.True(pipe.transform.collider.enabled);
		Assert.True(pipe.transform.parent.animation.enabled);

		// A sector 11 gate comes alive 50 units ahead. Ten units past it, its animation and
		// collider are switched off again.
		GameObject late = Gate(11, "Gate01.");
		Play.FlyTo(late.transform.position.z - 50);
		EngineHost.Step(1);
		Assert.True(late.animation.enabled);
		Play.FlyTo(late.transform.position.z + 10);
		EngineHost.Step(1);
		Assert.False(late.animation.enabled);
		Assert.False(late.transform.collider.enabled);
	}

	[Fact]
	public void PickUpsRaiseCountersFillSlotsAndVanish()
	{
		Play.StartGame(2);
		// The nearest coin within 0.3 of the centre line lies in the straight path, so flying to
		// 320 must destroy it.
		GameObject coin = Tagged("Coin").Where(c => System.Math.Abs(c.transform.position.x) < 0.3f).OrderBy(c => c.transform.position.z).First();
		int mark = Play.Mark();
		Play.FlyTo(320);
		Assert.False(coin);
		// At least one coin sound is logged, but no more than coinCounter − 1, so the counter is
		// always above the number of sound lines.
		int sounds = Play.Since(mark).Count(l => l.StartsWith("sound coin"));
		Assert.InRange(sounds, 1, GameLogic.coinCounter - 1);
		// The counter's on-screen text is quoted, so the item after the first double quote is its
		// value.
		Assert.Equal(GameLogic.coinCounter.ToString(), Play.Shown("CoinCounter").Split('"')[1]);
		// Three or more bonuses of any kind fill every slot of aircraft 2. No centre-line bonus is
		// left behind the aircraft, and at least one weapon was earned.
		int bonuses = PlayerPrefs.GetInt("EarnedShields") + PlayerPrefs.GetInt("EarnedTimes") + PlayerPrefs.GetInt("EarnedWeapons");
		Assert.True(bonuses >= 3);
		Assert.Equal(0, Play.Showing("bonus_empty"));
		Assert.DoesNotContain(Play.Bonuses(), b => b.position.z < Play.Aircraft.position.z - 1 && System.Math.Abs(b.position.x) < 0.5f);
		Assert.True(PlayerPrefs.GetInt("EarnedWeapons") > 0);
	}

	[Fact]
	public void CrashCostsALifeThenEndsTheGame()
	{
		Play.Boot();
		// With one star and aircraft 1, the run goes down the middle to 213. It then drifts
		// slightly right until 268 so that it meets gate 1.
		PlayerPrefs.SetInt("CurrentStars", 1);
		PlayerPrefs.SetInt("SelectedCar", 1);
		Play.Do("input 2");
		GameObject gate = Gate(1, "Gate01.");
		Play.FlyTo(213);
		Play.Do("tilt 0.03 -1 0");
		int mark = Play.Mark();
		Play.FlyTo(268);
		Play.Do("tilt 0 -1 0");
		EngineHost.Step(1);
		// The first crash plays its sound, destroys the gate, drops userGameLife to 0, shows all
		// five stars off and empties bonus slot 1, but the player lives.
		Assert.Contains("sound crash volume 0.25", Play.Since(mark));
		Assert.False(gate);
		Assert.Equal(0, PlayerPrefs.GetInt("userGameLife"));
		Assert.Equal(5, Play.Showing("star_off"));
		Assert.Equal("", PlayerPrefs.GetString("CurrentBonus1"));
		Assert.True(ControllerXCode.isUserAlive);

		// Straight on into the next gate on that side, with no life left.
		Play.FlyTo(480);
		// Flying on into the next gate with no life left kills the player. One frame later the
		// aircraft is destroyed, the life count is −1, and the game-over title and restart button
		// are shown.
		Assert.False(ControllerXCode.isUserAlive);
		Assert.Contains("sound die volume 0.25", EngineHost.Log);
		EngineHost.Step(1);
		Assert.False(Play.Aircraft);
		Assert.Equal(-1, PlayerPrefs.GetInt("userGameLife"));
		Assert.NotNull(Play.Shown("GameOverTitle"));
		Assert.NotNull(Play.Shown("RestartGO"));
	}

	[Fact]
	public void SectorsSetSpeedsWinStarsAndFinish()
	{
		Play.Boot();
		Play.StartFlight();
		// Each pass lands one unit inside sector n's start, at n × SectorLength + 1, and checks
		// EnteredSector, the speed at index n − 1, the sector sound and the star count. For
		// example, sector 6 gives 2 stars and sector 9 gives 4.
		float[] speeds = Play.Logic.aircraftSpeedOfEachSector;
		for (int sector = 1; sector <= 12; sector++)
		{
			Play.FlyTo(sector * Scenes.SectorLength + 1);
			EngineHost.Step(1);
			Assert.Equal(sector, PlayerPrefs.GetInt("EnteredSector"));
			Assert.Equal(speeds[sector - 1], ControllerXCode.sciptAircraftController.speedAircraft);
			Assert.Contains("sound sector_" + sector + " volume 0.25", EngineHost.Log);
			int stars = sector >= 11 ? 5 : sector >= 9 ? 4 : sector >= 7 ? 3 : sector >= 5 ? 2 : sector >= 2 ? 1 : 0;
			Assert.Equal(stars, PlayerPrefs.GetInt("CurrentStars"));
		}
		// The five vibrations match the five sectors (2, 5, 7, 9 and 11) where the star count
		// rises.
		Assert.Equal(5, EngineHost.Log.Count(l => l == "vibrate"));
		// Passing 13 sector lengths finishes the game and leaves only objects named Corridor under
		// that tag. Within 200 frames the aircraft is removed and YouWonTitle is shown.
		Play.FlyTo(13 * Scenes.SectorLength + 1);
		Assert.True(ControllerXCode.isGameFinished);
		Assert.All(Tagged("Corridor"), c => Assert.StartsWith("Corridor", c.name));
		EngineHost.Step(200);
		Assert.False(Play.Aircraft);
		Assert.NotNull(Play.Shown("YouWonTitle"));
	}

	static void TapSlot(string texture)
	{
		// Screen lines name their texture in brackets, so the first line showing that slot texture
		// is tapped at its centre.
		Play.Do("tap " + Play.CenterIn(EngineHost.ScreenLines().First(l => l.Contains("[" + texture + "]"))));
	}

	[Fact]
	public void BonusSlotsFireSlowTimeAndShield()
	{
		Play.StartGame(3);
		// Aircraft 3 stops 40 units before the sector 2 gate. The slots are reset and filled with
		// one time, one shield and one weapon bonus, and one frame lets them show.
		GameObject gate = Gate(2, "Gate01.");
		Play.FlyTo(gate.transform.position.z - 40);
		Play.Logic.BonusControllerScript.ResetBonuses();
		Transform[] bonuses = Play.Bonuses();
		Play.Logic.EarnTime(bonuses[0]);
		Play.Logic.EarnShield(bonuses[1]);
		Play.Logic.EarnWeapon(bonuses[2]);
		EngineHost.Step(1);

		// Rockets, three for aircraft 3, fly ahead of the aircraft and blow up the gate in its way.
		Play.Aircraft.position = new Vector3(gate.transform.position.x, 1.5f, Play.Aircraft.position.z);
		int mark = Play.Mark();
		// Within 12 frames three rockets are launched and the aircraft's take plays at speed −1.
		// Flying past the gate finds it destroyed by an explosion, with the player alive.
		TapSlot("bonus_weapon");
		EngineHost.Step(12);
		Assert.Equal(3, Play.Since(mark).Count(l => l == "Rocket is launced"));
		Assert.Equal(-1, Play.Aircraft.animation["C4D Animation Take"].speed);
		Play.FlyTo(gate.transform.position.z + 2);
		Assert.False(gate);
		Assert.Contains("sound rocket_explosion volume 0.25", Play.Since(mark));
		Assert.True(ControllerXCode.isUserAlive);

		// The shield lets the aircraft through a gate for about two seconds.
		TapSlot("bonus_shield");
		Assert.True(Play.Aircraft.Find("Shield").light.enabled);
		GameObject next = Tagged("Gate").Where(g => g.transform.position.z > Play.Aircraft.position.z + 5).OrderBy(g => g.transform.position.z).First();
		Play.Aircraft.position = next.transform.position - new Vector3(0, 0, 1);
		mark = Play.Mark();
		EngineHost.Step(10);
		Assert.DoesNotContain("User chrashed", Play.Since(mark));
		EngineHost.Step(140);
		Assert.False(Play.Aircraft.Find("Shield").light.enabled);

		// Time slows the game and the music, adds heartbeat and blur; a second use waits for it.
		Play.Aircraft.position = new Vector3(0, 1.5f, Play.Aircraft.position.z);
		// Input 9 asks for the time bonus again while it is active, which logs "TimeBonus is in
		// USE". The after-use line shows up by 420 frames, and by 820 time, pitch and blur are
		// back to normal.
		TapSlot("bonus_time");
		Play.Do("input 9");
		EngineHost.Step(20);
		Assert.True(Time.timeScale < 1);
		Assert.True(ControllerXCode.audioSourceMusicGame.pitch < 1);
		Assert.True(ControllerXCode.audioSourceHeartBeatGame.volume > 0);
		Assert.True(ControllerXCode.currentCameraMotionBlur.enabled);
		Assert.Contains("TimeBonus is in USE", EngineHost.Log);
		EngineHost.Step(400);
		Assert.Contains("Use Time Bonus After Usage", EngineHost.Log);
		EngineHost.Step(400);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, ControllerXCode.audioSourceMusicGame.pitch, 3);
		Assert.False(ControllerXCode.currentCameraMotionBlur.enabled);
	}

	[Fact]
	public void PauseResumeRestartAndExit()
	{
		Play.StartGame(1);
		Play.FlyTo(100);
		Assert.True(GameLogic.coinCounter > 0);
		Assert.Equal(GameLogic.coinCounter.ToString(), Play.Shown("CoinCounter").Split('"')[1]);
		// The bar's width scales distance to the 960-pixel screen over 2690 units, so a distance
		// of 100 gives 100 / 2690 × 960 ≈ 35.7, compared to the nearest whole pixel.
		Assert.Equal(PlayerPrefs.GetFloat("DistanceTraveled") / 2690 * 960, Play.RectOf("DistanceBarFull")[2], 0);
		// Tapping Pause saves the coin count, stops time and swaps the pause button for the menu,
		// and 10 frames leave z unchanged.
		Play.Tap("Pause");
		Assert.Equal(GameLogic.coinCounter, PlayerPrefs.GetInt("EarnedCoins"));
		Assert.Equal(0, Time.timeScale);
		foreach (string shown in new[] { "PausedTitle", "Resume", "Restart", "Exit" }) Assert.NotNull(Play.Shown(shown));
		Assert.Null(Play.Shown("Pause"));
		float z = Play.Aircraft.position.z;
		EngineHost.Step(10);
		Assert.Equal(z, Play.Aircraft.position.z);
		// Resume brings time back to 1 and the pause button back on screen.
		Play.Tap("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Play.Shown("PausedTitle"));
		Assert.NotNull(Play.Shown("Pause"));

		Play.FlyTo(200);
		// An application pause also saves the coin count.
		Play.Do("pause-app");
		Assert.Equal(GameLogic.coinCounter, PlayerPrefs.GetInt("EarnedCoins"));

		// A restart from the pause screen begins a new run that builds its map again.
		Play.Tap("Pause");
		// A restart puts z back at about 5, unpaused. Coin sets past 400 after flying there show
		// the map was rebuilt.
		Play.Tap("Restart");
		Assert.Equal(5, Play.Aircraft.position.z, 0);
		Assert.False(ControllerXCode.isGamePaused);
		Play.FlyTo(400);
		Assert.Contains(Tagged("Untagged"), g => g.name.StartsWith("CoinSet") && g.transform.position.z > 400);

		Play.Tap("Pause");
		// Exit passes through MenuEntry00 and reaches MainMenu01 one frame later.
		Play.Tap("Exit");
		Assert.Equal("MenuEntry00", EngineHost.LoadedSceneName);
		EngineHost.Step(1);
		Assert.Equal("MainMenu01", EngineHost.LoadedSceneName);
	}

	[Fact]
	public void EffectsExpireLightPulseRotorLoopsSoundsPlayOnceAndWallsSpark()
	{
		Play.StartGame(1);
		// Earning a shield spawns its explosion effect, which is removed within 50 frames.
		Play.Logic.EarnShield(Play.Bonuses()[0]);
		EngineHost.Step(1);
		Assert.NotNull(Play.Find("ExplosionShieldBonus(Clone)"));
		EngineHost.Step(50);
		Assert.Null(Play.Find("ExplosionShieldBonus(Clone)"));

		// After 51 frames the destructor removes the parent but first detaches the child, which
		// survives without a parent. The stub's parent setter keeps the child's world position.
		GameObject parent = new GameObject("Parent");
		GameObject child = new GameObject("Child");
		child.transform.parent = parent.transform;
		((TimedObjectDestructor)parent.AddComponent(typeof(TimedObjectDestructor))).detachChildren = true;
		EngineHost.Step(51);
		Assert.False(parent);
		Assert.True(child);
		Assert.Null(child.transform.parent);

		// A coin's light pulses with the sine of Time.time, checked to four decimals.
		Light coinLight = Tagged("Coin").First().transform.light;
		Assert.Equal(Mathf.Sin(Time.time), coinLight.intensity, 4);

		// The rotor's take loops and is playing.
		Animation rotor = Play.Aircraft.Find("Rotor").animation;
		Assert.Equal(WrapMode.Loop, rotor.wrapMode);
		Assert.True(rotor.IsPlaying("C4D Animation Take"));

		Transform enterance = Tagged("SectorEnterance").First().transform;
		int mark = Play.Mark();
		// With onlyPlayOnce set, two trigger messages give one entrance sound.
		enterance.SendMessage("OnTriggerEnter", Play.Aircraft.collider);
		enterance.SendMessage("OnTriggerEnter", Play.Aircraft.collider);
		Assert.Single(Play.Since(mark), l => l == "sound sector_enter volume 1");
		((PlaySoundOnTrigger)enterance.GetComponent(typeof(PlaySoundOnTrigger))).onlyPlayOnce = false;
		// After onlyPlayOnce is cleared on the component, a third message plays the sound again,
		// for two in all.
		enterance.SendMessage("OnTriggerEnter", Play.Aircraft.collider);
		Assert.Equal(2, Play.Since(mark).Count(l => l == "sound sector_enter volume 1"));

		// Against the right wall and across to the left one: one spark each.
		mark = Play.Mark();
		// Each wall gives one spark: one over 60 frames against the right wall. Then the loop
		// steps one frame at a time until x reaches −2, or 200 frames pass, before counting the
		// second spark.
		Play.Do("tilt 0.3 -1 0");
		EngineHost.Step(60);
		Assert.Single(Play.Since(mark), l => l.StartsWith("sound wall_spark_"));
		Play.Do("tilt -0.3 -1 0");
		for (int i = 0; i < 200 && Play.Aircraft.position.x > -2; i++) EngineHost.Step(1);
		Assert.Equal(2, Play.Since(mark).Count(l => l.StartsWith("sound wall_spark_")));
	}
}
