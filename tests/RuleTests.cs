/*
 * Checks game rules directly on components. Gate-name parsing and random gate choice are tested on
 * a bare ControllerGate; the other tests cover bonus slot filling in PlayerPrefs, the weapon
 * state, star awards by sector, tilt calibration and map clean-up. Components are either added to
 * new GameObjects after Play.Boot, or reached through the game scene. Play.StartGame or an "input
 * 2" command loads that scene with the saved SelectedCar. Private state is read by reflection
 * through Play.Field.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void GateNamesGiveSectorLevelAndGateNumber()
	{
		Play.Boot();
		ControllerGate gates = (ControllerGate)new GameObject("Gates").AddComponent(typeof(ControllerGate));
		// The sector number is the digits after S, and a name without that prefix gives 0. For
		// levels, sectors 1 and 5 give 1, 6 and 10 give 2, 11 and 12 give 3. Gate names give their
		// digit, except that "Gate05." gives 0.
		Assert.Equal(new[] { 1, 5, 10, 11, 12, 0 }, new[] { "S1_Gates", "S5_Gates", "S10_Gates", "S11_Gates", "S12_Gates", "Pipes" }.Select(gates.getSectorNumber));
		Assert.Equal(new[] { 1, 1, 2, 2, 3, 3 }, new[] { "S1_Gates", "S5_Gates", "S6_Gates", "S10_Gates", "S11_Gates", "S12_Gates" }.Select(gates.getSectorLevelNumber));
		Assert.Equal(new[] { 1, 2, 3, 4, 0 }, new[] { "Gate01.", "G2_Left", "Gate03.", "Gate04.", "Gate05." }.Select(gates.getGateNumber));
	}

	[Fact]
	public void RandomIndexLeavesTheStaticShareWithoutAnimation()
	{
		Play.Boot();
		ControllerGate gates = (ControllerGate)new GameObject("Gates").AddComponent(typeof(ControllerGate));
		int[] counts = new int[4];
		// Over 4000 draws, index 3 must come up about 40% of the time and each of 0 to 2 about
		// 20%. With one band and a share of 0, only 0 appears.
		for (int i = 0; i < 4000; i++) counts[gates.getRandomIndex(3, 40)]++;
		Assert.InRange(counts[3] / 4000f, 0.36f, 0.44f);
		for (int band = 0; band < 3; band++) Assert.InRange(counts[band] / 4000f, 0.17f, 0.23f);
		Assert.All(Enumerable.Range(0, 200), i => Assert.Equal(0, gates.getRandomIndex(1, 0)));
	}

	/// <summary>
	/// Reads slots CurrentBonus1 to CurrentBonus4, each an empty string when unset.
	/// </summary>
	static string[] Slots() { return Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetString("CurrentBonus" + i)).ToArray(); }

	[Fact]
	public void BonusSlotsFillTheFirstEmptyOneAndReplaceTheLast()
	{
		Play.Boot();
		// A weapon saved in slot 3 before the game loads is cleared by then, since all four slots
		// read empty.
		PlayerPrefs.SetString("CurrentBonus3", "bonusWeapon");
		PlayerPrefs.SetInt("SelectedCar", 2);
		Play.Do("input 2");
		GUIController_Bonus bonus = Play.Logic.BonusControllerScript;
		Assert.Equal(new[] { "", "", "", "" }, Slots());
		bonus.EarnedShield();
		bonus.EarnedTime();
		Assert.Equal(new[] { "bonusShield", "bonusTime", "", "" }, Slots());
		// With two slots filled, a new weapon replaces the last filled one, the time in slot 2.
		bonus.EarnedWeapon();
		Assert.Equal(new[] { "bonusShield", "bonusWeapon", "", "" }, Slots());
		// UsedBonus(0) empties slot 1, so the next time bonus fills it while the weapon stays in
		// slot 2.
		bonus.UsedBonus(0);
		bonus.EarnedTime();
		Assert.Equal(new[] { "bonusTime", "bonusWeapon", "", "" }, Slots());
		Assert.Contains(EngineHost.ScreenLines(), l => l.StartsWith("Bonus [bonus_time]"));
		bonus.ResetBonuses();
		Assert.Equal(new[] { "", "", "", "" }, Slots());
		// After a reset, two empty slot textures are on screen.
		Assert.Equal(2, Play.Showing("bonus_empty"));

		// Without its own slot textures (RenderGUI off) the slots are kept all the same.
		bonus.RenderGUI = false;
		// Start runs again after the switch. The earns, the centre tap and the reset must then log
		// no ERROR line.
		bonus.Start();
		bonus.EarnedWeapon();
		Play.Do("tap 480 320");
		bonus.ResetBonuses();
		bonus.EarnedShield();
		Assert.Equal(new[] { "bonusShield", "", "", "" }, Slots());
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("ERROR"));
	}

	[Fact]
	public void WeaponStaysOpenWhileASlotHoldsOne()
	{
		Play.StartGame(2);
		EngineHost.Step(20);
		GameLogic logic = Play.Logic;
		Transform[] bonuses = Play.Bonuses();
		// Earning a weapon opens it and plays the aircraft's open animation. A shield earned after
		// it leaves it open.
		logic.EarnWeapon(bonuses[0]);
		Assert.True(Play.Field<bool>(logic, "isWeaponOpen"));
		Assert.True(Play.Aircraft.animation.IsPlaying("C4D Animation Take"));
		logic.EarnShield(bonuses[1]);
		EngineHost.Step(15);
		Assert.True(Play.Field<bool>(logic, "isWeaponOpen"));

		// Tapping the weapon's slot texture uses it: within 15 frames the weapon closes and its
		// animation runs backwards at speed -1.
		Play.Do("tap " + Play.CenterIn(EngineHost.ScreenLines().First(l => l.Contains("[bonus_weapon]"))));
		EngineHost.Step(15);
		Assert.False(Play.Field<bool>(logic, "isWeaponOpen"));
		Assert.Equal(-1, Play.Aircraft.animation["C4D Animation Take"].speed);

		logic.EarnWeapon(bonuses[2]);
		// With userGameLife at 1, a crash into a gate closes the weapon, yet the user stays alive.
		PlayerPrefs.SetInt("userGameLife", 1);
		logic.Crash(GameObject.FindGameObjectsWithTag("Gate").First().transform);
		EngineHost.Step(15);
		Assert.False(Play.Field<bool>(logic, "isWeaponOpen"));
		Assert.True(ControllerXCode.isUserAlive);
	}

	/// <summary>
	/// Enters a sector through a new object named SectorEnterance plus the sector number.
	/// </summary>
	static void Enter(int sector) { Play.Logic.EnterNextSector(new GameObject("SectorEnterance" + sector).transform); }

	[Fact]
	public void StarsComeInOrderAndOnlyWithoutALostLife()
	{
		Play.StartGame(1);
		// Entering sector 5 first gives no star. Sector 2 then gives the first, while userGameLife
		// is still 1.
		Enter(5);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentStars"));
		Enter(2);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentStars"));
		Assert.Equal(1, PlayerPrefs.GetInt("userGameLife"));
		// With userGameLife at 0, sector 5 adds no star, and the aircraft speed reads 20.
		PlayerPrefs.SetInt("userGameLife", 0);
		Enter(5);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentStars"));
		Assert.Equal(20, ControllerXCode.sciptAircraftController.speedAircraft);
		// Sector 13 ends the game with the user no longer alive.
		Enter(13);
		Assert.True(ControllerXCode.isGameFinished);
		Assert.False(ControllerXCode.isUserAlive);
	}

	static float Pitch() { return Play.Signed(Play.Aircraft.rotation.eulerAngles.x); }

	/// <summary>
	/// Loads the game and waits 20 frames before starting calibration. It then gives 6 frames at
	/// the current acceleration and 105 at (0, -0.8, 0.6), a tilt of 36.87 degrees, and returns the
	/// pitch reached.
	/// </summary>
	static float CalibrateAcrossTwoTilts()
	{
		Play.Do("input 2");
		EngineHost.Step(20);
		ControllerXCode.getInput(ControllerXCode.UnityInputTypeNeedCalibration);
		EngineHost.Step(6);
		EngineHost.SetAcceleration(new Vector3(0, -0.8f, 0.6f));
		EngineHost.Step(105);
		return Pitch();
	}

	[Fact]
	public void CalibrationAveragesItsSamplesAndReverseControlFlipsPitch()
	{
		Play.Boot();
		ControllerAircraft aircraft = (ControllerAircraft)new GameObject("Aircraft").AddComponent(typeof(ControllerAircraft));
		// Angles wrap into -180..180: 200 gives -160, -200 gives 160, and 90 is kept.
		Assert.Equal(-160, aircraft.normalizeAngle(200));
		Assert.Equal(160, aircraft.normalizeAngle(-200));
		Assert.Equal(90, aircraft.normalizeAngle(90));

		// Six samples level and five at -36.87 degrees: the offset is their mean.
		PlayerPrefs.SetInt("SelectedCar", 1);
		float expected = -36.87f * 6 / 11;
		Assert.Equal(expected, CalibrateAcrossTwoTilts(), 0);
		PlayerPrefs.SetInt("isReverseControl", 1);
		// Acceleration is set level again, so the second run starts from the same samples, and
		// reverse control flips the sign of the resulting pitch.
		EngineHost.SetAcceleration(new Vector3(0, -1, 0));
		Assert.Equal(-expected, CalibrateAcrossTwoTilts(), 0);
	}

	[Fact]
	public void MapIsDeletedInOrder()
	{
		Play.StartGame(1);
		ControllerMapGeneration map = (ControllerMapGeneration)GameObject.FindWithTag("GameController").GetComponent(typeof(ControllerMapGeneration));
		Transform first = Play.Field<Transform[]>(map, "coinSetObjects").First(c => c != null);
		Vector3 place = first.position;
		// While the first coin set sits ahead at z 5000, sets behind the aircraft below z 150 are
		// still kept. Once it is back in place, all of them are removed within 15 frames.
		first.position = new Vector3(place.x, place.y, 5000);
		Play.FlyTo(200);
		EngineHost.Step(15);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name.StartsWith("CoinSet") && g.transform.position.z < 150);
		first.position = place;
		EngineHost.Step(15);
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name.StartsWith("CoinSet") && g.transform.position.z < 150);
	}
}
