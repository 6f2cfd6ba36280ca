using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes through the host side, as a user of the example would.</summary>
static class Play
{
	public static void Boot(bool debug = false)
	{
		EngineHost.Reset();
		EngineHost.Output = null;
		Scenes.Register(debug);
		EngineHost.LoadLevel(0);
		EngineHost.Step(1);
	}

	public static void Do(string command) { Assert.True(Program.Command(command)); }

	public static string Shown(string name)
	{
		return EngineHost.ScreenLines().FirstOrDefault(l => l.StartsWith(name + " [") || l.StartsWith(name + " \""));
	}

	public static float[] RectOf(string name) { return RectIn(Shown(name)); }

	public static float[] RectIn(string line)
	{
		string[] w = line.Split(' ');
		int at = Array.IndexOf(w, "x");
		return new[] { w[at + 1], w[at + 3], w[at + 5], w[at + 7] }.Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
	}

	public static string Center(string name) { return CenterIn(Shown(name)); }

	public static string CenterIn(string line)
	{
		float[] r = RectIn(line);
		return (r[0] + r[2] / 2).ToString(CultureInfo.InvariantCulture) + " " + (r[1] + r[3] / 2).ToString(CultureInfo.InvariantCulture);
	}

	public static void Tap(string name) { Do("tap " + Center(name)); }

	public static GameObject Find(string name, string tag = "Untagged")
	{
		return GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(g => g.name == name);
	}

	public static T Get<T>(string name, string tag = "Untagged") where T : Component { return (T)Find(name, tag).GetComponent(typeof(T)); }

	public static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}

	/// <summary>The main menu controller's object in the given field (null while it is not on screen).</summary>
	public static Transform OnScreen(string field)
	{
		MenuMainController menu = (MenuMainController)GameObject.FindWithTag("GameController").GetComponent(typeof(MenuMainController));
		return Field<Transform>(menu, field);
	}

	/// <summary>How many GUI textures on screen show the given texture.</summary>
	public static int Showing(string texture) { return EngineHost.ScreenLines().Count(l => l.Contains("[" + texture + "]")); }

	public static int Mark() { return EngineHost.Log.Count; }
	public static List<string> Since(int mark) { return EngineHost.Log.Skip(mark).ToList(); }

	/// <summary>An euler angle (0..360) as -180..180.</summary>
	public static float Signed(float angle) { return angle > 180 ? angle - 360 : angle; }

	public static Transform Aircraft { get { return ControllerXCode.currentAircraftTransform; } }
	public static GameLogic Logic { get { return ControllerXCode.sciptGameLogic; } }

	/// <summary>A new player that starts the game scene by host command with the given aircraft saved.</summary>
	public static void StartGame(int aircraft)
	{
		Boot();
		PlayerPrefs.SetInt("SelectedCar", aircraft);
		Do("input 2");
		Assert.Equal("GameLevel03", EngineHost.LoadedSceneName);
	}

	/// <summary>The bonuses in the scene, farthest first.</summary>
	public static Transform[] Bonuses()
	{
		return new[] { "BonusTime", "BonusShield", "BonusWeapon" }.SelectMany(t => GameObject.FindGameObjectsWithTag(t))
			.OrderByDescending(b => b.transform.position.z).Select(b => b.transform).ToArray();
	}

	/// <summary>From the main menu, picks a playable aircraft and waits for the game scene.</summary>
	public static void StartFlight(int aircraft = 1)
	{
		Tap("ButtonPlay");
		Tap("FrameAirCraft" + aircraft);
		Assert.Equal("GameLevel03", EngineHost.LoadedSceneName);
	}

	/// <summary>Straight on until the aircraft passes z (or the flight ends).</summary>
	public static void FlyTo(float z)
	{
		for (int i = 0; i < 20000 && Aircraft && Aircraft.position.z < z; i++) EngineHost.Step(1);
	}

	/// <summary>A whole flawless run of aircraft 1 from the main menu, ended on the you-won screen.</summary>
	public static void FlyWholeRun()
	{
		StartFlight();
		for (int i = 0; i < 20000 && Shown("YouWonTitle") == null; i++) EngineHost.Step(1);
		Assert.NotNull(Shown("YouWonTitle"));
	}
}
