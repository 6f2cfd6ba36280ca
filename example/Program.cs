using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The example host: does the engine player's and the phone app's part. It builds the three scenes
/// (Scenes), loads scene 0 and steps frames only when a typed command asks it to. What the game
/// prints (logs, sounds, vibration) is printed as it happens.
/// </summary>
public static class Program
{
	const string Help = "commands: frames N | input N | tap X Y | rtap X Y | drag X1 Y1 X2 Y2 | touch X1 Y1 X2 Y2 | tilt X Y Z | axis H V | key K | pause-app | show | prefs | quit";

	public static int Main(string[] args)
	{
		EngineHost.Output = Console.WriteLine;
		Scenes.Register(Array.IndexOf(args, "--debug") >= 0);
		EngineHost.LoadLevel(0);
		Console.WriteLine("scene " + EngineHost.LoadedSceneName + "; " + Help);
		string line;
		while ((line = Console.ReadLine()) != null && Command(line)) { }
		return 0;
	}

	/// <summary>Carries out one typed command; false for quit.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		float[] n = new float[words.Length - 1];
		for (int i = 1; i < words.Length; i++)
			if (!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]) && words[0] != "key") return Wrong(line);
		switch (words[0] + "/" + n.Length)
		{
			case "frames/1": EngineHost.Step((int)n[0]); break;
			case "input/1": ControllerXCode.getInput((int)n[0]); EngineHost.Step(1); break;
			case "tap/2": Click(0, n[0], n[1], n[0], n[1], false); break;
			case "rtap/2": Click(1, n[0], n[1], n[0], n[1], false); break;
			case "drag/4": Click(0, n[0], n[1], n[2], n[3], false); break;
			case "touch/4": Click(0, n[0], n[1], n[2], n[3], true); break;
			case "tilt/3": EngineHost.SetAcceleration(new Vector3(n[0], n[1], n[2])); break;
			case "axis/2": EngineHost.SetAxis("Horizontal", n[0]); EngineHost.SetAxis("Vertical", n[1]); break;
			case "key/1":
				EngineHost.SetKey(words[1], true);
				EngineHost.SetButton(words[1], true);
				EngineHost.Step(1);
				EngineHost.SetKey(words[1], false);
				EngineHost.SetButton(words[1], false);
				EngineHost.Step(1);
				break;
			case "pause-app/0": EngineHost.ApplicationPause(true); break;
			case "show/0":
				Console.WriteLine("scene " + EngineHost.LoadedSceneName);
				foreach (string shown in EngineHost.ScreenLines()) Console.WriteLine("  " + shown);
				if (ControllerXCode.currentAircraftTransform) Console.WriteLine("  aircraft " + ControllerXCode.currentAircraftTransform.position);
				break;
			case "prefs/0":
				foreach (var pref in EngineHost.Prefs) Console.WriteLine("  " + pref.Key + " = " + pref.Value);
				break;
			case "help/0": Console.WriteLine(Help); break;
			case "quit/0": return false;
			default: return Wrong(line);
		}
		return true;
	}

	static bool Wrong(string line)
	{
		Console.WriteLine("unknown command: " + line.Trim() + "; " + Help);
		return true;
	}

	/// <summary>Presses a button (or puts a finger down, which the engine also reports as the left button) at one
	/// pixel, moves it to another over five frames and releases it there.</summary>
	static void Click(int button, float x1, float y1, float x2, float y2, bool finger)
	{
		EngineHost.SetMousePosition(x1, y1);
		EngineHost.SetMouseButton(button, true);
		if (finger) EngineHost.SetTouch(TouchPhase.Began, x1, y1);
		EngineHost.Step(1);
		if (x1 != x2 || y1 != y2)
			for (int i = 1; i <= 5; i++)
			{
				float x = x1 + (x2 - x1) * i / 5, y = y1 + (y2 - y1) * i / 5;
				EngineHost.SetMousePosition(x, y);
				if (finger) EngineHost.SetTouch(TouchPhase.Moved, x, y);
				EngineHost.Step(1);
			}
		EngineHost.SetMouseButton(button, false);
		if (finger) EngineHost.SetTouch(TouchPhase.Ended, x2, y2);
		EngineHost.Step(1);
		EngineHost.ClearTouches();
	}
}
