// Stand-in for the Unity engine, headless: the host's side (scenes, frames, the lifecycle, coroutines, messages), used by the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The objects of the loaded scene, in the order they were made.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>Everything the engine printed.</summary>
		public static List<string> log = new List<string>();
		/// <summary>The build list: scene names at their build index.</summary>
		public static string[] levels = new string[0];
		/// <summary>Creates the named scene's objects.</summary>
		public static Action<string> build;
		public static double realTime;
		internal static List<Object> doomed = new List<Object>();
		static List<MonoBehaviour> starting = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		static int frame;
		static int loadIndex = -1;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator it;
			public float wait;
			public int frame;
		}

		public static void Log (string line) {
			log.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find (string name) {
			return objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static IEnumerable<GameObject> Tree (GameObject o) {
			yield return o;
			foreach (var child in o.transform.children.ToList()) foreach (var d in Tree(child.gameObject)) yield return d;
		}

		/// <summary>Asks for a scene by build index; it loads at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			if (index < 0 || index >= levels.Length) Log("error: scene " + index + " is not in the build list");
			else loadIndex = index;
		}

		/// <summary>Drops the current scene, makes the new one's objects, wakes the active ones and starts them.</summary>
		public static void Load (int index) {
			objects.Clear();
			routines.Clear();
			starting.Clear();
			doomed.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index];
			Log("scene " + levels[index]);
			build(levels[index]);
			foreach (var o in objects.ToList()) if (o.activeInHierarchy) Activate(o);
			Starts();
		}

		/// <summary>Main on scripts not yet awake, then OnEnable and a pending Start on the enabled ones.</summary>
		internal static void Activate (GameObject o) {
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) {
				if (!b.awake) {
					b.awake = true;
					Call(b, "Main", null, false);
				}
				if (b.enabled) Enable(b);
			}
		}

		internal static void Enable (MonoBehaviour b) {
			Call(b, "OnEnable", null, false);
			if (!b.started && !starting.Contains(b)) starting.Add(b);
		}

		/// <summary>Calls a method by name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
		public static bool Call (MonoBehaviour b, string name, object value, bool hasValue) {
			MethodInfo m = null;
			foreach (var x in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (x.Name != name) continue;
				var ps = x.GetParameters();
				if (ps.Length == 1 && hasValue && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) { m = x; break; }
				if (ps.Length == 0) m = x;
			}
			if (m == null) return false;
			try {
				var result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator e) StartCoroutine(b, e);
			} catch (TargetInvocationException ex) {
				Log("exception in " + b.GetType().Name + "." + name + ": " + ex.InnerException.Message);
			}
			return true;
		}

		/// <summary>Delivers a message to every script of one object, quietly; true when one received it.</summary>
		public static bool Tell (GameObject o, string name, object value, bool hasValue) {
			var found = false;
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) found |= Call(b, name, value, hasValue);
			return found;
		}

		/// <summary>Calls the method on the enabled, started scripts of every active object.</summary>
		public static void Each (string name, object value, bool hasValue) {
			foreach (var o in objects.ToList()) if (o.activeInHierarchy)
				foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) if (b.started && b.enabled && !b.destroyed) Call(b, name, value, hasValue);
		}

		/// <summary>Runs the coroutine to its first yield at once.</summary>
		internal static void StartCoroutine (MonoBehaviour b, IEnumerator it) {
			var r = new Routine { owner = b, it = it, frame = frame };
			if (Step(r)) routines.Add(r);
		}

		static bool Step (Routine r) {
			try {
				if (!r.it.MoveNext()) return false;
			} catch (Exception ex) {
				Log("exception in " + r.owner.GetType().Name + ": " + ex.Message);
				return false;
			}
			r.wait = r.it.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}

		/// <summary>Runs frames of 0.02 s for that many seconds.</summary>
		public static void Wait (float seconds) {
			for (int i = 0, n = (int)Math.Round(seconds / 0.02f); i < n; i++) Frame(0.02f);
		}

		/// <summary>Start, the sounds' time, Update, the coroutines (waits count scaled time), OnGUI, then the end of the frame.</summary>
		public static void Frame (float seconds) {
			frame++;
			realTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Starts();
			foreach (var a in objects.SelectMany(o => o.components).OfType<AudioSource>())
				if (a.isPlaying && !a.loop && (a.time += seconds) >= a.clip.length) a.isPlaying = false;
			Each("Update", null, false);
			foreach (var r in routines.ToList()) {
				if (r.frame == frame || r.owner.destroyed) continue;
				if (r.it.Current is WWW www ? !www.isDone : (r.wait -= Time.deltaTime) > 0.0001f) continue;
				if (!Step(r)) routines.Remove(r);
			}
			Gui(null);
		}

		/// <summary>Start on the enabled scripts that woke since, before their first Update.</summary>
		static void Starts () {
			while (starting.Count > 0) {
				var now = starting.ToList();
				starting.Clear();
				foreach (var b in now) if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call(b, "Start", null, false);
				}
			}
		}

		/// <summary>An OnGUI pass, in which the button with that text is tapped; then the end of the frame.</summary>
		public static void Gui (string tap) {
			GUI.tapped = tap;
			GUI.drawn.Clear();
			Each("OnGUI", null, false);
			GUI.tapped = null;
			Flush();
		}

		/// <summary>The end of a frame: destroyed objects go, with their coroutines, and an asked-for scene loads.</summary>
		public static void Flush () {
			foreach (var x in doomed.ToList()) {
				if (x is GameObject o) {
					foreach (var d in Tree(o).ToList()) {
						objects.Remove(d);
						foreach (var c in d.components) c.destroyed = true;
					}
					o.transform.parent = null;
				} else if (x is Component c) {
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			doomed.Clear();
			routines.RemoveAll(r => r.owner.destroyed);
			if (loadIndex < 0) return;
			var index = loadIndex;
			loadIndex = -1;
			Load(index);
		}
	}
}
