// Stand-in for the engine's built-in components and assets (animation, sound, light, colliders,
// rigidbody, camera, GUI elements, placeholder art): only the members src/ calls. Sounds print a
// line instead of playing; textures and clips are names with a size or a length.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;

		public void Play() { Sound(clip, volume); }
		/// <summary>
		/// Stop does nothing in this stub, while Unity's AudioSource.Stop halts the clip being
		/// played.
		/// </summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Sound(clip, volume * volumeScale); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Sound(clip, volume); }

		static void Sound(AudioClip clip, float volume)
		{
			EngineHost.Print("sound " + (clip == null ? "(none)" : clip.name) + " volume " + volume.ToString("0.###"));
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal Animation owner;
		public string name;
		public WrapMode wrapMode;
		public float speed = 1;
		public int layer;
		public float time;
		public float weight;
		public bool enabled;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> states = new List<AnimationState>();
		public WrapMode wrapMode;
		public AnimationClip clip;
		public bool playAutomatically = true;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { clip = clip, owner = this, name = newName });
		}

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) { Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState other in states)
				if (other != state && other.layer == state.layer) { other.enabled = false; other.time = 0; }
			state.enabled = true;
			state.weight = 1;
			return true;
		}
		/// <summary>
		/// CrossFade switches at once here by way of Play, while Unity fades the named state in and
		/// the other states on its layer out over a short time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void Blend(string animation, float targetWeight, float fadeLength)
		{
			AnimationState state = this[animation];
			if (state == null) { Debug.LogError("The animation state " + animation + " could not be blended because it couldn't be found!"); return; }
			state.enabled = true;
			state.weight = targetWeight;
		}
		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}
		public void Stop()
		{
			foreach (AnimationState state in states) { state.enabled = false; state.time = 0; }
		}
		/// <summary>
		/// Sample is empty here, while Unity's Sample applies the current state of the enabled
		/// animations to the object's transforms.
		/// </summary>
		public void Sample() { }

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states)
			{
				if (!state.enabled) continue;
				state.time += deltaTime * state.speed;
				WrapMode mode = state.wrapMode != WrapMode.Default ? state.wrapMode : wrapMode;
				if (state.time <= state.length && state.time >= 0) continue;
				if (mode == WrapMode.Loop) state.time = ((state.time % state.length) + state.length) % state.length;
				else if (mode == WrapMode.ClampForever) state.time = state.time < 0 ? 0 : state.length;
				else { state.enabled = false; state.time = 0; }
			}
		}

		internal override void OnCopied()
		{
			List<AnimationState> copies = new List<AnimationState>();
			foreach (AnimationState s in states)
				copies.Add(new AnimationState { clip = s.clip, owner = this, name = s.name, wrapMode = s.wrapMode, speed = s.speed, layer = s.layer, time = s.time, weight = s.weight, enabled = s.enabled });
			states = copies;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// AddForce ignores mass and changes velocity at the call, while Unity's default
		/// ForceMode.Force divides by the body's mass and applies the force at the next physics
		/// step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public class Collision
	{
		internal Transform other;
		public Transform transform { get { return other; } }
	}

	public class Camera : Behaviour
	{
		public float[] layerCullDistances = new float[32];
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		internal Rect ScreenRect
		{
			get
			{
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			}
		}
		public bool HitTest(Vector3 screenPosition) { return ScreenRect.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();

		internal override void OnCopied() { material = new Material { color = material.color }; }
	}
}
