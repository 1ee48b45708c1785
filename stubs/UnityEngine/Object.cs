// Stand-in for the Unity engine (not Unity itself): objects, components and transforms, doing the
// plain things that the game's scripts need to run.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string myName;
		internal bool destroyed;

		public virtual string name { get { return myName; } set { myName = value; } }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Casts to GameObject, so passing a component throws here. Unity clones the
			// component's whole object.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			// Unity's Instantiate likewise runs Awake on the copy's scripts before it returns.
			Engine.AwakeLive();
			return copy;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal Object Clone() {
			return (Object)MemberwiseClone();
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component {
			return owner.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class RequireComponent : System.Attribute {
		/// <summary>
		/// The type is ignored, so nothing is added. Unity adds the required component with the
		/// script.
		/// </summary>
		public RequireComponent(System.Type type) {
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool prefab;
		Transform myTransform;

		public string tag = "Untagged";
		public Transform transform { get { return myTransform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			myTransform = new Transform();
			Attach(myTransform);
		}

		/// <summary>
		/// Reads whether the object and all its parents are active; sets its own flag only.
		/// </summary>
		public bool active {
			get { return live; }
			set {
				activeSelf = value;
				if (value) {
					Engine.AwakeLive();
				}
			}
		}

		internal bool live {
			get {
				for (Transform t = myTransform; t != null; t = t.parent) {
					GameObject g = t.owner;
					if (g.destroyed || g.prefab || !g.activeSelf) {
						return false;
					}
				}
				return true;
			}
		}

		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.objects) {
				if (g.name == name && g.live) {
					return g;
				}
			}
			return null;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			Engine.AwakeLive();
			return c;
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value) {
			if (!live) {
				return;
			}
			// Works from a copy of the list, so a component added or removed by a receiver does
			// not disturb the loop.
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) {
					Engine.Send((MonoBehaviour)c, methodName, value);
				}
			}
		}

		void Attach(Component c) {
			c.owner = this;
			components.Add(c);
			Engine.components.Add(c);
		}

		/// <summary>
		/// A live scene copy of this object and its children, their components' fields copied as
		/// they are.
		/// </summary>
		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = myTransform.localPosition;
			copy.transform.localRotation = myTransform.localRotation;
			copy.transform.localScale = myTransform.localScale;
			foreach (Component c in components) {
				if (c is Transform) {
					continue;
				}
				// MemberwiseClone copies fields as they are, so a script field that pointed into
				// the original object tree still points there. Unity remaps such references to the
				// new copy.
				Component clone = (Component)c.Clone();
				if (clone is MonoBehaviour) {
					((MonoBehaviour)clone).awoken = false;
					((MonoBehaviour)clone).started = false;
				}
				copy.Attach(clone);
			}
			foreach (Transform child in myTransform) {
				child.owner.Copy(copy.transform);
			}
			return copy;
		}
	}

	/// <summary>
	/// Parents' rotation and scale are ignored: the world position is the parent's plus the local
	/// one, and the Euler angles are the object's own.
	/// </summary>
	public class Transform : Component, IEnumerable {
		Transform myParent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return myParent; }
			set {
				if (myParent != null) {
					myParent.children.Remove(this);
				}
				myParent = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public Vector3 position {
			get { return myParent == null ? localPosition : myParent.position + localPosition; }
			set { localPosition = myParent == null ? value : value - myParent.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 eulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform root {
			get { return myParent == null ? this : myParent.root; }
		}

		public int childCount { get { return children.Count; } }

		/// <summary>
		/// Always world +z whatever the rotation. Unity's forward turns with the object.
		/// </summary>
		public Vector3 forward { get { return Vector3.forward; } }

		public Transform FindChild(string name) {
			foreach (Transform t in children) {
				if (t.name == name) {
					return t;
				}
			}
			return null;
		}

		public IEnumerator GetEnumerator() {
			// Enumerates a copy, so reparenting a child during a foreach is allowed.
			return children.ToArray().GetEnumerator();
		}

		public void Rotate(Vector3 axis, float angle) {
			Rotate(axis * angle);
		}

		public void Rotate(Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Translate(Vector3 translation) {
			localPosition = localPosition + translation;
		}
	}
}
