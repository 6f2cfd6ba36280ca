// Stand-in for the engine's player loop: scene loading, Awake and Start, the frame order,
// Instantiate and Destroy, SendMessage, Invoke and coroutines, plain physics contacts and
// visibility. Not the engine: nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static bool building;
		internal static int frameCount;
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<CoroutineRun> coroutines = new List<CoroutineRun>();
		static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static HashSet<long> contacts = new HashSet<long>();
		static HashSet<GameObject> visible = new HashSet<GameObject>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static int pendingLoad = -1;
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		internal sealed class Invocation
		{
			internal MonoBehaviour target;
			internal string method;
			internal float due;
			internal Invocation(MonoBehaviour target, string method, float due) { this.target = target; this.method = method; this.due = due; }
		}

		sealed class CoroutineRun
		{
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			internal Coroutine handle = new Coroutine();
			internal Coroutine waitFor;
			internal float resumeAt;
			internal int lastFrame;
		}

		internal static void Reset()
		{
			objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
			contacts.Clear(); visible.Clear(); scenes.Clear();
			pendingLoad = -1; frameCount = 0; building = false;
		}

		// ---- components and messages

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("no component type " + name);
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.owner = go;
			go.components.Add(c);
			if (c is MonoBehaviour mb && !go.isPrefab) behaviours.Add(mb);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.GetComponent(r.type) == null) AddComponent(go, r.type);
			Component c = (Component)Activator.CreateInstance(type);
			Attach(go, c);
			if (c is MonoBehaviour mb && !building && !go.isPrefab) Awake(mb);
			return c;
		}

		static MethodInfo Find(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static bool Call(MonoBehaviour target, string name, object value, bool hasValue)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1) args = new object[] { hasValue ? value : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				IEnumerator routine = m.Invoke(target, args) as IEnumerator;
				if (routine != null) StartCoroutine(target, routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		static void LogException(Exception e)
		{
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			EngineHost.Print("ERROR " + e.GetType().Name + ": " + e.Message + " " + at);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) received |= Call(mb, name, value, hasValue);
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void Broadcast(GameObject go, string name, object value)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, name, value, true);
		}

		static void Awake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake", null, false);
			if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable", null, false);
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (mb.awoken && !mb.started && mb.enabled && !mb.destroyed) { mb.started = true; any = true; Call(mb, "Start", null, false); }
			}
		}

		static void Each(string name, Func<MonoBehaviour, bool> where)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.enabled && mb.started && where(mb) && Find(mb.GetType(), name) != null) Call(mb, name, null, false);
		}

		// ---- Instantiate and Destroy

		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
			foreach (Object o in map.Values)
				if (o is MonoBehaviour) Remap(o, map);
			foreach (Object o in map.Values)
				if (o is MonoBehaviour mb && !building) Awake(mb);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			if (parent != null) { go.transform.parentTransform = parent; parent.children.Add(go.transform); }
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.ShallowCopy();
				if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				copy.OnCopied();
				Attach(go, copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// References into the copied tree point into the copy; arrays are copied.
		static void Remap(Object target, Dictionary<Object, Object> map)
		{
			// Every field declared below MonoBehaviour is copied, private and non-serialized ones
			// too, and only arrays get their own copy, while Unity clones through serialization,
			// so non-serialized fields start at their defaults and serialized lists are copied as
			// well.
			for (Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(target);
					Object mapped;
					if (v is Object o && map.TryGetValue(o, out mapped)) f.SetValue(target, mapped);
					else if (v is Array a)
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out mapped)) copy.SetValue(mapped, i);
						f.SetValue(target, copy);
					}
				}
		}

		internal static void Destroy(Object o, float delay)
		{
			if (o == null) return;
			destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + delay));
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.owner.components.Remove(c);
				if (c is MonoBehaviour mb) behaviours.Remove(mb);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb) behaviours.Remove(mb);
			}
			objects.Remove(go);
			visible.Remove(go);
		}

		internal static void MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour mb) behaviours.Remove(mb);
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		// ---- Invoke and coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			CoroutineRun run = new CoroutineRun { owner = owner, routine = routine };
			if (Step(run)) coroutines.Add(run);
			return run.handle;
		}

		static bool Step(CoroutineRun run)
		{
			run.lastFrame = frameCount;
			run.waitFor = null;
			run.resumeAt = 0;
			try
			{
				if (!run.routine.MoveNext()) { run.handle.done = true; return false; }
			}
			catch (Exception e) { LogException(e); run.handle.done = true; return false; }
			object current = run.routine.Current;
			if (current is WaitForSeconds w) run.resumeAt = Time.time + w.seconds;
			else if (current is Coroutine c) run.waitFor = c;
			return true;
		}

		static void RunInvokesAndCoroutines()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (Time.time + 1e-5f < i.due) continue;
				invokes.Remove(i);
				if (!Call(i.target, i.method, null, false)) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
			foreach (CoroutineRun run in coroutines.ToArray())
			{
				if (run.owner.destroyed) { coroutines.Remove(run); continue; }
				if (run.lastFrame == frameCount) continue;
				if (run.waitFor != null ? !run.waitFor.done : Time.time + 1e-5f < run.resumeAt) continue;
				if (!Step(run)) coroutines.Remove(run);
			}
		}

		// ---- physics and visibility

		static Rigidbody BodyOf(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parentTransform)
			{
				Rigidbody rb = t.gameObject.rigidbody;
				if (rb != null) return rb;
			}
			return null;
		}

		static void Box(Collider c, out Vector3 min, out Vector3 max)
		{
			BoxCollider box = c as BoxCollider;
			Vector3 center = c.transform.position + (box == null ? Vector3.zero : c.transform.rotation * box.center);
			// Any collider other than a BoxCollider counts as a unit cube at its transform, and
			// the box size ignores rotation and scale, while Unity collides against each
			// collider's real shape and orientation.
			Vector3 half = box == null ? new Vector3(0.5f, 0.5f, 0.5f) : box.size * 0.5f;
			min = center - half;
			max = center + half;
		}

		static void PhysicsStep(float deltaTime)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody rb = go.rigidbody;
				if (rb != null) go.transform.position = go.transform.position + rb.velocity * deltaTime;
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled) colliders.Add(col);
			}
			HashSet<long> now = new HashSet<long>();
			foreach (Collider a in colliders)
			{
				Rigidbody body = BodyOf(a);
				if (body == null) continue;
				Vector3 aMin, aMax;
				Box(a, out aMin, out aMax);
				foreach (Collider b in colliders)
				{
					if (a == b || BodyOf(b) == body || Physics.ignored[a.gameObject.layer, b.gameObject.layer]) continue;
					long key = Math.Min(a.id, b.id) * 1000000000L + Math.Max(a.id, b.id);
					if (now.Contains(key)) continue;
					Vector3 bMin, bMax;
					Box(b, out bMin, out bMax);
					if (aMax.x < bMin.x || bMax.x < aMin.x || aMax.y < bMin.y || bMax.y < aMin.y || aMax.z < bMin.z || bMax.z < aMin.z) continue;
					now.Add(key);
					if (!a.isTrigger && !b.isTrigger && BodyOf(b) == null)
					{
						// A wall stops the body: it moves out along the axis of least overlap.
						Vector3 push = PushOut(aMin, aMax, bMin, bMax);
						body.transform.position = body.transform.position + push;
						aMin = aMin + push;
						aMax = aMax + push;
					}
					if (!contacts.Contains(key)) Contact(a, b);
				}
			}
			contacts = now;
		}

		static Vector3 PushOut(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax)
		{
			float x = Math.Min(aMax.x, bMax.x) - Math.Max(aMin.x, bMin.x);
			float y = Math.Min(aMax.y, bMax.y) - Math.Max(aMin.y, bMin.y);
			float z = Math.Min(aMax.z, bMax.z) - Math.Max(aMin.z, bMin.z);
			if (x <= y && x <= z) return new Vector3(aMin.x + aMax.x < bMin.x + bMax.x ? -x : x, 0, 0);
			if (y <= z) return new Vector3(0, aMin.y + aMax.y < bMin.y + bMax.y ? -y : y, 0);
			return new Vector3(0, 0, aMin.z + aMax.z < bMin.z + bMax.z ? -z : z);
		}

		static void Contact(Collider a, Collider b)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Tell(a, b, trigger);
			Tell(b, a, trigger);
		}

		static void Tell(Collider self, Collider other, bool trigger)
		{
			if (self.destroyed || other.destroyed) return;
			Rigidbody otherBody = BodyOf(other);
			object message = trigger ? (object)other : new Collision { other = otherBody != null ? otherBody.transform : other.transform };
			// Only the Enter messages are sent, once when a pair first overlaps, while Unity also
			// sends the Stay and Exit messages.
			string name = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
			Broadcast(self.gameObject, name, message);
			Rigidbody body = BodyOf(self);
			if (body != null && body.gameObject != self.gameObject) Broadcast(body.gameObject, name, message);
		}

		static void Visibility()
		{
			GameObject camObject = GameObject.FindWithTag("MainCamera");
			Camera cam = camObject == null ? null : camObject.GetComponent(typeof(Camera)) as Camera;
			HashSet<GameObject> seen = new HashSet<GameObject>();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				GameObject go = mb.gameObject;
				if (mb.destroyed || !seen.Add(go)) continue;
				if (Find(mb.GetType(), "OnBecameVisible") == null && Find(mb.GetType(), "OnBecameInvisible") == null) { seen.Remove(go); continue; }
				bool isVisible = false;
				if (cam != null)
				{
					Vector3 d = go.transform.position - cam.transform.position;
					float[] cull = cam.layerCullDistances;
					float limit = cull != null && go.layer < cull.Length && cull[go.layer] > 0 ? cull[go.layer] : 1000;
					// Visibility here means lying in front of the MainCamera-tagged camera within
					// the layer's cull distance, else 1000 units, while Unity tests renderer
					// bounds against each camera's view frustum.
					isVisible = Vector3.Dot(d, cam.transform.forward) > 0 && d.magnitude <= limit;
				}
				if (isVisible && visible.Add(go)) Broadcast(go, "OnBecameVisible", null);
				else if (!isVisible && visible.Remove(go)) Broadcast(go, "OnBecameInvisible", null);
			}
		}

		// ---- scenes and the frame

		internal static int SceneIndex(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return index;
		}

		internal static void RequestLoad(int index)
		{
			if (index >= 0 && index < scenes.Count) pendingLoad = index;
		}

		internal static void Load()
		{
			int index = pendingLoad;
			pendingLoad = -1;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parentTransform == null) DestroyNow(go);
			invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); contacts.Clear(); visible.Clear();
			Application.loadedLevel = index;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.awoken && !mb.destroyed) Awake(mb);
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed) Call(mb, "OnLevelWasLoaded", index, true);
			RunStarts();
		}

		internal static void Frame()
		{
			frameCount++;
			Time.deltaTime = Time.frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			if (Time.timeScale > 0)
			{
				// FixedUpdate and the physics step run once per frame with the frame's delta here,
				// while Unity runs them at a fixed timestep, zero or more times per frame.
				Each("FixedUpdate", mb => true);
				PhysicsStep(Time.deltaTime);
			}
			Each("Update", mb => true);
			RunInvokesAndCoroutines();
			foreach (GameObject go in objects.ToArray())
			{
				Animation a = go.animation;
				if (a != null && a.enabled) a.Advance(Time.deltaTime);
			}
			Each("LateUpdate", mb => true);
			Visibility();
			Each("OnPostRender", mb => mb.camera != null);
			Each("OnGUI", mb => true);
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (Time.time + 1e-5f >= d.Value) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			if (pendingLoad >= 0) Load();
		}
	}
}
