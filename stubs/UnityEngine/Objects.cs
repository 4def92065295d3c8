// Plain stand-in for the Unity engine, with no rendering, sound or real physics: objects,
// components and the player loop that play/ drives, only as far as src/ and play/ use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name, tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public GameObject parent;
		public List<GameObject> children = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;

		// A new object joins the running scene; a prefab is one that play/ takes out of it again.
		public GameObject(string name, GameObject parent = null) {
			this.name = name;
			this.parent = parent;
			parent?.children.Add(this);
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && Engine.objects.Contains(this) && (parent == null || parent.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public bool CompareTag(string tag) {
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>() where T : Component {
			return GetComponent<T>() ?? parent?.GetComponentInParent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			return GetComponent<T>() ?? children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		internal GameObject Copy(GameObject parent) {
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name, parent) { tag = tag, layer = layer, activeSelf = activeSelf };
			copy.components = components.Select(c => c.Copy(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			foreach (GameObject child in children) {
				child.Copy(copy);
			}
			return copy;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : Component {
			return gameObject.GetComponentInParent<T>();
		}

		internal Component Copy(GameObject owner) {
			// Fields are copied shallowly, so a field pointing at another object or component of
			// the original still points there; Unity's Instantiate points such references inside
			// the copied hierarchy at the copy.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	// Positions are world positions: a child does not move with its parent.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}

		public Vector3 forward {
			get {
				float pitch = rotation.eulerAngles.x * System.MathF.PI / 180, yaw = rotation.eulerAngles.y * System.MathF.PI / 180;
				return new Vector3(System.MathF.Sin(yaw) * System.MathF.Cos(pitch), -System.MathF.Sin(pitch), System.MathF.Cos(yaw) * System.MathF.Cos(pitch));
			}
		}

		public void Rotate(Vector3 eulers) {
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Pending { behaviour = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = original.Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(GameObject obj) {
			// The object leaves the scene at once; Unity destroys it only after the current update
			// loop.
			Engine.objects.Remove(obj);
		}
	}

	// The running scene and its player loop; play/ loads scenes and runs frames through it.
	public static class Engine {
		public class Pending {
			public MonoBehaviour behaviour;
			public string method;
			public IEnumerator routine;
			public float due, rate;
		}

		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>(), routines = new List<Pending>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Clear() {
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			started.Clear();
			touching.Clear();
		}

		public static IEnumerable<T> Running<T>() {
			return objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>().ToList());
		}

		public static void Step() {
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Running<MonoBehaviour>()) {
				// Start is the only setup message sent; Unity also calls Awake and OnEnable before
				// it.
				if (behaviour.enabled && started.Add(behaviour)) {
					Call(behaviour, "Start");
				}
			}
			// This runs once every frame, while Unity runs FixedUpdate on its own fixed step, zero
			// or several times a frame.
			Send("FixedUpdate");
			PhysicsStep();
			Send("Update");
			foreach (Pending invoke in invokes.ToList()) {
				if (invoke.due <= Time.time && invoke.behaviour.gameObject.activeInHierarchy) {
					invoke.due += invoke.rate;
					if (invoke.rate <= 0) {
						invokes.Remove(invoke);
					}
					Call(invoke.behaviour, invoke.method);
				}
			}
			foreach (Pending routine in routines.ToList()) {
				if (routine.due <= Time.time && routine.behaviour.gameObject.activeInHierarchy) {
					routines.Remove(routine);
					Resume(routine.behaviour, routine.routine);
				}
			}
			Send("LateUpdate");
			Input.pressed.Clear();
		}

		internal static void Resume(MonoBehaviour behaviour, IEnumerator routine) {
			if (routine.MoveNext()) {
				// Any yield but WaitForSeconds is due at once, so a coroutine started in Update
				// resumes later in the same frame, where Unity waits for the next frame.
				routines.Add(new Pending { behaviour = behaviour, routine = routine, due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0) });
			}
		}

		static void Send(string message) {
			foreach (MonoBehaviour behaviour in Running<MonoBehaviour>()) {
				if (behaviour.enabled && started.Contains(behaviour)) {
					Call(behaviour, message);
				}
			}
		}

		static void Call(MonoBehaviour behaviour, string method, params object[] args) {
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
		}

		// Moves the bodies, then tells the scripts of both objects when a trigger starts to overlap.
		static void PhysicsStep() {
			foreach (Rigidbody body in Running<Rigidbody>()) {
				body.Step();
			}
			List<Collider> colliders = Running<Collider>().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
						&& d.x * d.x + d.y * d.y + d.z * d.z < (a.radius + b.radius) * (a.radius + b.radius) && now.Add((a, b)) && !touching.Contains((a, b))) {
						// Only OnTriggerEnter is sent; Unity also sends OnTriggerStay and
						// OnTriggerExit.
						TriggerEnter(a, b);
						TriggerEnter(b, a);
					}
				}
			}
			touching = now;
		}

		static void TriggerEnter(Collider to, Collider other) {
			foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) {
				Call(behaviour, "OnTriggerEnter", other);
			}
		}
	}
}
