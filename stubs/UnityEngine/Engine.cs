// Stand-in for the Unity engine, written for this project: the world, the frame loop and the host
// side (StandIn) that tests and the start use to build objects, feed input and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<Exception> errors = new List<Exception>();
		internal static int buildDepth, frameCount;
		internal static float realTime;
		internal static string pendingLoad;
		internal static AsyncOperation pendingOperation;
		internal static bool quit;

		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Any | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) return m;
			return null;
		}

		// Calls a script's method; one that returns IEnumerator runs as a coroutine. An exception is
		// kept and raised to the host at the end of the frame, after the other scripts have run.
		internal static void Call(MonoBehaviour mb, MethodInfo m, params object[] args)
		{
			// Unity only logs such an exception and never throws it to the caller of the frame.
			try {
				object result = m.Invoke(mb, args);
				if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result, m.Name);
			} catch (TargetInvocationException e) {
				errors.Add(e.InnerException);
			}
		}

		static void Message(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			if (m != null) Call(mb, m);
		}

		internal static void ScriptAdded(MonoBehaviour mb)
		{
			scripts.Add(mb);
			if (buildDepth > 0) pendingAwake.Add(mb);
			else if (mb.gameObject.live) Awake(mb);
		}

		static void Awake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Message(mb, "Awake");
		}

		internal static void Build(Action build)
		{
			buildDepth++;
			try {
				build();
			} finally {
				buildDepth--;
			}
			if (buildDepth > 0) return;
			List<MonoBehaviour> ready = pendingAwake;
			pendingAwake = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in ready) if (!mb.awoken && !mb.destroyed && mb.gameObject.live) Awake(mb);
			RaiseErrors();
		}

		internal static void RaiseErrors()
		{
			if (errors.Count == 0) return;
			Exception[] all = errors.ToArray();
			errors.Clear();
			if (all.Length == 1) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(all[0]).Throw();
			throw new AggregateException(all);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine { owner = owner, method = method };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0 && !c.done) {
				IEnumerator top = c.stack.Peek();
				bool moved;
				try {
					moved = top.MoveNext();
				} catch (Exception e) {
					errors.Add(e);
					break;
				}
				if (!moved) { c.stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator) { c.stack.Push((IEnumerator)current); continue; }
				WaitForSeconds w = current as WaitForSeconds;
				c.wait = w != null ? (object)(Time.time + w.seconds) : current;
				c.frame = frameCount;
				return;
			}
			c.done = true;
		}

		static bool Ready(Coroutine c)
		{
			if (c.frame >= frameCount) return false;
			if (c.wait is float) return Time.time >= (float)c.wait;
			if (c.wait is AsyncOperation) return ((AsyncOperation)c.wait).isDone;
			if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
			return true;
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.live)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed) all.Add((Collider)c);
			return all;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			copy.transform.localScale = source.transform.lossyScale;
			foreach (Object o in map.Values) if (o is MonoBehaviour) Remap(o, map);
			foreach (Object o in map.Values) if (o is MonoBehaviour) ScriptAdded((MonoBehaviour)o);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)c.Copy();
				copy.go = go;
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
				copy.Copied();
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// Fields of the copied scripts that point into the original tree point at the copy's
		// counterparts; others (prefabs, scene objects) stay.
		static void Remap(Object script, Dictionary<Object, Object> map)
		{
			for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Any | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(script);
					Object o = value as Object;
					if (o != null && map.ContainsKey(o)) f.SetValue(script, map[o]);
					Array array = value as Array;
					if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) continue;
					Array copy = (Array)array.Clone();
					for (int i = 0; i < copy.Length; i++) {
						Object e = copy.GetValue(i) as Object;
						if (e != null && map.ContainsKey(e)) copy.SetValue(map[e], i);
					}
					f.SetValue(script, copy);
				}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			} else {
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		/// <summary>
		/// Each frame sends only Awake, Start and Update, then steps coroutines and makes one
		/// physics step with Time.deltaTime; Unity also sends FixedUpdate and LateUpdate and steps
		/// physics at fixed intervals.
		/// </summary>
		internal static void Frame(float seconds)
		{
			frameCount++;
			realTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (!mb.awoken && !mb.destroyed && mb.gameObject.live) Awake(mb);
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.live) {
					mb.started = true;
					Message(mb, "Start");
				}
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.live) Message(mb, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && !c.owner.destroyed && c.owner.gameObject.live && Ready(c)) Step(c);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			StepPhysics();
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			scripts.RemoveAll(mb => mb.destroyed);
			if (pendingLoad != null) LoadNow();
			RaiseErrors();
		}

		internal static void LoadNow()
		{
			string name = pendingLoad;
			AsyncOperation operation = pendingOperation;
			pendingLoad = null;
			pendingOperation = null;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
			scripts.RemoveAll(mb => mb.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			Application.loadedLevelName = name;
			Action build;
			Build(scenes.TryGetValue(name, out build) ? build : () => { });
			if (operation != null) operation.isDone = true;
		}

		// Bodies move by gravity and their velocity and pass through each other; overlaps that begin,
		// go on and end send the trigger and collision messages.
		static void StepPhysics()
		{
			foreach (GameObject go in objects.ToArray()) {
				Rigidbody rb = go.live ? go.rigidbody : null;
				if (rb == null) continue;
				if (rb.useGravity) rb.velocity += Physics.gravity * Time.deltaTime;
				go.transform.position += rb.velocity * Time.deltaTime;
			}
			List<Collider> all = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ReferenceEquals(ra, rb) || Physics.Ignored(a, b) || !Physics.Overlap(a, b)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					bool trigger = a.isTrigger || b.isTrigger;
					// Solid contacts get only OnCollisionEnter; OnCollisionStay and
					// OnCollisionExit, which Unity also sends, are never sent.
					if (!contacts.Contains(pair)) {
						if (trigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
						else { Send(a, "OnCollisionEnter", new Collision { collider = b }); Send(b, "OnCollisionEnter", new Collision { collider = a }); }
					} else if (trigger) { Send(a, "OnTriggerStay", b); Send(b, "OnTriggerStay", a); }
				}
			foreach (Tuple<Collider, Collider> pair in contacts)
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed && (pair.Item1.isTrigger || pair.Item2.isTrigger)) {
					Send(pair.Item1, "OnTriggerExit", pair.Item2);
					Send(pair.Item2, "OnTriggerExit", pair.Item1);
				}
			contacts = now;
		}

		static void Send(Collider to, string message, object argument)
		{
			if (to.destroyed) return;
			List<GameObject> targets = new List<GameObject> { to.gameObject };
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject) targets.Add(rb.gameObject);
			foreach (GameObject go in targets)
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					MethodInfo m = FindMethod(mb.GetType(), message, 1);
					if (m != null) Call(mb, m, argument);
					else if ((m = FindMethod(mb.GetType(), message, 0)) != null) Call(mb, m);
				}
		}
	}

	// The host side: what Unity's player does around the scripts. No game script calls it.
	public static class StandIn
	{
		static bool hostMouse, hostMouseWas;
		static KeyCode hostKeyUp;

		// An empty world: no objects, time 0, timeScale 1, no input, empty prefs in memory.
		public static void Reset()
		{
			foreach (GameObject go in Engine.objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			Engine.objects.Clear(); Engine.scripts.Clear(); Engine.coroutines.Clear(); Engine.destroyQueue.Clear();
			Engine.pendingAwake.Clear(); Engine.contacts.Clear(); Engine.scenes.Clear(); Engine.errors.Clear();
			Engine.buildDepth = Engine.frameCount = 0;
			Engine.realTime = 0;
			Engine.pendingLoad = null; Engine.pendingOperation = null; Engine.quit = false;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
			Application.loadedLevelName = ""; Application.platform = RuntimePlatform.Android; Application.targetFrameRate = -1;
			Input.mousePosition = Vector3.zero; Input.acceleration = Vector3.zero; Input.touch = null; Input.keyUp = KeyCode.None;
			Input.mouseHeld = Input.mouseWasHeld = hostMouse = hostMouseWas = false; hostKeyUp = KeyCode.None;
			PlayerPrefs.values = null; PlayerPrefs.file = null;
			Physics.ignoredLayers.Clear(); Physics.ignoredPairs.Clear();
			AudioListener.volume = 1;
			Screen.width = 960; Screen.height = 640;
			Random.rng = new System.Random(0);
		}

		// What Application.LoadLevel(name) builds.
		public static void AddScene(string name, Action build) { Engine.scenes[name] = build; }
		public static void Load(string name) { Engine.pendingLoad = name; Engine.LoadNow(); }

		// Objects made inside get Awake once the build has returned, in the order they were made.
		public static void Build(Action build) { Engine.Build(build); }

		// Takes a tree out of the world: Instantiate copies it.
		public static GameObject Prefab(GameObject root)
		{
			root.isPrefab = true;
			root.keep = true;
			return root;
		}

		public static void Frame(float seconds = 1 / 60f)
		{
			Input.mouseWasHeld = hostMouseWas;
			Input.mouseHeld = hostMouse;
			Input.keyUp = hostKeyUp;
			hostKeyUp = KeyCode.None;
			try {
				Engine.Frame(seconds);
			} finally {
				hostMouseWas = hostMouse;
				Input.keyUp = KeyCode.None;
				if (Input.touch.HasValue) {
					Touch t = Input.touch.Value;
					if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) Input.touch = null;
					else { t.phase = TouchPhase.Stationary; Input.touch = t; }
				}
			}
		}

		// Frames until that much time has passed or Quit was called.
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f && !Engine.quit; t += 1 / 60f) Frame();
		}

		public static void Mouse(Vector2 position, bool held) { Input.mousePosition = position; hostMouse = held; }
		public static void Touch(Vector2 position, TouchPhase phase) { Input.touch = new Touch { position = position, phase = phase }; }
		public static void KeyUp(KeyCode key) { hostKeyUp = key; }
		public static void Acceleration(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static Vector3 ScreenPoint(Camera camera, Vector3 world) { return camera.WorldToScreenPoint(world); }
		public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void PrefsFile(string path) { PlayerPrefs.file = path; PlayerPrefs.values = null; }
		public static void Seed(int seed) { Random.rng = new System.Random(seed); }
		public static void Platform(RuntimePlatform platform) { Application.platform = platform; }
		// The scripts of that type on live objects.
		public static T[] FindAll<T>() where T : Component
		{
			List<T> all = new List<T>();
			foreach (GameObject go in Engine.objects) if (go.live) foreach (Component c in go.components) if (c is T && !c.destroyed) all.Add((T)c);
			return all.ToArray();
		}
		public static bool QuitCalled { get { return Engine.quit; } }
	}
}
