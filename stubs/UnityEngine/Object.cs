// Stand-in for Unity's engine (not the engine): objects, components, behaviours and transforms as
// this game's scripts and its host program `play` use them. No rendering, physics or picking.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Gone { get { return destroyed; } }

		// A destroyed object is false and equals null, as in Unity.
		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.Gone;
		}

		public static bool operator ==(Object a, Object b) {
			return ReferenceEquals(a, b) || (!a && !b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		// Copies the whole hierarchy of a GameObject, which goes live at once in the current level.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			List<GameObject> made = new List<GameObject>();
			GameObject copy = ((GameObject)original).Copy(made);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			GameObject.GoLive(made);
			return copy;
		}

		// Takes a GameObject and its children out of the scene at once.
		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if (go) {
				go.transform.parent = null;
				go.Remove();
			}
		}

		public static void DestroyObject(Object obj) {
			Destroy(obj);
		}

		// The live, active objects or components of a type.
		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.live.Where(go => go.activeInHierarchy).SelectMany(go => go.components.Prepend<Object>(go)).OfType<T>().ToArray();
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keep = true;
		}
	}

	public sealed class GameObject : Object {
		// The live objects of the running level (and those kept over loads), in the order they went live.
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";

		// Made while a level is built, it goes live with that level; made elsewhere, it is a
		// template (a prefab) that is never found, updated or destroyed by a load.
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			if (Application.building != null) {
				Application.building.Add(this);
			}
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public bool CompareTag(string tag) {
			return this.tag == tag;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default(T);
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && live.Contains(this)) {
				b.Call("Awake");
			}
			return c;
		}

		// Calls the method on each behaviour of this object that has it.
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				b.Call(methodName, value);
			}
		}

		// A live, active object by name, or by a path such as "DieFrame(Clone)/PlayAgain".
		public static GameObject Find(string name) {
			string[] path = name.Split('/', 2);
			foreach (GameObject go in live) {
				if (go.name == path[0] && go.activeInHierarchy) {
					Transform found = path.Length == 1 ? go.transform : go.transform.Find(path[1]);
					if (found != null) {
						return found.gameObject;
					}
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return live.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal GameObject Copy(List<GameObject> made) {
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			made.Add(copy);
			copy.transform.local = transform.local;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				copy.components.Add(c.Copy(copy));
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(made).transform.Attach(copy.transform);
			}
			return copy;
		}

		// Awake runs once the whole hierarchy or level is in place; an object destroyed in Awake
		// gets no more calls.
		internal static void GoLive(List<GameObject> made) {
			live.AddRange(made);
			foreach (GameObject go in made) {
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
					if (go) {
						b.Call("Awake");
					}
				}
			}
		}

		internal void Remove() {
			destroyed = true;
			live.Remove(this);
			foreach (Transform child in transform.children) {
				child.gameObject.Remove();
			}
		}
	}

	public class Component : Object {
		// Behaviours, renderers and colliders are switched on and off by this.
		public bool enabled = true;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool Gone { get { return gameObject.Gone; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		// Advances this component's own clock by one frame.
		internal virtual void Tick() {
		}

		internal virtual Component Copy(GameObject to) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = to;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
			public int frame;
		}

		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		// Calls a message method (Awake, Update, OnMouseDown...) if this behaviour has one.
		internal object Call(string method, object value = null) {
			if (!methods.TryGetValue((GetType(), method), out MethodInfo m)) {
				methods[(GetType(), method)] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (m == null) {
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Runs the routine at once up to its first yield.
		public void StartCoroutine(IEnumerator routine) {
			Routine r = new Routine { owner = this, body = routine };
			routines.Add(r);
			Step(r);
		}

		public void StartCoroutine(string methodName) {
			StartCoroutine((IEnumerator)Call(methodName));
		}

		static void Step(Routine r) {
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = Time.clock + (wait == null ? 0 : wait.seconds);
			r.frame = Time.frameCount + 1;
		}

		// Resumes each routine whose wait is over; those of destroyed objects end.
		internal static void RunRoutines() {
			foreach (Routine r in routines.ToList()) {
				if (!r.owner) {
					routines.Remove(r);
				} else if (Time.frameCount >= r.frame && Time.clock >= r.wake - 1e-6) {
					Step(r);
				}
			}
		}

		internal override Component Copy(GameObject to) {
			MonoBehaviour b = (MonoBehaviour)base.Copy(to);
			b.started = false;
			return b;
		}
	}

	public class Transform : Component {
		// The offset from the parent's position (children follow it, not its turn), or the world
		// position of a root.
		internal Vector3 local;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return up; }
			set {
				Vector3 world = position;
				if (up != null) {
					up.children.Remove(this);
					up = null;
				}
				if (value != null) {
					Attach(value);
				}
				position = world;
			}
		}

		internal void Attach(Transform to) {
			up = to;
			to.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		// A child by name or path ("Cost/Text"), inactive ones included.
		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (ReferenceEquals(t, null)) {
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string name) {
			return Find(name);
		}

		// Moves along the object's own facing.
		public void Translate(Vector3 translation) {
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}
