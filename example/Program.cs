using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the host's part. It loads the menu, then reads one command a line from
/// standard input until quit or the end of the input, and saves the prefs at quit.
/// </summary>
public static class Program {
	public static void Main () {
		Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), Environment.GetEnvironmentVariable("GAME_LANGUAGE") ?? "English");
		PlayerPrefs.Load(Environment.GetEnvironmentVariable("GAME_PREFS") ?? "prefs.txt");
		WWW.root = Environment.GetEnvironmentVariable("GAME_WWW") ?? "stubs/www";
		Scenes.Register();
		Engine.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Do(line);
		PlayerPrefs.Save();
	}

	/// <summary>Carries out one command: wait, click, gui, trigger, collide, send, pause, resume or show.</summary>
	public static void Do (string line) {
		var w = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		var o = w.Length > 1 ? Engine.Find(w[1]) : null;
		switch (w[0]) {
		case "wait":
			Engine.Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
			return;
		case "gui":
			Engine.Gui(line.Trim().Substring(4));
			return;
		case "show":
			Show();
			return;
		case "pause":
		case "resume":
			Engine.Each("OnApplicationPause", w[0] == "pause", true);
			break;
		case "click":
			// NGUI's touch reaches only a button with an enabled collider.
			if (o != null && o.collider != null && o.collider.enabled) Engine.Tell(o, "OnClick", null, false);
			else Engine.Log("nothing to click: " + w[1]);
			break;
		case "trigger":
		case "collide":
			if (o == null || o.collider == null || !o.collider.enabled) {
				Engine.Log("nothing to touch: " + w[1]);
				break;
			}
			var other = Engine.Find(w[2]) ?? new GameObject(w[2]) { tag = w[2] };
			if (other.collider == null) other.AddComponent<Collider>();
			if (w[0] == "trigger") Engine.Tell(o, "OnTriggerEnter", other.collider, true);
			else Engine.Tell(o, "OnCollisionEnter", new Collision { gameObject = other }, true);
			break;
		case "send":
			if (o == null) Engine.Log("no active object " + w[1]);
			else if (w.Length < 4) o.SendMessage(w[2], SendMessageOptions.DontRequireReceiver);
			else o.SendMessage(w[2], Value(o, w[2], w[3]), SendMessageOptions.DontRequireReceiver);
			break;
		default:
			Engine.Log("unknown command: " + line);
			return;
		}
		Engine.Flush();
	}

	/// <summary>The typed value converted to the type of the receiver's parameter.</summary>
	static object Value (GameObject o, string message, string text) {
		var p = o.components.OfType<MonoBehaviour>().SelectMany(b => b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(m => m.Name == message).SelectMany(m => m.GetParameters()).FirstOrDefault();
		var t = p == null ? typeof(string) : p.ParameterType;
		if (t == typeof(GameObject)) return Engine.Find(text);
		if (typeof(UnityEngine.Object).IsAssignableFrom(t)) {
			var named = (UnityEngine.Object)Activator.CreateInstance(t);
			named.name = text;
			return named;
		}
		return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
	}

	/// <summary>The active objects as a tree, what the GUI drew in the last frame, timeScale and the ad.</summary>
	static void Show () {
		foreach (var o in Engine.objects) if (o.transform.parent == null && o.active) Show(o, "");
		Console.WriteLine("gui: " + string.Join(", ", GUI.drawn));
		Console.WriteLine("timeScale " + Time.timeScale + ", ad " + (AdMobManager.instance.shown ? "shown" : "hidden"));
	}

	static void Show (GameObject o, string indent) {
		var parts = o.components.Select(c =>
			c is UISprite s ? "sprite " + s.spriteName + (s.enabled ? "" : " (hidden)") :
			c is UILabel l ? "label \"" + l.text + "\"" :
			c is Collider k ? "collider " + (k.enabled ? "on" : "off") :
			c is Rigidbody r ? "force " + r.force :
			c is Behaviour b ? c.GetType().Name + (b.enabled ? "" : " (off)") : null).Where(p => p != null);
		Console.WriteLine(indent + o.name + (o.tag == "Untagged" ? "" : " [" + o.tag + "]") + " at " + o.transform.position + ": " + string.Join(", ", parts));
		foreach (var c in o.transform.children) if (c.gameObject.active) Show(c.gameObject, indent + "  ");
	}
}
