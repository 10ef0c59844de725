/*
 * Checks the menu scene's buttons: each test lets the menu settle for 0.2 s, touches or taps one
 * button by name, then reads the loaded scene name, GameManager fields or the captured console
 * output.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void StartIsIgnoredForATenthOfASecondThenLoadsCarSelect() {
		// The first touch, at 0.05 s, falls inside the tenth of a second in which input is
		// ignored; the second, at 0.15 s, is accepted.
		Run("wait 0.05", "touch start");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(GameManager.me.chart);
		Run("wait 0.1", "touch start");
		Assert.Equal("CarSelect", Application.loadedLevelName);
		Assert.True(GameManager.me.chart);
	}

	[Fact]
	public void MatchResetsTheRunDestroysTheButtonsAndLoadsTheLevel() {
		GameManager.me.coupe = 2;
		GameManager.me.now_score = 40;
		GameManager.me.now_level = 5;
		Run("wait 0.2");
		// Tapping destroys the rank button and shows Loading at once, but the scene name only
		// changes after the next Host.Frame call.
		EasyTouch.Tap(Find("Match"), Vector2.zero);
		Assert.Null(Find("rank"));
		Assert.Equal("Loading", Text("infotext"));
		Host.Frame(0);
		Assert.Equal("Flies", Application.loadedLevelName);
		// The run is reset to cup 0, score 0 and level 1 whatever it held before.
		Assert.Equal((0, 0, 1), (GameManager.me.coupe, GameManager.me.now_score, GameManager.me.now_level));
	}

	[Fact]
	public void MatchfinalStartsTheCupAndLoadsSelect() {
		GameManager g = GameManager.me;
		g.inlevel = 7;
		// Each cup round list gets one entry so that the assertions below can see every one of
		// them emptied.
		foreach (List<string> round in new[] { g.seize, g.huit, g.quatre, g.demi }) round.Add("team");
		Run("wait 0.2", "touch matchfinal");
		Assert.Equal("Select", Application.loadedLevelName);
		Assert.Equal((0, 1), (g.inlevel, g.coupe));
		Assert.Empty(g.seize);
		Assert.Empty(g.huit);
		Assert.Empty(g.quatre);
		Assert.Empty(g.demi);
		// Assert.Same checks reference identity, so list_match must become the base list itself.
		Assert.Same(g.list_matchbase, g.list_match);
	}

	[Theory]
	[InlineData("rank", "LoadLevel: Ranking")]
	[InlineData("facebook", "OpenURL: https://www.facebook.com/pages/ExampleStudio/000000000000000")]
	[InlineData("twiter", "OpenURL: https://twitter.com/ExampleStudio")]
	[InlineData("more", "OpenURL: http://www.examplestudio.example")]
	[InlineData("rate", "OpenURL: https://play.google.com/store/apps/details?id=com.examplestudio.kartovercraft")]
	[InlineData("promo", "OpenURL: market://search?q=pub:ExampleStudio")]
	[InlineData("chart", "Social: leaderboard shown")]
	[InlineData("admob", "AdMob: interstitial shown")]
	public void ButtonDoesItsOneThing(string button, string printed) {
		// Assert.Contains on a string matches any substring, so the expected line may appear
		// anywhere in the output.
		Run("wait 0.2", "touch " + button);
		Assert.Contains(printed, Printed);
	}

	[Fact]
	public void BlueSwitchesFromTheSoloButtonsToTheMultiplayerOnes() {
		Run("wait 0.2");
		Assert.Null(Find("multimenu"));
		Run("touch blue");
		Assert.NotNull(Find("join"));
		Assert.Null(Find("start"));
	}
}
