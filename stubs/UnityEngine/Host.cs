// Plain stand-in for the Unity engine (not Unity itself): the part that Unity's player plays. The host
// (a start program or a test) registers scene builders, loads one, gives each frame its touches and
// keys, and steps frames in Unity's order. One frame is 0.02 s of game time at time scale 1.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public const float frameTime = 0.02f;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static int pending = -1;
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static Touch[] nextTouches = new Touch[0];
		static KeyCode[] nextKeys = new KeyCode[0];
		static int frame;
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// The objects of the running scene, inactive ones too; prefabs are not among them.
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void AddScene(int index, Action build) {
			scenes[index] = build;
		}

		// Keeps the object and its children out of the scene, as a template for Instantiate.
		public static GameObject Prefab(GameObject template) {
			Remove(template);
			return template;
		}

		// Replaces the running scene by a fresh build of the scene; its active scripts get Awake.
		public static void LoadLevel(int index) {
			foreach (GameObject g in objects) g.inScene = false;
			objects.Clear();
			coroutines.Clear();
			destroying.Clear();
			scenes[index]();
			foreach (GameObject g in objects.ToArray()) Awaken(g);
		}

		// The touches and keys of the next frame.
		public static void SetInput(Touch[] touches, params KeyCode[] keys) {
			nextTouches = touches;
			nextKeys = keys;
		}

		public static void Step() {
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.frameTouches = nextTouches;
			Input.frameKeys = new List<KeyCode>(nextKeys);
			nextTouches = new Touch[0];
			nextKeys = new KeyCode[0];

			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour s in scripts) {
				if (!Live(s)) continue;
				if (!s.awoken) { s.awoken = true; Send(s, "Awake", null); }
				if (!s.started) { s.started = true; Send(s, "Start", null); }
			}
			if (Time.deltaTime > 0) {
				Call(scripts, "FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Call(scripts, "Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.owner.gameObject.inScene || !c.owner.gameObject.inHierarchy) coroutines.Remove(c);
				else if (c.frame < frame && Time.now >= c.resumeAt - 1e-6) Advance(c);
			}
			Call(scripts, "LateUpdate");
			foreach (GameObject g in destroying) {
				g.transform.parent = null;
				Remove(g);
			}
			destroying.Clear();
			if (pending >= 0) {
				int level = pending;
				pending = -1;
				LoadLevel(level);
			}
		}

		internal static void Add(GameObject g) {
			g.inScene = true;
			objects.Add(g);
		}

		internal static void MoveToEnd(GameObject g) {
			objects.Remove(g);
			objects.Add(g);
			foreach (Transform child in g.transform) MoveToEnd(child.gameObject);
		}

		static void Remove(GameObject g) {
			g.inScene = false;
			objects.Remove(g);
			foreach (Transform child in g.transform) Remove(child.gameObject);
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in objects) {
				foreach (Component c in g.components) if (c is MonoBehaviour) found.Add((MonoBehaviour)c);
			}
			return found;
		}

		static bool Live(MonoBehaviour s) {
			return s.enabled && s.gameObject.inScene && s.gameObject.inHierarchy;
		}

		static void Call(List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour s in scripts) if (s.started && Live(s)) Send(s, message, null);
		}

		// Awake, at once, for the active scripts of a new object and its children.
		internal static void Awaken(GameObject g) {
			if (!g.inHierarchy) return;
			foreach (Component c in g.components.ToArray()) {
				MonoBehaviour s = c as MonoBehaviour;
				if (s != null && !s.awoken) { s.awoken = true; Send(s, "Awake", null); }
			}
			foreach (Transform child in g.transform) Awaken(child.gameObject);
		}

		internal static void SendAll(GameObject g, string message, object argument) {
			foreach (Component c in g.components.ToArray()) {
				MonoBehaviour s = c as MonoBehaviour;
				if (s != null && Live(s)) Send(s, message, argument);
			}
		}

		// Calls the script's method of that name, if it has one, however it is declared.
		static void Send(MonoBehaviour s, string message, object argument) {
			MethodInfo method;
			var key = (s.GetType(), message);
			if (!messages.TryGetValue(key, out method)) {
				method = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[key] = method;
			}
			if (method == null) return;
			object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { argument };
			method.Invoke(s, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c) {
			if (!c.routine.MoveNext()) {
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
			c.frame = frame;
		}
	}
}
