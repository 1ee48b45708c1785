// Stand-in for the Unity engine (not Unity itself): the scene, the frame loop, messages, box physics
// and level loading, driven by the player.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static string nextLevel;
		static bool building;
		static List<string[]> pending = new List<string[]>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Builds the named scene's objects; the player sets it.
		/// </summary>
		public static Action<string> loader;
		public static bool quit;
		/// <summary>
		/// The GUI labels and gizmo lines drawn in the last frame.
		/// </summary>
		public static List<string> drawn = new List<string>();

		/// <summary>
		/// Removes every scene object, builds the named scene with Awake held back, then runs Awake
		/// on its live components in the order they were made.
		/// </summary>
		public static void Load(string scene) {
			Clear();
			building = true;
			loader(scene);
			building = false;
			Application.loadedLevelName = scene;
			AwakeLive();
		}

		/// <summary>
		/// Marks an object as a prefab: out of the scene until Instantiate copies it.
		/// </summary>
		public static void Prefab(GameObject go) {
			go.prefab = true;
		}

		/// <summary>
		/// The live scene objects without a parent, in the order they were made.
		/// </summary>
		public static List<GameObject> Roots() {
			return objects.FindAll(g => g.transform.parent == null && g.live);
		}

		/// <summary>
		/// As the Android side of a plug-in answers: the message reaches the named object on the next
		/// frame.
		/// </summary>
		public static void UnitySendMessage(string objectName, string methodName, string message) {
			pending.Add(new string[] { objectName, methodName, message });
		}

		/// <summary>
		/// A new, empty engine, as a fresh start of the player has.
		/// </summary>
		public static void Reset() {
			Clear();
			pending.Clear();
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Time.timeScale = 1;
			Time.time = 0;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			Application.platform = RuntimePlatform.WindowsEditor;
			quit = false;
		}

		public static void Frames(int n) {
			for (int i = 0; i < n && !quit; i++) {
				Frame();
			}
		}

		static void Frame() {
			foreach (string[] m in pending.ToArray()) {
				GameObject target = GameObject.Find(m[0]);
				if (target != null) {
					target.SendMessage(m[1], m[2]);
				}
			}
			pending.Clear();
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) {
				if (!m.started && m.gameObject.live) {
					m.started = true;
					Send(m, "Start", null);
				}
			}
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Step();
			}
			Each("Update");
			Each("LateUpdate");
			drawn.Clear();
			Each("OnGUI");
			Each("OnDrawGizmos");
			Time.time += Time.deltaTime;
			foreach (KeyValuePair<Object, float> d in destroys.ToArray()) {
				if (d.Value <= Time.time) {
					destroys.Remove(d);
					Remove(d.Key);
				}
			}
			if (nextLevel != null) {
				string scene = nextLevel;
				nextLevel = null;
				Load(scene);
			}
			Input.down = Input.up = false;
		}

		static void Each(string message) {
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) {
				if (m.started && m.gameObject.live) {
					Send(m, message, null);
				}
			}
		}

		internal static List<T> Live<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (Component c in components) {
				if (c is T && c.gameObject.live) {
					list.Add((T)c);
				}
			}
			return list;
		}

		internal static void AwakeLive() {
			if (building) {
				return;
			}
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) {
				if (!m.awoken && m.gameObject.live) {
					m.awoken = true;
					Send(m, "Awake", null);
				}
			}
		}

		/// <summary>
		/// Calls the named method, private ones included, with the value where it takes one; an
		/// exception is printed and the game goes on.
		/// </summary>
		internal static void Send(MonoBehaviour m, string name, object value) {
			string key = m.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if (method == null || m.destroyed) {
				return;
			}
			try {
				method.Invoke(m, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine("exception in " + m.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		/// <summary>
		/// One fixed step: bodies move by their velocity, then each live box under a body is checked
		/// against every other; a pair that starts to overlap is told once, until it separates.
		/// </summary>
		static void Step() {
			foreach (Rigidbody body in Live<Rigidbody>()) {
				body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
			}
			List<BoxCollider> boxes = Live<BoxCollider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (BoxCollider a in boxes) {
				Rigidbody body = BodyOf(a);
				if (body == null) {
					continue;
				}
				foreach (BoxCollider b in boxes) {
					if (BodyOf(b) == body || !Overlap(a, b)) {
						continue;
					}
					// a pair of two bodies' boxes is taken once, in the order first met
					if (now.Contains((b, a)) || !now.Add((a, b)) || touching.Contains((a, b))) {
						continue;
					}
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					} else {
						body.gameObject.SendMessage("OnCollisionEnter", new Collision(b));
						b.gameObject.SendMessage("OnCollisionEnter", new Collision(a));
					}
				}
			}
			touching = now;
		}

		static Rigidbody BodyOf(Component c) {
			for (Transform t = c.transform; t != null; t = t.parent) {
				Rigidbody body = t.GetComponent<Rigidbody>();
				if (body != null) {
					return body;
				}
			}
			return null;
		}

		static bool Overlap(BoxCollider a, BoxCollider b) {
			Vector3 d = a.transform.position - b.transform.position;
			Vector3 s = (a.size + b.size) / 2;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		static void Remove(Object obj) {
			GameObject go = obj as GameObject;
			if (obj.destroyed) {
				return;
			}
			if ((object)go == null) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.owner.components.Remove(c);
				components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform) {
				Remove(child.gameObject);
			}
			go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components) {
				c.destroyed = true;
				components.Remove(c);
			}
			objects.Remove(go);
		}

		static void Clear() {
			foreach (GameObject go in objects.ToArray()) {
				Remove(go);
			}
			destroys.Clear();
			touching.Clear();
			drawn.Clear();
			nextLevel = null;
		}
	}
}
