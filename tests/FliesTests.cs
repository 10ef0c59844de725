/*
 * Drives the Flies scene through text commands and checks the easy level singleton, scene objects
 * and displayed texts after each step. Each test loads the scene, waits past the start-up before
 * acting, then feeds button, joystick, send or touch commands and asserts the resulting flags,
 * counts and timings. Waits add up across Run calls, so each time is measured from the end of the
 * previous step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FliesTests : Play {
	static easy Level => easy.me;
	/// <summary>
	/// Counts only spawned copies, because Unity names an instantiated object after its prefab with
	/// "(Clone)" appended; an object placed in the scene under the plain name is not counted.
	/// </summary>
	static int Count(string prefab) => Object.FindObjectsOfType<GameObject>().Count(o => o.name == prefab + "(Clone)");

	[Fact]
	public void StartShowsStartThenSpawnsEnemiesFliesAndEndsAfterAMinute() {
		// Timeline: at 0.5 s the info text still reads Start, by 1.1 s the level is ready with the
		// text cleared and three enemies spawned, and one fly exists at 4.1 s.
		Run("load Flies", "wait 0.5");
		Assert.Contains("AdMob: interstitial requested", Printed);
		Assert.Equal("Start", Text("txtinfo"));
		Run("wait 0.6");
		Assert.True(Level.ready);
		Assert.Equal("", Text("txtinfo"));
		Assert.Equal(3, Count("enemy"));
		Assert.NotNull(Level.shoot);
		Assert.Same(Find("Player"), Level.Player);
		Assert.Same(Find("fleche"), Level.Fleche);
		Assert.NotNull(Level.meca);
		Run("wait 3");
		Assert.Equal(1, Count("fly"));
		// At 60.9 s the end menu exists, and by 61.1 s it is gone again.
		Run("wait 56.8");
		Assert.NotNull(Find("menu_game"));
		Run("wait 0.2");
		Assert.Null(Find("menu_game"));
	}

	[Fact]
	public void BoostShootsTheNearestEnemiesAndTheOtherInputsSetTheirFlags() {
		Run("load Flies", "wait 1.1", "button boost down");
		Assert.True(Level.Jump && Level.shoot.shoot);
		Run("wait 0.3");
		// A score of 2 with the enemy count falling from 3 to 1 shows that two enemies were shot
		// within 0.3 s of pressing boost.
		Assert.Equal((2, 1, 2), (Level.score, Count("enemy"), Count("fly")));
		Run("button boost up", "button up down", "button down down");
		Assert.False(Level.Jump || Level.shoot.shoot);
		Assert.True(Level.shoot1 && Level.shoot2);
		Run("button up up", "button down up", "joystick Move 0.5 1", "joystick Look 1 0");
		Assert.False(Level.shoot1 || Level.shoot2);
		Assert.Equal((0.5f, 1f, 1f), (Level.joyaxis.x, Level.joyaxis.y, Level.move_cam.x));
		Run("joystick Move end", "joystick Look end");
		// Ending each joystick resets its axis back to zero.
		Assert.Equal((0f, 0f), (Level.joyaxis.y, Level.move_cam.x));
	}

	[Fact]
	public void PlayerHitTakesALifeAndTheLastOneEndsTheLevel() {
		Run("load Flies", "wait 1.1", "send easy Player_hit");
		Assert.Equal("99", Text("txtlife"));
		// Forcing Life to 1 makes the next hit the last one.
		Level.Life = 1;
		Run("send easy Player_hit");
		Assert.True(Level.end);
	}

	[Fact]
	public void WaterEndsTheLevelAtOnce() {
		Run("load Flies", "wait 1.1", "send easy hit_water");
		Assert.True(Level.end);
	}

	[Fact]
	public void BonusHidesThePickupForFiveSecondsAndScores() {
		Run("load Flies", "wait 1.1", "send easy bonus pickup");
		Assert.Null(Find("pickup"));
		Assert.True(Level.son.isPlaying);
		Assert.Equal(100, Level.score);
		Run("wait 5.1");
		Assert.NotNull(Find("pickup"));
	}

	[Fact]
	public void FinishSavesTheRunOnceThenTheLeftHalfLoadsTheMenu() {
		GameManager g = GameManager.me;
		(g.now_level, g.inlevel, g.money) = (3, 2, 5);
		Run("load Flies", "wait 1.1");
		Level.score = 12;
		Run("send easy hit_water");
		Assert.Equal("Base Layer.dead", Level.meca.state);
		// The Boss-tagged enemies are already gone right after the death, before the save happens.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Boss"));
		Run("wait 1.1");
		Assert.Equal((36, 4, 4, 36, 12, 17), (g.now_score, g.now_level, g.score_level, g.score, g.lvl[2], g.money));
		Assert.Contains("money=17", System.IO.File.ReadAllText(prefs));
		Assert.Equal(("Score: 12", "Best: 12"), (Text("txt_fin_score"), Text("txt_fin_best")));
		// A second hit_water after the finish must not pay again, so money stays at 17.
		Run("wait 1", "send easy hit_water", "wait 2");
		Assert.Equal(17, g.money);
		Assert.Contains("AdMob: interstitial shown", Printed);
		Run("touch 100");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RandomposStaysInsideTheAreaOnTheGround() {
		Run("load Flies");
		for (int i = 0; i < 20; i++) {
			Vector3 p = Level.randompos(Find("area"));
			// The bounds assume that the area object in this scene spans x from -10 to 10 and z
			// from -5 to 5, at ground height 0.
			Assert.True(p.x >= -10 && p.x <= 10 && p.z >= -5 && p.z <= 5 && p.y == 0, p.ToString());
		}
	}

	[Fact]
	public void FallBouncesThePosition13UnitsDownAndBackIn025SecondsEach() {
		Run("load Flies", "send easy fall", "wait 0.25");
		// The position reaches its lowest point at 0.25 s and is back at 0 by 0.55 s, compared to
		// four decimal places.
		Assert.Equal(-1.3f, Find("easy").transform.position.y, 4);
		Run("wait 0.3");
		Assert.Equal(0f, Find("easy").transform.position.y, 4);
	}
}
