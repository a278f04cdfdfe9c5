// Stand-in for the Unity engine, headless: its objects and components, with only what the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>Removes an object or a component at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			Engine.doomed.Add(obj);
		}

		/// <summary>Clones an object with its components and children; the clone wakes at once.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var clone = Copy((GameObject)original, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var o in Engine.Tree(clone).ToList()) if (o.activeInHierarchy) Engine.Activate(o);
			return clone;
		}

		static GameObject Copy (GameObject original, Transform parent) {
			var copy = new GameObject(original.name + (parent == null ? "(Clone)" : "")) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			// Child rotations are not copied and stay at euler angles 0, while Unity keeps each
			// child's rotation in the clone.
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components) if (!(c is Transform)) {
				// MemberwiseClone keeps the original's references, so a field pointing into the
				// original's hierarchy still points there; Unity remaps such references to the
				// clone's objects.
				var d = (Component)c.MemberwiseClone();
				d.gameObject = copy;
				if (d is MonoBehaviour b) b.awake = b.started = false;
				copy.components.Add(d);
			}
			foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>
		/// Gives the bare name, while Unity's Object.ToString adds the type in parentheses, so
		/// logged names differ.
		/// </summary>
		public override string ToString () {
			return name;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		/// <summary>
		/// A plain field: setting it wakes no script and runs no OnEnable, unlike Unity's active
		/// property. In this stub only Load, Instantiate and SetActiveRecursively wake scripts.
		/// </summary>
		public bool active = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		/// <summary>Sets this object and all its children; the ones that come alive wake (Main, OnEnable, Start).</summary>
		public void SetActiveRecursively (bool state) {
			var tree = Engine.Tree(this).ToList();
			var was = tree.Where(o => o.activeInHierarchy).ToList();
			foreach (var o in tree) o.active = state;
			foreach (var o in tree) if (o.activeInHierarchy && !was.Contains(o)) Engine.Activate(o);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag used by no object gives an empty array here, while Unity throws when the tag
			// is not defined.
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public void SendMessage (string methodName) { Send(methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { Send(methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { Send(methodName, null, false, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { Send(methodName, value, true, options); }

		/// <summary>Calls the method on every script here; a receiver with no parameter takes any value.</summary>
		void Send (string methodName, object value, bool hasValue, SendMessageOptions options) {
			if (Engine.Tell(this, methodName, value, hasValue)) return;
			var sent = methodName + (hasValue ? "(" + value + ")" : "") + " to " + name;
			Engine.Log(options == SendMessageOptions.RequireReceiver ? "error: no receiver for " + sent : "sent " + sent + ", no receiver");
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public Component GetComponent (Type type) {
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {
		bool _enabled = true;

		/// <summary>Switching a script on runs its OnEnable, and its Start if it has not started.</summary>
		public bool enabled {
			get { return _enabled; }
			set {
				var on = value && !_enabled;
				_enabled = value;
				if (on && this is MonoBehaviour b && b.awake && gameObject.activeInHierarchy) Engine.Enable(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}

		public static void print (object message) {
			Engine.Log("" + message);
		}
	}

	public class Transform : Component {
		Transform _parent;
		public List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>The parent's position plus the local one.</summary>
		public Vector3 position {
			// Ignores the parents' rotation and scale, which Unity applies to a world position.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public void Rotate (float x, float y, float z) {
			var e = rotation.eulerAngles;
			rotation = Quaternion.Euler(e.x + x, e.y + y, e.z + z);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public Vector3 force;

		/// <summary>
		/// Only adds up the forces and nothing moves, whereas Unity's physics step turns the force
		/// into velocity.
		/// </summary>
		public void AddForce (Vector3 add) {
			force = force + add;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	/// <summary>Records that it played; clips and their events are not simulated.</summary>
	public class Animation : Component {
		public int played;

		public void Play () {
			played++;
			Engine.Log("animation " + name);
		}
	}

	/// <summary>A clip that does not loop stops once its length has passed, in unscaled time.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		internal float time;

		public void Play () {
			if (clip == null) return;
			isPlaying = true;
			time = 0;
			Engine.Log("play " + clip);
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip one) {
			Engine.Log("sound " + one);
		}
	}

	/// <summary>A blank placeholder: a name and a length.</summary>
	public class AudioClip : Object {
		public float length = 2f;
	}

	public class Texture : Object {}

	public class Texture2D : Texture {}
}
