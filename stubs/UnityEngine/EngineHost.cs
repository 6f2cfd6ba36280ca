// The host side of the engine stand-in: what the engine's player and the phone do around the
// scripts (screen size, scenes, frames, input, application pause, what is on screen). Used by the
// example host and the tests only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Every line the game printed (logs, sounds, vibration), in order.</summary>
		public static readonly List<string> Log = new List<string>();
		public static Action<string> Output;

		internal static void Print(string line)
		{
			Log.Add(line);
			if (Output != null) Output(line);
		}

		/// <summary>Back to a new player: no scenes, objects, preferences, input or time.</summary>
		public static void Reset()
		{
			Engine.Reset();
			Log.Clear();
			PlayerPrefs.values.Clear();
			Physics.ignored = new bool[32, 32];
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
			Input.mouse = Vector3.zero;
			Input.mouseHeld = new bool[3];
			Input.keysHeld.Clear(); Input.axes.Clear(); Input.buttons.Clear(); Input.touches.Clear();
			Input.acceleration = new Vector3(0, -1, 0);
			Input.EndFrame();
			Random.source = new System.Random(1);
		}

		/// <summary>The saved preferences, by key.</summary>
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void RegisterScene(int index, string name, Action builder)
		{
			while (Engine.scenes.Count <= index) Engine.scenes.Add(new KeyValuePair<string, Action>(null, null));
			Engine.scenes[index] = new KeyValuePair<string, Action>(name, builder);
		}
		public static string LoadedSceneName { get { return Engine.scenes[Application.loadedLevel].Key; } }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); Engine.Load(); }
		public static void MakePrefab(GameObject go) { Engine.MakePrefab(go); }

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++) Engine.Frame();
		}

		public static void SetMousePosition(float x, float y) { Input.mouse = new Vector3(x, y, 0); }
		public static void SetMouseButton(int button, bool held)
		{
			if (held && !Input.mouseHeld[button]) Input.mouseDown[button] = true;
			if (!held && Input.mouseHeld[button]) Input.mouseUp[button] = true;
			Input.mouseHeld[button] = held;
		}
		public static void SetKey(string name, bool held)
		{
			if (held && Input.keysHeld.Add(name)) Input.keysDown.Add(name);
			if (!held && Input.keysHeld.Remove(name)) Input.keysUp.Add(name);
		}
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetButton(string name, bool held)
		{
			if (held) Input.buttons.Add(name); else Input.buttons.Remove(name);
		}
		public static void SetTouch(TouchPhase phase, float x, float y)
		{
			Input.touches.Clear();
			Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
		}
		public static void ClearTouches() { Input.touches.Clear(); }
		public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
				if (!mb.destroyed) Engine.Call(mb, "OnApplicationPause", paused, true);
		}

		/// <summary>Enabled GUI textures with their pixel rectangles and texture names, and enabled GUI texts.</summary>
		public static List<string> ScreenLines()
		{
			List<string> lines = new List<string>();
			foreach (GameObject go in Engine.objects)
				foreach (Component c in go.components)
				{
					GUITexture t = c as GUITexture;
					GUIText text = c as GUIText;
					if (t != null && t.enabled)
					{
						Rect r = t.ScreenRect;
						lines.Add(string.Format("{0} [{1}] x {2:0} y {3:0} w {4:0} h {5:0}", go.name, t.texture == null ? "" : t.texture.name, r.x, r.y, r.width, r.height));
					}
					else if (text != null && text.enabled) lines.Add(go.name + " \"" + text.text + "\"");
				}
			return lines;
		}
	}
}
