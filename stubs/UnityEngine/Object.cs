// A stand-in for the Unity engine, written for this project: the scene's objects, their components and
// the player loop, with only the members that src/, example/ and tests/ call. Not the engine itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>False for null and for an object that has left the scene.</summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public override string ToString() => name;

		/// <summary>The object and its children leave the scene at the end of the frame in which t has run out.</summary>
		public static void Destroy(GameObject obj, float t = 0) {
			Engine.doomed.Add((obj, Engine.time + (decimal)t));
		}

		/// <summary>Copies the original's whole object (tag, components with their fields, children) into the scene.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject from = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Copy(from, null);
			copy.name = from.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy as T : copy.components.First(c => c.GetType() == original.GetType()) as T;
		}

		static GameObject Copy(GameObject from, Transform parent) {
			GameObject copy = new GameObject(from.name) { tag = from.tag };
			copy.transform.parent = parent;
			copy.transform.position = from.transform.position;
			copy.transform.rotation = from.transform.rotation;
			copy.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components.Skip(1)) { // the first is the Transform, set above
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in from.transform.children) {
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object => Engine.live.SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.live.Where(g => g.tag == tag).ToArray();

		/// <summary>Calls the method, public or private, on each of the object's scripts that has it.</summary>
		public void SendMessage(string method, object value = null) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
				MethodInfo m = b.GetType().GetMethod(method, Engine.Any);
				m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	/// <summary>World position, rotation and scale of each object; children do not follow their parent.</summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	/// <summary>
	/// The player loop, which Unity runs itself; not one of Unity's classes. No physics is simulated.
	/// </summary>
	public static class Engine {
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<(GameObject obj, decimal at)> doomed = new List<(GameObject, decimal)>();
		static readonly List<(MonoBehaviour owner, IEnumerator body, int frame, decimal until)> routines = new List<(MonoBehaviour, IEnumerator, int, decimal)>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		internal static decimal time; // decimal, so that frames of 0.02 s add up to whole seconds
		static int frame;

		/// <summary>One frame: Start, FixedUpdate, Update, the coroutines whose wait is over, the due destroys.</summary>
		public static void RunFrame(float seconds) {
			time += (decimal)seconds;
			frame++;
			MonoBehaviour[] all = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in all) {
				if (started.Add(b)) {
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in all) {
				Call(b, "FixedUpdate");
			}
			foreach (MonoBehaviour b in all) {
				Call(b, "Update");
			}
			foreach (var r in routines.ToArray()) {
				if (r.frame < frame && r.until <= time && routines.Remove(r)) {
					Resume(r.owner, r.body);
				}
			}
			foreach (var d in doomed.ToArray()) {
				if (d.at <= time && doomed.Remove(d)) {
					Kill(d.obj);
				}
			}
		}

		/// <summary>Empties the scene and resets the clock, as loading a new scene does.</summary>
		public static void NewScene() {
			live.Clear();
			doomed.Clear();
			routines.Clear();
			started.Clear();
			time = 0;
			frame = 0;
		}

		static void Call(MonoBehaviour b, string method) {
			b.GetType().GetMethod(method, Any, null, System.Type.EmptyTypes, null)?.Invoke(b, null);
		}

		/// <summary>Runs the coroutine to its next yield; a wait of zero or null resumes it next frame.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator body) {
			if (body.MoveNext()) {
				decimal wait = body.Current is WaitForSeconds w ? (decimal)w.seconds : 0;
				routines.Add((owner, body, frame, time + wait));
			}
		}

		static void Kill(GameObject go) {
			go.transform.parent = null;
			live.Remove(go);
			foreach (Component c in go.components) {
				c.destroyed = true;
			}
			go.destroyed = true;
			routines.RemoveAll(r => r.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray()) {
				Kill(child.gameObject);
			}
		}
	}
}
