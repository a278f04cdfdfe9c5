/*
 * Builds each scene's objects in code for the headless engine. Register fills the build list and
 * gives the engine a builder, which makes either the menu or the one stage layout, then fills
 * every script's still-null public fields with placeholders, then switches off the objects named
 * in later. Make is where objects are created, and each new GameObject adds itself to
 * Engine.objects, so everything built belongs to the loaded scene unless Prefab takes it out. Fill
 * runs only after Menu or Stage has finished, so a field whose child was already made gets that
 * child and not a new one.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each scene's objects, made in code as its scene would hold them. Fields left unset get
/// placeholders named after them: the child of that name (made if missing), a sprite or label
/// on it, a clip, or the object's own component of that type.
/// </summary>
public static class Scenes {
	/// <summary>Objects that a scene shows only later; they start inactive.</summary>
	static readonly string[] later = { "loading_ngui", "scroll_ngui", "main_scroll", "block_collider", "new_info_loading",
		"stamp", "fadein", "fadeout", "poause_now", "gameover", "gameover_button", "sns_button", "gamecomp", "loading_ani", "ani_goal", "ani_start" };

	/// <summary>The build list: "menu" at index 0, then "1".."30" at their own numbers.</summary>
	public static void Register () {
		// Index i holds the text of i, so Application.LoadLevel("7") finds index 7 through
		// Array.IndexOf and reaches the same scene as LoadLevel(7); there are 31 entries in all.
		Engine.levels = new[] { "menu" }.Concat(Enumerable.Range(1, 30).Select(i => i.ToString())).ToArray();
		// Every name but "menu" builds the same stage, so stages differ only in loadedLevel and
		// loadedLevelName.
		Engine.build = name => {
			if (name == "menu") Menu();
			else Stage();
			// The list is copied first because Fill adds objects and components while it runs;
			// scripts that Fill adds itself are not filled in turn.
			foreach (var b in Engine.objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) Fill(b);
			// This runs after Fill, so placeholders with these names are switched off too, and it
			// runs before Load's wake pass, so these objects and their children are not woken
			// until something activates them.
			foreach (var o in Engine.objects) if (later.Contains(o.name)) o.active = false;
		};
	}

	static void Menu () {
		var menu = Make("menu", null, typeof(prefas), typeof(menu_ngui), typeof(loading));
		menu.GetComponent<prefas>().gametitle = "game1";
		var m = menu.GetComponent<menu_ngui>();
		m.main_ngui = Make("main_ngui", menu);
		m.stagsecelect = Make("stage_select", m.main_ngui, typeof(Collider), typeof(stage_select), typeof(UISprite)).GetComponent<UISprite>();
		m.next = Make("NextButton", m.main_ngui, typeof(Collider), typeof(next_button), typeof(UISprite)).GetComponent<UISprite>();
		Make("twtter", m.main_ngui, typeof(Collider), typeof(twtter));
		Make("scroll_nguiOff", Make("scroll_ngui", menu), typeof(Collider), typeof(scroll_nguiOff));
		var list = Make("main_scroll", menu);
		for (int i = 1; i <= 30; i++) {
			// Entries are named "1" to "30" so that Find can reach them by stage number, and every
			// fifth one is marked Boss.
			var entry = Make("" + i, list, typeof(Collider), typeof(stage_del), typeof(enter_load));
			entry.GetComponent<stage_del>().Boss = i % 5 == 0;
			// Only entries 5, 10, 15, 20 and 25 go on: their collider is switched off, so a click
			// finds nothing, and each gets a lock sprite numbered i / 5 in integer division (entry
			// 10 gets LockSprite2). Entry 30 is a boss but stays unlocked.
			if (i % 5 > 0 || i == 30) continue;
			entry.collider.enabled = false;
			Make("LockSprite" + i / 5, entry, typeof(UISprite));
		}
		var news = Make("new_info_loading", Make("new_info", null, typeof(new_info)), typeof(new_info_loading));
		var buttons = Make("ngui_button", news);
		Make("demo", buttons, typeof(UISprite));
		Make("download", buttons, typeof(UISprite));
		Make("Sample", null, typeof(Sample));
	}

	static void Stage () {
		var stage = Make("stage", null, typeof(GameState), typeof(AudioSource), typeof(BGM), typeof(status_ngui_manager), typeof(loading));
		var player = Make("player", null, typeof(SidescrollControl), typeof(InvincibilityTimer), typeof(tenmetu));
		var state = stage.GetComponent<GameState>();
		state.player = player;
		state.kamera = Make("kamera", null);
		var hud = stage.GetComponent<status_ngui_manager>();
		hud.player_script = player.GetComponent<SidescrollControl>();
		hud.stage_interface = Make("stage_interface", stage, typeof(UIAtlas)).GetComponent<UIAtlas>();
		// GetSprite searches spriteList by name, so only these four names give a sprite and any
		// other name gives null.
		foreach (var name in new[] { "gameover_ja", "gameover_eu", "pause_ja", "pause_eu" })
			hud.stage_interface.spriteList.Add(new UIAtlas.Sprite { name = name, outer = new Rect(0, 0, 100, 50) });
		Buttons(Make("gameover", stage), typeof(menu_button), typeof(repeat_button));
		Buttons(Make("poause_now", stage), typeof(menu_button), typeof(repeat_button));
		var comp = Make("gamecomp", stage);
		Buttons(Make("gameover_button", comp), typeof(menu_button), typeof(repeat_button), typeof(nextstage_button));
		Make("stamp_img", Make("stamp", comp), typeof(UISprite));
		for (int i = 0; i < 7; i++) Make("v_label" + i, comp, typeof(UILabel));
		Make("v_goukei", comp, typeof(UILabel));

		var gun = Make("BicGun", Make("carrier", null), typeof(BicGun)).GetComponent<BicGun>();
		gun.Psc = player.GetComponent<SidescrollControl>();
		// Prefabs are not in the scene; the bullets only appear when a script clones them.
		gun.bullet = Prefab("bullet");
		gun.positionX = 0.5f;
		gun.AddFor = new Vector3(200, 50, 0);
		var monkey = Make("BicGunMonkey", Make("monkey", null), typeof(BicGunMonkey)).GetComponent<BicGunMonkey>();
		monkey.bullet = Prefab("monkey_bullet");
		monkey.positionX = 0.5f;
		monkey.AddFor = new Vector3(200, 50, 0);

		Boss("Boss0", 20, typeof(Boss0)).GetComponent<Boss0>().jump_gravity = 1;
		var boss1 = Boss("Boss1", 40, typeof(Boss1), typeof(tenmetu), typeof(Animation));
		boss1.GetComponent<Boss1>().M_skin = 0.1f;
		Markers(boss1);
		var boss2 = Boss("Boss2", 60, typeof(Boss2), typeof(tenmetu));
		boss2.GetComponent<Boss2>().M_skin = 0.1f;
		Markers(boss2);
		Make("snail_collider", boss2, typeof(Collider), typeof(snail_collider));
		Make("snail_dead_collider", boss2, typeof(Collider), typeof(snail_dead_collider)).GetComponent<snail_dead_collider>().Boss2 = boss2.GetComponent<Boss2>();
		Make("snail_delet_collider", boss2, typeof(Collider), typeof(snail_delet_collider));

		Make("Boss4Change", null, typeof(Collider), typeof(Boss4Change));
		Make("BlockBreak", null, typeof(Collider), typeof(BlockBreak));
		Make("WreckingBall", null, typeof(WreckingBall), typeof(WreckingBallChain), typeof(Animation)).GetComponent<WreckingBallChain>().kusariPa = Prefab("kusariPa");
		Make("uekibachi", null, typeof(Collider), typeof(Animation), typeof(uekibachi));
		Make("stage3_3", null, typeof(Collider), typeof(Animation), typeof(stage3_3));
		Make("rigid_exp_eff", null, typeof(Collider), typeof(rigid_exp_eff));
	}

	/// <summary>A boss tagged Enemy, with a collider, under a parent.</summary>
	static GameObject Boss (string name, float x, params Type[] scripts) {
		var area = Make(name + "_area", null);
		area.transform.position = new Vector3(x, 0, 0);
		// The Collider is added after the scripts, so it comes last among the components, and Tell
		// calls the scripts in the order given here.
		var boss = Make(name, area, scripts.Concat(new[] { typeof(Collider) }).ToArray());
		boss.tag = "Enemy";
		return boss;
	}

	/// <summary>The two patrol markers, 3 to the left and to the right.</summary>
	static void Markers (GameObject boss) {
		// The markers are offsets from the boss; for Boss1, whose area is at x 40, pingleft is at
		// (37, 0, 0).
		Make("pingleft", boss).transform.localPosition = new Vector3(-3, 0, 0);
		Make("pingright", boss).transform.localPosition = new Vector3(3, 0, 0);
	}

	static void Buttons (GameObject parent, params Type[] scripts) {
		// Each child takes its script's type name, for example menu_button, and gets a collider so
		// that a click can reach it.
		foreach (var t in scripts) Make(t.Name, parent, typeof(Collider), t);
	}

	/// <summary>An original to clone, kept out of the scene.</summary>
	static GameObject Prefab (string name) {
		// Removed from Engine.objects, the original is skipped by Find, Each and Show. A clone
		// made by Instantiate is a new GameObject, so it joins the scene.
		var o = Make(name, null, typeof(Collider), typeof(Rigidbody));
		Engine.objects.Remove(o);
		return o;
	}

	static GameObject Make (string name, GameObject parent, params Type[] components) {
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		foreach (var t in components) o.AddComponent(t);
		return o;
	}

	static void Fill (MonoBehaviour b) {
		// Only public instance fields that are still null are handled; values set by Menu or
		// Stage, such as menu_ngui.next, stay as they are.
		foreach (var f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(b) == null)) {
			var t = f.FieldType;
			// Skip(1) leaves out the script's own object, so the search covers every descendant,
			// depth first, and takes the first one whose name matches the field.
			var child = Engine.Tree(b.gameObject).Skip(1).FirstOrDefault(o => o.name == f.Name);
			var widget = t == typeof(UISprite) || t == typeof(UILabel);
			if (t == typeof(GameObject)) f.SetValue(b, child ?? Make(f.Name, b.gameObject));
			else if (t == typeof(AudioClip)) f.SetValue(b, new AudioClip { name = f.Name });
			else if (typeof(Component).IsAssignableFrom(t)) {
				// A sprite or label field gets a new child named after the field. Any other
				// component field falls back to the script's own object, and an existing component
				// of that type is reused before a new one is added.
				var holder = child ?? (widget ? Make(f.Name, b.gameObject) : b.gameObject);
				f.SetValue(b, holder.GetComponent(t) ?? holder.AddComponent(t));
			}
		}
	}
}
