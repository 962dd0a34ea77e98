// Plain stand-in for the Unity engine (not Unity itself): objects, components, the transform hierarchy
// and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		// Copies a GameObject with its children and components into the running scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied in this stub, and any other Object throws an invalid
			// cast; Unity also accepts a component, copying its whole object.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awaken(copy);
			return copy;
		}

		// Removes the object, with its children, at the end of the frame.
		public static void Destroy(Object obj) {
			// The cast means destroying a component throws here, unlike Unity, which removes just
			// that component.
			Host.destroying.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool self = true;
		internal bool inScene;
		internal List<Component> components = new List<Component>();

		// Like Unity's, a new GameObject joins the running scene.
		public GameObject() {
			transform = AddComponent<Transform>();
			Host.Add(this);
		}

		internal bool inHierarchy {
			get { return self && (transform.parent == null || transform.parent.gameObject.inHierarchy); }
		}

		public GameObject gameObject { get { return this; } }

		public bool active {
			get { return inHierarchy; }
			set { SetActive(value); }
		}

		// As in Unity, an object that becomes active is found after those already active.
		public void SetActive(bool value) {
			if (value && !self && inScene) Host.MoveToEnd(this);
			self = value;
		}

		public void SetActiveRecursively(bool state) {
			SetActive(state);
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component, new() {
			// In this stub a new script gets Awake only at the next Step; Unity calls Awake inside
			// AddComponent when the object is active.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}

		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public ParticleSystem particleSystem { get { return (ParticleSystem)GetComponent(typeof(ParticleSystem)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

		public static GameObject FindGameObjectWithTag(string tag) {
			// An undefined tag simply finds nothing in this stub, unlike Unity, which throws for a
			// tag that is not defined.
			foreach (GameObject g in Host.objects) if (g.tag == tag && g.inHierarchy) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Host.objects) if (g.tag == tag && g.inHierarchy) found.Add(g);
			return found.ToArray();
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject();
			copy.tag = tag;
			copy.self = self;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			copy.transform.local = transform.local;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		// A field-by-field copy, as Unity serializes a script; arrays of values are copied too.
		internal Component Clone() {
			Component clone = (Component)MemberwiseClone();
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
					Array values = field.GetValue(this) as Array;
					if (values != null && values.GetType().GetElementType().IsValueType) field.SetValue(clone, values.Clone());
				}
			}
			MonoBehaviour script = clone as MonoBehaviour;
			if (script != null) script.awoken = script.started = false;
			return clone;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		// Runs the routine at once up to its first yield.
		public Coroutine StartCoroutine(IEnumerator routine) {
			return Host.Run(this, routine);
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Children keep their offset from the parent's position; rotations are the object's own.
	public class Transform : Component, IEnumerable {
		internal Vector3 local;
		Transform up;
		List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		public Vector3 forward {
			get { return rotation.Rotate(new Vector3(0, 0, 1)); }
			set { rotation = Quaternion.Facing(value); }
		}

		public Transform parent {
			get { return up; }
			set {
				Vector3 world = position;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = world;
			}
		}

		public IEnumerator GetEnumerator() {
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
