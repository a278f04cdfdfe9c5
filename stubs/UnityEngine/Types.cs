// Stand-in for the Unity engine, headless: its values and services, with only what the game's scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public Vector3 normalized {
			get {
				var length = Distance(this, zero);
				return length > 1e-5f ? this / length : zero;
			}
		}

		public static float Distance (Vector3 a, Vector3 b) {
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator * (float f, Vector3 a) { return a * f; }
		public static Vector3 operator / (Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	/// <summary>A rotation kept as its euler angles, each in [0, 360).</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			Func<float, float> wrap = a => (a % 360 + 360) % 360;
			return new Quaternion { eulerAngles = new Vector3(wrap(x), wrap(y), wrap(z)) };
		}
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
		public static int FloorToInt (float f) { return (int)Math.Floor(f); }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}x{3:0.##})", x, y, width, height);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum SystemLanguage { English, Japanese }

	public static class Time {
		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 960 by 640, where Unity reports the real screen or window size.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
		public static int sleepTimeout;
	}

	public static class Application {
		public static SystemLanguage systemLanguage;
		public static string loadedLevelName = "";
		public static int loadedLevel;

		public static void OpenURL (string url) {
			// Only logs the link, where Unity opens it in the browser.
			Engine.Log("open " + url);
		}

		public static void LoadLevel (string name) {
			Engine.LoadLevel(Array.IndexOf(Engine.levels, name));
		}

		public static void LoadLevel (int index) {
			Engine.LoadLevel(index);
		}
	}

	/// <summary>Saved data, kept in a plain text file of one key a line when a path is set.</summary>
	public static class PlayerPrefs {
		static string path;
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key) { return prefs.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static string GetString (string key) { return prefs.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }

		/// <summary>Reads the file (none: no data); a null path keeps the data in memory only.</summary>
		public static void Load (string file) {
			path = file;
			prefs.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (var line in File.ReadAllLines(file)) {
				var kind = line.Substring(0, line.IndexOf(' '));
				var pair = line.Substring(kind.Length + 1).Split(new[] { '=' }, 2);
				prefs[pair[0]] = kind == "int" ? (object)int.Parse(pair[1]) : pair[1];
			}
		}

		public static void Save () {
			if (path != null) File.WriteAllLines(path, prefs.Select(p => (p.Value is int ? "int " : "string ") + p.Key + "=" + p.Value));
		}
	}

	public static class GUI {
		public static int depth;
		/// <summary>The text of the button that the host taps in this OnGUI pass.</summary>
		public static string tapped;
		/// <summary>What the last OnGUI pass drew.</summary>
		public static List<string> drawn = new List<string>();

		public static bool Button (Rect position, string text) {
			drawn.Add("button " + text);
			// The position is ignored: any button whose text equals tapped reports a tap, so two
			// buttons with the same text are both tapped in one pass.
			return text == tapped;
		}

		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add("texture " + image + " " + position);
		}
	}

	/// <summary>Reads an http or https link from the folder root, at host/path below it; a download takes `seconds` of real time.</summary>
	public class WWW {
		public static string root = "stubs/www";
		public static float seconds = 0.2f;
		public string url;
		public string text;
		public string error;
		public Texture2D texture;
		double done;

		public WWW (string url) {
			this.url = url;
			done = Engine.realTime + seconds;
			var file = Path.Combine(root, url.Substring(url.IndexOf("//") + 2));
			if (!url.StartsWith("http") || !File.Exists(file)) {
				error = "404 Not Found: " + url;
				return;
			}
			text = File.ReadAllText(file);
			// Any file that exists gives a texture named after it, whatever the file holds, while
			// Unity's texture is decoded from the downloaded image.
			texture = new Texture2D { name = Path.GetFileName(file) };
		}

		public bool isDone { get { return Engine.realTime >= done - 1e-6; } }

		public static string EscapeURL (string s) {
			return WebUtility.UrlEncode(s);
		}
	}
}
