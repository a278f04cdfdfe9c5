using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state (Stobj, vezi_papper, gameovera, Time.timeScale): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no saved data, in English, and loads scenes through the start's own setup.</summary>
public abstract class Game {
	protected Game () {
		PlayerPrefs.Load(null);
		Time.timeScale = 1;
		AdMobManager.instance.shown = true;
		Application.systemLanguage = SystemLanguage.English;
		WWW.root = Path.Combine(Path.GetTempPath(), "www" + Guid.NewGuid());
		Scenes.Register();
	}

	/// <summary>Loads the scene, in which the scripts wake and start, and runs its first frame.</summary>
	protected static void Load (string scene) {
		Load(scene, () => {});
		Engine.Frame(0.02f);
	}

	/// <summary>Loads the scene with a change to its objects made before they wake; no frame runs yet.</summary>
	protected static void Load (string scene, Action change) {
		Engine.log.Clear();
		var build = Engine.build;
		Engine.build = name => {
			build(name);
			change();
		};
		try {
			Engine.Load(Array.IndexOf(Engine.levels, scene));
		} finally {
			Engine.build = build;
		}
	}

	/// <summary>Saved data of a player who has launched before.</summary>
	protected static void Launched (int compNo) {
		PlayerPrefs.SetInt("prefs_data", 1);
		PlayerPrefs.SetString("datetime", DateTime.Now.Ticks.ToString());
		PlayerPrefs.SetString("gametitle", "game1");
		PlayerPrefs.SetInt("device", 2);
		PlayerPrefs.SetInt("CompNo", compNo);
	}

	protected static void Do (params string[] lines) {
		foreach (var line in lines) Program.Do(line);
	}

	/// <summary>The object of that name, active or not.</summary>
	protected static GameObject Any (string name) {
		return Engine.objects.Find(o => o.name == name);
	}

	protected static T Get<T> (string name) where T : Component {
		return Any(name).GetComponent<T>();
	}

	protected static int Count (string line) {
		return Engine.log.Count(l => l == line);
	}
}
