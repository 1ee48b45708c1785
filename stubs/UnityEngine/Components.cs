// Stand-in for the Unity engine (not Unity itself): the components and services that the game's
// scripts call, each doing the plain thing.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	/// <summary>
	/// Orthographic, rotation ignored: a screen pixel is orthographicSize / (height / 2) world units
	/// from the camera's position, the screen's centre.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main {
			get {
				foreach (Component c in Engine.components) {
					if (c is Camera && c.gameObject.tag == "MainCamera" && c.gameObject.live) {
						return (Camera)c;
					}
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float unit { get { return orthographicSize / (Screen.height / 2f); } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {
		public Collider collider;

		public Collision(Collider collider) {
			this.collider = collider;
		}
	}

	public static class Physics {
		/// <summary>
		/// The nearest live box that the ray enters within the distance.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float best = distance;
			foreach (BoxCollider box in Engine.Live<BoxCollider>()) {
				float enter = Enter(box, origin, direction);
				if (enter >= 0 && enter <= best) {
					best = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		static float Enter(BoxCollider box, Vector3 o, Vector3 d) {
			Vector3 c = box.transform.position;
			float[] oc = { o.x, o.y, o.z }, dc = { d.x, d.y, d.z }, cc = { c.x, c.y, c.z };
			float[] half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float lo = cc[i] - half[i] - oc[i], hi = cc[i] + half[i] - oc[i];
				if (dc[i] == 0) {
					if (lo > 0 || hi < 0) {
						return -1;
					}
					continue;
				}
				float t1 = lo / dc[i], t2 = hi / dc[i];
				tmin = System.Math.Max(tmin, System.Math.Min(t1, t2));
				tmax = System.Math.Min(tmax, System.Math.Max(t1, t2));
			}
			return tmin <= tmax ? tmin : -1;
		}
	}

	public static class Input {
		static bool button;
		internal static bool down;
		internal static bool up;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		// Set by the player's commands.
		public static Vector3 acceleration;
		public static Vector3 mousePosition;

		/// <summary>
		/// Always 0 in this stub, so touch paths never run and GetTouch gives an empty Touch. Unity
		/// reports the touches on the screen.
		/// </summary>
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index) {
			return new Touch();
		}

		/// <summary>
		/// Only button 0 can report an edge here. Unity reports the other mouse buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int b) { return b == 0 && down; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && up; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		/// <summary>
		/// The player presses or lets go the left button; the edge shows for the next frame.
		/// </summary>
		public static void SetButton(bool pressed) {
			if (pressed != button) {
				down |= pressed;
				up |= !pressed;
			}
			button = pressed;
		}

		public static void SetKey(KeyCode key, bool held) {
			if (held) {
				keys.Add(key);
			} else {
				keys.Remove(key);
			}
		}

		internal static void Reset() {
			button = down = up = false;
			keys.Clear();
			acceleration = mousePosition = Vector3.zero;
		}
	}

	public class Animation : Behaviour {
		/// <summary>
		/// Returns true without playing anything. Unity's Play returns false when there is no clip
		/// to play.
		/// </summary>
		public bool Play() {
			return true;
		}

		public bool Play(string animation, AnimationPlayMode mode) {
			return true;
		}
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public float emissionRate;
	}

	public static class AudioListener {
		public static bool pause;
		public static float volume = 1;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// Prints the clip's name instead of playing audio, unless the listener is paused or muted.
		/// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public void Play() {
			isPlaying = true;
			if (!AudioListener.pause && AudioListener.volume != 0) {
				System.Console.WriteLine("sound: " + clip.name);
			}
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class GUISkin : Object {
	}

	public static class GUI {
		public static Color color;
		public static GUISkin skin;

		public static void Label(Rect position, string text) {
			// Records the text and position in Engine.drawn for Show, instead of drawing as Unity
			// does.
			Engine.drawn.Add(string.Format(CultureInfo.InvariantCulture, "label \"{0}\" at ({1:F0}, {2:F0})", text, position.x, position.y));
		}
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to) {
			Engine.drawn.Add("line " + from + " - " + to);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.nextLevel = name;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Kept in memory; where the player names a file, read from it at start and written to it after
	/// each change, a line a key: name, i or f, value.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key, int defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static void DeleteAll() {
			values.Clear();
			// Also forgets the file, so later sets stay in memory only. Unity's DeleteAll clears
			// the stored keys and goes on saving.
			file = null;
		}

		public static void Open(string path) {
			file = path;
			if (!File.Exists(path)) {
				return;
			}
			foreach (string line in File.ReadAllLines(path)) {
				string[] f = line.Split('\t');
				if (f[1] == "i") {
					values[f[0]] = int.Parse(f[2], CultureInfo.InvariantCulture);
				} else {
					values[f[0]] = float.Parse(f[2], CultureInfo.InvariantCulture);
				}
			}
		}

		static void Set(string key, object value) {
			values[key] = value;
			if (file == null) {
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values) {
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "i" : "f") + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", kv.Value));
			}
			File.WriteAllLines(file, lines);
		}
	}
}
