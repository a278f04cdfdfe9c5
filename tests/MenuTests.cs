using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void FirstLaunchWritesThePrefsOnceAndNoNewsIsDue () {
		var file = WWW.root + ".txt";
		PlayerPrefs.Load(file);
		Load("menu");
		var saved = File.ReadAllLines(file);
		foreach (var line in new[] { "int prefs_data=1", "string gametitle=game1", "int device=2", "int CompNo=0", "int vezi_papper49=0", "int TutoCount5=0" })
			Assert.Contains(line, saved);
		// The first launch stamps datetime with the current time, so it must lie within one minute
		// of now.
		Assert.InRange(DateTime.Now.Ticks - long.Parse(PlayerPrefs.GetString("datetime")), 0, TimeSpan.TicksPerMinute);
		Engine.Flush();
		// A fresh install has no news due, so no popup exists once pending work is flushed.
		Assert.Null(Any("new_info"));
		// With prefs_data now set, a second load must keep the changed CompNo instead of writing
		// the defaults again.
		PlayerPrefs.SetInt("CompNo", 3);
		Load("menu");
		Assert.Equal(3, PlayerPrefs.GetInt("CompNo"));
	}

	[Fact]
	public void MenuOpensLocksOfFourSlotsTotalling400AndHidesNextFrom29 () {
		Application.systemLanguage = SystemLanguage.Japanese;
		// CompNo 29 makes the menu ask for stage 30 and hide the next button.
		Launched(29);
		for (int i = 1; i <= 4; i++) PlayerPrefs.SetInt("vezi_papper" + i, 100);
		// Slots 1 to 4 total 400, so stage 5 opens. Slots 6 to 9 total 399 because slot 9 holds
		// 99, one short, so stage 10's collider stays off.
		for (int i = 6; i <= 9; i++) PlayerPrefs.SetInt("vezi_papper" + i, i == 9 ? 99 : 100);
		Load("menu");
		Assert.Equal("stage_select_ja", Get<UISprite>("stage_select").spriteName);
		Assert.Equal("next_button_ja", Get<UISprite>("NextButton").spriteName);
		Assert.Contains("sent Stage_replace(30) to menu, no receiver", Engine.log);
		Assert.False(Any("NextButton").activeInHierarchy);
		Assert.False(Get<UISprite>("LockSprite1").enabled);
		Assert.True(Any("5").collider.enabled);
		Assert.True(Get<UISprite>("LockSprite2").enabled);
		Assert.False(Any("10").collider.enabled);
		// Opening and closing the list must not bring back the hidden next button.
		Do("click stage_select", "click scroll_nguiOff");
		Assert.True(Any("main_ngui").active);
		Assert.False(Any("NextButton").activeInHierarchy);
	}

	[Fact]
	public void StageListShowsOpenStagesAndGoesBack () {
		Launched(4);
		PlayerPrefs.SetInt("vezi_papper1", 80);
		Load("menu");
		Do("click stage_select", "wait 0.02");
		Assert.True(Any("scroll_ngui").active);
		Assert.False(Any("main_ngui").active);
		Assert.Equal("80%", Get<stage_del>("1").label.text);
		Assert.Equal("StageNo", Get<stage_del>("1").splite.spriteName);
		Assert.Equal("BossNo", Get<stage_del>("5").splite.spriteName);
		Assert.Equal("", Get<stage_del>("5").label.text);
		// With CompNo 4 the list ends at the boss stage 5, and no button 6 is built.
		Assert.Null(Any("6"));
		Do("click scroll_nguiOff");
		Assert.False(Any("scroll_ngui").active);
		Assert.True(Any("NextButton").activeInHierarchy);
	}

	[Fact]
	public void ChoosingAStageLeavesTheLoadingScreenAndLoadsIt () {
		Launched(2);
		Load("menu");
		Do("click stage_select", "wait 0.02");
		// Clicks stage button 1 directly.
		Engine.Tell(Any("1"), "OnClick", null, false);
		Assert.True(Any("loading_ngui").active);
		Assert.False(Any("main_ngui").active || Any("main_scroll").active || Any("scroll_ngui").active || Any("SNS").active);
		// Runs the pending level load.
		Engine.Flush();
		Assert.Equal("1", Application.loadedLevelName);
		Load("menu");
		// With CompNo 2 the next button loads stage 3.
		Do("click NextButton");
		Assert.Equal("3", Application.loadedLevelName);
	}

	/// <summary>
	/// A header line, the English and Japanese image URLs, then lines that include the demo and
	/// other links. Each test appends a title, which the menu compares with the saved gametitle
	/// game1.
	/// </summary>
	static string index = "index\nhttp://news.example/_new/en.png\nhttp://news.example/_new/ja.png\nandroid\nother\ndemo\ndemo_ja\ndevice0\n";

	/// <summary>Saved data from three days ago, and the news server's index.</summary>
	static void NewsDue (string text) {
		Launched(0);
		// Three days old, which is past the two-day wait.
		PlayerPrefs.SetString("datetime", DateTime.Now.AddDays(-3).Ticks.ToString());
		var folder = Path.Combine(WWW.root, "news.example", "_new");
		Directory.CreateDirectory(folder);
		if (text != null) File.WriteAllText(Path.Combine(folder, "index.txt"), text);
		// Only the English image exists, so a request for any other image fails.
		File.WriteAllText(Path.Combine(folder, "en.png"), "");
	}

	[Fact]
	public void NewsOpensTwoDaysLaterWithTheImageAndItsLinks () {
		NewsDue(index + "game2");
		Load("menu");
		Engine.Wait(1);
		Assert.Contains("texture en.png (48, 96, 448x448)", GUI.drawn);
		Assert.Equal(0, Time.timeScale);
		Assert.False(AdMobManager.instance.shown);
		Assert.True(Any("block_collider").active);
		Assert.Equal("demo_movie_en", Get<UISprite>("demo").spriteName);
		Assert.InRange(DateTime.Now.Ticks - long.Parse(PlayerPrefs.GetString("datetime")), 0, TimeSpan.TicksPerMinute);
		Do("send new_info_loading new_info_demo", "send new_info_loading new_info_download");
		// The demo and download buttons open the demo and other lines of the index.
		Assert.Equal(new[] { "open demo", "open other" }, Engine.log.Skip(Engine.log.Count - 2));
		Do("send new_info new_info_loading_end");
		Assert.True(AdMobManager.instance.shown);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Any("new_info"));
	}

	/// <summary>
	/// The cases are: no index file, too few lines, the saved title game1, and an image that does
	/// not exist.
	/// </summary>
	[Theory]
	[InlineData(null)]
	[InlineData("one line")]
	[InlineData("index\nhttp://news.example/_new/en.png\n\n\n\n\n\n\ngame1")]
	[InlineData("index\nhttp://news.example/_new/missing.png\n\n\n\n\n\n\ngame2")]
	public void NewsClosesOnAReadErrorTooFewLinesOrTheSameTitle (string text) {
		NewsDue(text);
		Load("menu");
		Engine.Wait(0.1f);
		Assert.True(Any("block_collider").active);
		Assert.False(AdMobManager.instance.shown);
		// The popup blocks input at 0.1 s and is gone by 0.6 s.
		Engine.Wait(0.5f);
		Assert.Null(Any("new_info"));
		Assert.True(AdMobManager.instance.shown);
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("texture"));
	}

	[Fact]
	public void TweetOpensTheEscapedLink () {
		Launched(0);
		Load("menu");
		Do("click twtter");
		Assert.StartsWith("open https://twitter.com/intent/tweet?&text=", Engine.log.Last());
		Assert.Contains("+http%3A%2F%2Fgame.example%2F", Engine.log.Last());
		Application.systemLanguage = SystemLanguage.Japanese;
		Do("click twtter");
		// Japanese text is percent-escaped as UTF-8 bytes, so the text starts with %E3.
		Assert.StartsWith("open https://twitter.com/intent/tweet?&text=%E3", Engine.log.Last());
	}

	[Fact]
	public void AdButtonsReachTheAdService () {
		Launched(0);
		Load("menu");
		Assert.Equal(new[] { "button Hide Ad", "button Show Ad", "button Refresh Ad" }, GUI.drawn);
		Do("gui Hide Ad");
		Assert.False(AdMobManager.instance.shown);
		Do("gui Show Ad", "gui Refresh Ad");
		Assert.True(AdMobManager.instance.shown);
		Assert.Equal("ad: refresh", Engine.log.Last());
	}

	[Fact]
	public void AppPauseInTheMenuStopsTimeAndTheAdComesBackLater () {
		Launched(0);
		Load("menu");
		Do("pause");
		Assert.False(AdMobManager.instance.shown);
		Assert.Equal(0, Time.timeScale);
		Do("resume", "wait 0.4");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AdMobManager.instance.shown);
		// The ad stays hidden 0.4 s after resume and is back by 0.5 s.
		Do("wait 0.1");
		Assert.True(AdMobManager.instance.shown);
	}
}
