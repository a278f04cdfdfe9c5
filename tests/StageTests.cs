/*
 * Loads stage 1 and checks the stage flow: the HUD for each language, the start lock, pepper
 * pickups, pause, HP icons, game over, and the clear screen with saving and stamps. Pickups raise
 * a percentage out of 35 peppers: 21 give 60 and 1 gives 2.857, floored to 2. Clearing saves
 * CompNo and the best percentage, then shows counts for each kind, a total and a stamp on a fixed
 * timeline.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : Game {
	public StageTests () {
		Launched(0);
	}

	static int Bullets (string name) {
		return Engine.objects.Count(o => o.name == name + "(Clone)");
	}

	[Theory]
	[InlineData(SystemLanguage.English, "gameover_eu", "pause_eu", 180f, "scroll_eu", "stamp00_eu")]
	[InlineData(SystemLanguage.Japanese, "gameover_ja", "pause_ja", 200f, "scroll", "stamp00")]
	public void StageStartSetsTheHudAndLocksMovementTwoSeconds (SystemLanguage language, string gameover, string pause, float pauseWidth, string scroll, string stamp) {
		Application.systemLanguage = language;
		// Left over from an earlier game over; loading the stage must clear it.
		GameState.gameovera = true;
		Load("1");
		Assert.Equal(gameover, Get<UISprite>("gameover_img").spriteName);
		Assert.Equal(140f, Any("gameover_img").transform.localScale.x, 3);
		Assert.Equal(70f, Any("gameover_img").transform.localScale.y, 3);
		Assert.Equal(pause, Get<UISprite>("pause_img").spriteName);
		Assert.Equal(pauseWidth, Any("pause_img").transform.localScale.x, 3);
		Assert.Equal(scroll, Get<UISprite>("scroll_infinity").spriteName);
		Assert.Equal(stamp, Get<UISprite>("stamp_img2").spriteName);
		Assert.False(GameState.gameovera);
		Assert.True(Any("ani_start").active);
		Assert.False(Any("botom_button").active);
		// The bottom buttons appear after two seconds, and the start animation is gone by five.
		Engine.Wait(2);
		Assert.True(Any("botom_button").active);
		Engine.Wait(3);
		Assert.Null(Any("ani_start"));
	}

	[Fact]
	public void PepperPickupSendsTheFlooredPercentageAndTheSound () {
		Load("1");
		Do("send stage pepper_get 3");
		Assert.Equal(new[] { "sent collar_font_R(2) to stage, no receiver", "sound VegetableGet" }, Engine.log.Skip(Engine.log.Count - 2));
	}

	[Fact]
	public void PauseAndUnpauseAndTheAppPausing () {
		Load("1");
		// Waits out the start lock first, so the buttons are on before pause hides them.
		Do("wait 2", "send stage pause_on2");
		Assert.False(Any("botom_button").active || Any("left_button").active);
		Assert.True(Any("poause_now").active);
		Assert.False(AdMobManager.instance.shown);
		Assert.Equal(0, Time.timeScale);
		Do("send stage pause_off2");
		Assert.True(Any("botom_button").active && Any("left_button").active);
		Assert.False(Any("poause_now").active);
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.5");
		Assert.True(AdMobManager.instance.shown);
		// An app pause while playing lands in the game's own pause screen with time stopped.
		Do("pause", "resume");
		Assert.True(Any("poause_now").active);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HideHpIconHidesOnlyIconsOneToThree () {
		Load("1");
		Do("send stage HideHpIcon 2", "send stage HideHpIcon 4", "send stage HideHpIcon 0");
		// HideHpIcon 2 hides hp1, and 0 and 4 are out of range. So icon n is hp(n minus 1) for n
		// from 1 to 3.
		Assert.Equal(new[] { true, false, true }, new[] { "hp0", "hp1", "hp2" }.Select(n => Get<UISprite>(n).enabled));
	}

	[Fact]
	public void GameOverFadesAndShowsTheGameOverScreen () {
		Load("1");
		Do("send stage gameover_on2");
		Assert.True(GameState.gameovera);
		Assert.False(Any("botom_button").active || Any("left_button").active);
		Do("wait 2");
		Assert.True(Any("fadeout").active);
		Assert.True(Any("player").active);
		Do("wait 1");
		// The fade comes at 2 s, and at 3 s the player is gone and the game over screen shows.
		Assert.False(Any("player").active);
		Assert.True(Any("gameover").active && Any("sns_button").active);
	}

	[Fact]
	public void StageClearSavesAndShowsTheResultInOrder () {
		Load("1");
		// Kind k is picked k times: 0 to 6 come to 21 pickups, and 21 of 35 is 60%.
		for (int kind = 0; kind < 7; kind++) for (int n = 0; n < kind; n++) Do("send stage pepper_get " + kind);
		Do("send stage gameover_comp2");
		Assert.Contains("sent BossHitKan(Boss0) to St_BossFlag, no receiver", Engine.log);
		// By 0.5 s CompNo is 1 and slot 1 holds 60.
		Engine.Wait(0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("CompNo"));
		Assert.Equal(60, PlayerPrefs.GetInt("vezi_papper1"));
		Assert.Contains("sound GoalBgm", Engine.log);
		Assert.True(Any("ani_goal").active);
		Engine.Wait(6);
		Assert.Contains("play ClearUp_intro", Engine.log);
		Assert.True(Any("gamecomp").active);
		Engine.Wait(1.5f);
		// The labels show in this fixed order, each 0.3 s after the one before, and no label shows
		// before its turn.
		var order = new[] { 3, 2, 6, 0, 5, 4, 1 };
		for (int i = 0; i < 7; i++) {
			Assert.Equal(order[i] + "/5", Get<UILabel>("v_label" + order[i]).text);
			if (i < 6) Assert.Null(Get<UILabel>("v_label" + order[i + 1]).text);
			Engine.Wait(0.3f);
		}
		// After the last label, the stamp sound, the 60% total, tier stamp06 and the buttons
		// follow.
		Engine.Wait(1.2f);
		Assert.Equal("sound Stamp", Engine.log.Last());
		Assert.Equal("60%", Get<UILabel>("v_goukei").text);
		Assert.Equal("stamp06", Get<UISprite>("stamp_img").spriteName);
		Assert.True(Any("gameover_button").active);
	}

	[Theory]
	[InlineData(17, SystemLanguage.English, "stamp05")]
	[InlineData(18, SystemLanguage.English, "stamp06")]
	[InlineData(30, SystemLanguage.English, "stamp06")]
	[InlineData(31, SystemLanguage.English, "stamp07")]
	[InlineData(35, SystemLanguage.English, "stamp08")]
	[InlineData(17, SystemLanguage.Japanese, "stamp04")]
	[InlineData(30, SystemLanguage.Japanese, "stamp02")]
	[InlineData(31, SystemLanguage.Japanese, "stamp03")]
	[InlineData(35, SystemLanguage.Japanese, "stamp01")]
	public void StampTiersEndAt50And85And99 (int peppers, SystemLanguage language, string stamp) {
		Application.systemLanguage = language;
		Load("1");
		for (int n = 0; n < peppers; n++) Do("send stage pepper_get " + n % 7);
		Do("send stage gameover_comp2", "wait 11.5");
		Assert.Equal(stamp, Get<UISprite>("stamp_img").spriteName);
	}

	[Fact]
	public void ClearAfterGameOverSavesNothing () {
		Load("1");
		// A game over after the clear cancels the save and the clear screen.
		Do("send stage pepper_get 1", "send stage gameover_comp2", "send stage gameover_on2", "wait 12");
		Assert.Equal(0, PlayerPrefs.GetInt("CompNo"));
		Assert.Equal(0, PlayerPrefs.GetInt("vezi_papper1"));
		Assert.False(Any("gamecomp").active);
	}

	[Fact]
	public void ReplayingAnEarlierStageKeepsCompNoAndTheBetterPercentage () {
		Launched(1);
		PlayerPrefs.SetInt("vezi_papper1", 50);
		Load("1");
		// A replay keeps CompNo 1 and the saved 50, which beats the new 2.
		Do("send stage pepper_get 1", "send stage gameover_comp2", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("CompNo"));
		Assert.Equal(50, PlayerPrefs.GetInt("vezi_papper1"));
	}

	[Fact]
	public void ResultAndPauseButtonsLoadTheNextStageThisStageAndTheMenu () {
		Load("1");
		Do("send stage gameover_comp2", "wait 12", "click nextstage_button");
		Assert.Equal("2", Application.loadedLevelName);
		// Repeat from the pause reloads stage 2 and sets time back to 1. The start animation is
		// gone again 5.1 s later.
		Do("wait 0.1", "send stage pause_on2", "click repeat_button");
		Assert.Equal("2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Do("wait 5.1");
		Assert.Null(Any("ani_start"));
		Do("send stage pause_on2", "click menu_button");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
