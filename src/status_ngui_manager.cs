/*
 * Drives a stage's NGUI screens: it localizes sprites at start, runs the opening sequence, tallies
 * collected items into a percentage, and handles pause, game over, stage clear and the menu, retry
 * and next-stage buttons. Most methods are reached by name through SendMessage, and it talks back
 * to GameState.Stobj and GameState._player the same way. paperGet and paper_arr hold the run's
 * tally, which gameover_comp2 turns into saved progress, per-kind labels and a stamp.
 * GameState.gameovera is shared by the game-over and clear paths and decides which one wins.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class status_ngui_manager : MonoBehaviour
{
	public UIAtlas stage_interface;

	public UISprite gameover_img;
	
	public UISprite stamp_img;

	public UISprite pause_img;

	public UISprite hp0;

	public UISprite hp1;

	public UISprite hp2;

	public UISprite scroll_infinity;

	public UISprite stamp_img2;

	public UILabel v_label0;

	public UILabel v_label1;

	public UILabel v_label2;

	public UILabel v_label3;

	public UILabel v_label4;

	public UILabel v_label5;

	public UILabel v_label6;

	public UILabel v_goukei;

	public SidescrollControl player_script;

	public GameObject stamp;

	public GameObject fadein;

	public GameObject fadeout;

	public GameObject botom_button;

	public GameObject poause_now;

	public GameObject left_button;

	public GameObject gameover;

	public GameObject gameover_button;

	public GameObject sns_button;

	public GameObject gamecomp;

	public GameObject loading_ani;

	public GameObject block_collider;

	public GameObject ani_start;

	public GameObject ani_goal;

	public GameObject start;

	private float paperMax;

	private float paperGet;

	/// <summary>
	/// One count per item kind, indexed 0 to 6 by the string given to pepper_get.
	/// </summary>
	private int[] paper_arr;

	public status_ngui_manager()
	{
		paperMax = 35;
		paper_arr = new int[7];
	}

	public virtual void Start()
	{
		// Picks Japanese or other-language sprites, and each panel's local scale becomes its atlas
		// sprite's outer size times a factor: an outer width of 200 gives an x scale of 280 for
		// game over (1.4) and 400 for the Japanese pause (2).
		if (Application.systemLanguage.ToString() == "Japanese")
		{
			gameover_img.spriteName = "gameover_ja";
			var gameoverScale = gameover_img.transform.localScale;
			gameoverScale.y = stage_interface.GetSprite("gameover_ja").outer.height * 1.4f;
			gameoverScale.x = stage_interface.GetSprite("gameover_ja").outer.width * 1.4f;
			gameover_img.transform.localScale = gameoverScale;
			pause_img.spriteName = "pause_ja";
			var pauseScale = pause_img.transform.localScale;
			pauseScale.y = stage_interface.GetSprite("pause_ja").outer.height * 2;
			pauseScale.x = stage_interface.GetSprite("pause_ja").outer.width * 2;
			pause_img.transform.localScale = pauseScale;
			scroll_infinity.spriteName = "scroll";
			stamp_img2.spriteName = "stamp00";
		}
		else
		{
			gameover_img.spriteName = "gameover_eu";
			var gameoverScale = gameover_img.transform.localScale;
			gameoverScale.y = stage_interface.GetSprite("gameover_eu").outer.height * 1.4f;
			gameoverScale.x = stage_interface.GetSprite("gameover_eu").outer.width * 1.4f;
			gameover_img.transform.localScale = gameoverScale;
			pause_img.spriteName = "pause_eu";
			var pauseScale = pause_img.transform.localScale;
			pauseScale.y = stage_interface.GetSprite("pause_eu").outer.height * 1.8f;
			pauseScale.x = stage_interface.GetSprite("pause_eu").outer.width * 1.8f;
			pause_img.transform.localScale = pauseScale;
			scroll_infinity.spriteName = "scroll_eu";
			stamp_img2.spriteName = "stamp00_eu";
		}
		// Cleared at each stage start because gameover_comp2 skips all results while it is true.
		GameState.gameovera = false;
		StartCoroutine(GameStart_on2());
		// The scene name must be an integer string, or int.Parse throws and Stage_replace is never
		// sent.
		GameState.Stobj.SendMessage("Stage_replace", int.Parse(Application.loadedLevelName), SendMessageOptions.DontRequireReceiver);
	}

	public virtual void pepper_get(string str)
	{
		// str must parse to 0 to 6 to index paper_arr; anything else throws before any count
		// changes.
		var index = int.Parse(str);
		paper_arr[index] = paper_arr[index] + 1;
		paperGet += 1;
		// Sends the running percentage, floored: 12 of 35 gives 34.28, sent as 34.
		GameState.Stobj.SendMessage("collar_font_R", Mathf.FloorToInt(paperGet / paperMax * 100), SendMessageOptions.DontRequireReceiver);
		GameState.Stobj.SendMessage("VegetableGet_BGM1", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void pause_on2()
	{
		GameState.Stobj.SendMessage("bgm_on1", SendMessageOptions.DontRequireReceiver);
		botom_button.SetActiveRecursively(false);
		left_button.transform.gameObject.SetActiveRecursively(false);
		poause_now.SetActiveRecursively(true);
		// Any failure from hiding the ad is swallowed so the pause still takes effect.
		try
		{
			AdMobManager.instance.hide();
		}
		catch (Exception)
		{
		}
		// Freezes scaled time, which also stalls every WaitForSeconds in this class's coroutines
		// until pause_off2 runs.
		Time.timeScale = 0f;
	}

	public virtual IEnumerator pause_off2()
	{
		GameState.Stobj.SendMessage("bgm_off1", SendMessageOptions.DontRequireReceiver);
		botom_button.SetActiveRecursively(true);
		left_button.transform.gameObject.SetActiveRecursively(true);
		poause_now.SetActiveRecursively(false);
		// Time must run again before the wait below, since WaitForSeconds counts scaled time and
		// would never end at a scale of 0.
		Time.timeScale = 1f;
		yield return new WaitForSeconds(0.5f);
		try
		{
			AdMobManager.instance.show();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Unity calls this with true when the application is suspended; only that case is handled, so
	/// on return the game stays paused until pause_off2 runs.
	/// </summary>
	public virtual void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			pause_on2();
		}
	}

	public virtual void MoveStopKan(bool boo)
	{
		if (boo)
		{
			botom_button.SetActiveRecursively(false);
			GameState._player.SendMessage("MoveStopKan", true, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			botom_button.SetActiveRecursively(true);
			GameState._player.SendMessage("MoveStopKan", false, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// index is 1-based: 1 hides hp0, 2 hp1, 3 hp2; other values do nothing.
	/// </summary>
	public virtual void HideHpIcon(int index)
	{
		if (index == 1)
		{
			hp0.enabled = false;
		}
		else if (index == 2)
		{
			hp1.enabled = false;
		}
		else if (index == 3)
		{
			hp2.enabled = false;
		}
	}

	/// <summary>
	/// Movement is held for the first 2 seconds of the start animation, and ani_start is destroyed
	/// 5 seconds after the start, so it cannot be shown again.
	/// </summary>
	public virtual IEnumerator GameStart_on2()
	{
		ani_start.SetActiveRecursively(true);
		GameState.Stobj.SendMessage("MoveStopKan", true, SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(2f);
		GameState.Stobj.SendMessage("MoveStopKan", false, SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(3f);
		UnityEngine.Object.Destroy(ani_start);
	}

	public virtual IEnumerator gameover_on2()
	{
		// Set before any wait so a clear sequence already in its 0.5 second wait sees it and shows
		// no results.
		GameState.gameovera = true;
		botom_button.SetActiveRecursively(false);
		left_button.transform.gameObject.SetActiveRecursively(false);
		yield return new WaitForSeconds(2f);
		fadeout.SetActiveRecursively(true);
		yield return new WaitForSeconds(1f);
		GameState._player.SetActiveRecursively(false);
		gameover.SetActiveRecursively(true);
		sns_button.SetActiveRecursively(true);
	}

	public virtual IEnumerator gameover_comp2()
	{
		UnityEngine.GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (var target in targets)
		{
			target.SendMessage("enemy_dead", SendMessageOptions.DontRequireReceiver);
		}
		yield return new WaitForSeconds(0.5f);
		if (!GameState.gameovera)
		{
			var Ap_int = int.Parse(Application.loadedLevelName);
			// CompNo rises by one per clear and only while below this level's number: clearing
			// level 5 with CompNo at 3 stores 4.
			if (PlayerPrefs.GetInt("CompNo") < Ap_int)
			{
				PlayerPrefs.SetInt("CompNo", PlayerPrefs.GetInt("CompNo") + 1);
			}
			// Keeps this stage's best percentage under a key suffixed with the level number,
			// replacing it only when the new value is higher.
			if (PlayerPrefs.GetInt("vezi_papper" + Ap_int) < Mathf.FloorToInt(paperGet / paperMax * 100))
			{
				PlayerPrefs.SetInt("vezi_papper" + Ap_int, Mathf.FloorToInt(paperGet / paperMax * 100));
			}
			GameState.Stobj.SendMessage("GoalBgm1", SendMessageOptions.DontRequireReceiver);
			ani_goal.SetActiveRecursively(true);
			left_button.transform.gameObject.SetActiveRecursively(false);
			yield return new WaitForSeconds(4.5f);
			fadeout.SetActiveRecursively(true);
			yield return new WaitForSeconds(1f);
			GameState._player.SetActiveRecursively(false);
			GameState.Stobj.SendMessage("ClearUpBgm1", SendMessageOptions.DontRequireReceiver);
			gamecomp.SetActiveRecursively(true);
			stamp.SetActiveRecursively(false);
			fadein.SetActiveRecursively(true);
			yield return new WaitForSeconds(0.5f);
			fadeout.SetActiveRecursively(false);
			sns_button.SetActiveRecursively(true);
			gameover_button.SetActiveRecursively(false);
			fadein.SetActiveRecursively(false);
			yield return new WaitForSeconds(1.5f);
			// Labels appear in the fixed order 3, 2, 6, 0, 5, 4, 1, 0.3 seconds apart. 7 kinds
			// times 5 gives the 35 in paperMax.
			v_label3.text = paper_arr[3] + "/5";
			yield return new WaitForSeconds(0.3f);
			v_label2.text = paper_arr[2] + "/5";
			yield return new WaitForSeconds(0.3f);
			v_label6.text = paper_arr[6] + "/5";
			yield return new WaitForSeconds(0.3f);
			v_label0.text = paper_arr[0] + "/5";
			yield return new WaitForSeconds(0.3f);
			v_label5.text = paper_arr[5] + "/5";
			yield return new WaitForSeconds(0.3f);
			v_label4.text = paper_arr[4] + "/5";
			yield return new WaitForSeconds(0.3f);
			v_label1.text = paper_arr[1] + "/5";
			yield return new WaitForSeconds(1.5f);
			GameState.Stobj.SendMessage("Stamp_BGM1", SendMessageOptions.DontRequireReceiver);
			stamp.SetActiveRecursively(true);
			gameover_button.SetActiveRecursively(true);
			v_goukei.text = Mathf.FloorToInt(paperGet / paperMax * 100) + "%";
			// Four tiers with a sprite per language: 0–50, 51–85, 86–99, and 100 or more; 30 of 35
			// is 85.71, floored to 85, so it gets the second tier, and only all 35 reaches the
			// top.
			if (Mathf.FloorToInt(paperGet / paperMax * 100) <= 50)
			{
				if (Application.systemLanguage.ToString() == "Japanese")
				{
					stamp_img.spriteName = "stamp04";
				}
				else
				{
					stamp_img.spriteName = "stamp05";
				}
			}
			else if (Mathf.FloorToInt(paperGet / paperMax * 100) <= 85)
			{
				if (Application.systemLanguage.ToString() == "Japanese")
				{
					stamp_img.spriteName = "stamp02";
				}
				else
				{
					stamp_img.spriteName = "stamp06";
				}
			}
			else if (Mathf.FloorToInt(paperGet / paperMax * 100) <= 99)
			{
				if (Application.systemLanguage.ToString() == "Japanese")
				{
					stamp_img.spriteName = "stamp03";
				}
				else
				{
					stamp_img.spriteName = "stamp07";
				}
			}
			else
			{
				if (Application.systemLanguage.ToString() == "Japanese")
				{
					stamp_img.spriteName = "stamp01";
				}
				else
				{
					stamp_img.spriteName = "stamp08";
				}
			}
		}
	}

	/// <summary>
	/// The three buttons share the same teardown, hiding the panels and the player and activating
	/// block_collider, and differ only in what Stobj is asked to load.
	/// </summary>
	public virtual void menu_button2()
	{
		poause_now.SetActiveRecursively(false);
		left_button.SetActiveRecursively(false);
		gameover.SetActiveRecursively(false);
		gamecomp.SetActiveRecursively(false);
		GameState._player.SetActiveRecursively(false);
		block_collider.SetActiveRecursively(true);
		GameState.Stobj.SendMessage("loading_start", "menu", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void repeat_button2()
	{
		poause_now.SetActiveRecursively(false);
		left_button.SetActiveRecursively(false);
		gameover.SetActiveRecursively(false);
		gamecomp.SetActiveRecursively(false);
		GameState._player.SetActiveRecursively(false);
		block_collider.SetActiveRecursively(true);
		GameState.Stobj.SendMessage("loading_start", Application.loadedLevelName, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void nextstage_button2()
	{
		poause_now.SetActiveRecursively(false);
		left_button.SetActiveRecursively(false);
		gameover.SetActiveRecursively(false);
		gamecomp.SetActiveRecursively(false);
		GameState._player.SetActiveRecursively(false);
		block_collider.SetActiveRecursively(true);
		loading_ani.SetActiveRecursively(true);
		// Loads by build index plus one rather than by name, and is the only path that shows
		// loading_ani.
		GameState.Stobj.SendMessage("loading_start_int", Application.loadedLevel + 1, SendMessageOptions.DontRequireReceiver);
	}
}
