/*
 * Drives the Race scene and checks the car, its control components and the LevelManager singleton
 * through text commands. Car and Input look the car up anew on each access, so they follow a car
 * replaced by instancecar. Pushed measures the force that a single frame adds to the car's
 * rigidbody, which lets tests see when the forward push applies.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests : Play {
	static GameObject Car => Find("car");
	static IRDSCarControllInput Input => Car.GetComponent<IRDSCarControllInput>();
	static LevelManager Level => LevelManager.me;

	[Fact]
	public void StartSpawnsTheUpgradedCarAndCountsDown() {
		Run("load Race", "wait 0.1");
		Assert.Contains("AdMob: interstitial requested", Printed);
		Assert.Single(GameObject.FindGameObjectsWithTag("Finish"));
		// The car must stand exactly on one of the Respawn points.
		Assert.Contains(GameObject.FindGameObjectsWithTag("Respawn"), p => Vector3.Distance(p.transform.position, Car.transform.position) == 0);
		IRDSPlayerControls controls = Car.GetComponent<IRDSPlayerControls>();
		Assert.Equal((IRDSPlayerControls.ControlType.Mobile, 0), (controls.controlType, controls.mobileControlSelected));
		Assert.True(Input.startEngine);
		Assert.Equal(4f, Input.topSpeedLimit, 4);
		Assert.Equal(1f, Car.GetComponent<IRDSDrivetrain>().nitroBoostDurability);
		Assert.Equal(90f, Level.max_speed);
		Assert.Equal("Ready", Text("txt_info"));
		// Countdown: Ready at 0.1 s, GO GO GO at 1.1 s, and cleared at 2.1 s.
		Run("wait 1");
		Assert.Equal("GO GO GO", Text("txt_info"));
		Run("wait 1");
		Assert.Equal("", Text("txt_info"));
	}

	[Fact]
	public void EachFrameShowsSpeedAndDistanceAndPushesOnlyOnTheGroundBelowMaxSpeed() {
		Run("load Race", "wait 0.1", "move car 0 0 50", "velocity car 20 0 0");
		// At a velocity of 20 the display reads 44k, and since 44 is below the max speed of 90 the
		// frame adds a forward push of 55500 on top of the constant downward 10000.
		Assert.Equal(("44k", "50"), (Text("txt_speed"), Text("txt_score")));
		Assert.Equal(new Vector3(0, -10000, 55500).ToString(), Pushed());
		Input.onGround = false;
		// Off the ground only the downward force remains.
		Assert.Equal(new Vector3(0, -10000, 0).ToString(), Pushed());
		Input.onGround = true;
		Run("velocity car 0 0 41");
		Assert.Equal("91k", Text("txt_speed"));
		// A velocity of 41 displays 91k, above the max speed of 90, so again only the downward
		// force is added.
		Assert.Equal(new Vector3(0, -10000, 0).ToString(), Pushed());
		Run("velocity car 0 0 1000");
		// The display is capped at 999k.
		Assert.Equal("999k", Text("txt_speed"));
	}

	/// <summary>
	/// Reads the accumulated force before and after one Host.Frame(0) call; the difference is what
	/// that frame added, independent of force left over from earlier frames.
	/// </summary>
	static string Pushed() {
		Rigidbody body = Car.rigidbody;
		Vector3 before = body.force;
		Host.Frame(0);
		return (body.force - before).ToString();
	}

	[Fact]
	public void ObstacleScoresAndForcesNitroForThreeSeconds() {
		Run("load Race", "wait 0.1");
		int score = Level.score;
		Level.obstacle(Car);
		Assert.Equal(score + 100, Level.score);
		// Another frame must not score the same obstacle a second time.
		Host.Frame(0);
		Assert.Equal(score + 100, Level.score);
		Assert.True(Level.ImpactSound.isPlaying);
		Assert.Equal(10, Level.pardolar.particleCount);
		Assert.True(Input.activateNitro && Level.levelirds.overrideNitroInputPlayer);
		// Nitro is forced on and released once the three seconds have passed.
		Run("wait 3.1");
		Assert.False(Input.activateNitro || Level.levelirds.overrideNitroInputPlayer);
	}

	[Fact]
	public void BoostZoneSwitchesLayoutsAndHidesThenShowsTheControls() {
		Run("load Race", "wait 0.1");
		// Durability is zeroed first so that ready_to_boost can be seen restoring it to 1.
		Car.GetComponent<IRDSDrivetrain>().nitroBoostDurability = 0;
		Run("send LevelManager enter_in_boost car");
		Assert.Equal(3, Car.GetComponent<IRDSPlayerControls>().mobileControlSelected);
		Assert.Null(Find("MobileControls"));
		Assert.Contains("money=", System.IO.File.ReadAllText(prefs));
		Run("send LevelManager ready_to_boost");
		Assert.Equal(0, Car.GetComponent<IRDSPlayerControls>().mobileControlSelected);
		Assert.NotNull(Find("MobileControls"));
		Assert.Equal(1f, Car.GetComponent<IRDSDrivetrain>().nitroBoostDurability);
	}

	[Fact]
	public void LevelFinishesAfter38SecondsWithResultsThenTheLeftHalfLoadsSelect() {
		Run("load Race", "wait 0.1", "move car 0 0 120", "wait 38.1");
		// At 38.2 s the end menu has not appeared yet; the results show one second later.
		Assert.Null(Find("menu_game"));
		Run("wait 1");
		Assert.Equal(("Score: 120", "Best: 120"), (Text("txt_fin_score"), Text("txt_fin_best")));
		Assert.Equal((120, 120), (GameManager.me.lvl[0], GameManager.me.money));
		Run("wait 1");
		Assert.Contains("AdMob: interstitial shown", Printed);
		// This first left-half touch comes too early and the scene stays Race; after another
		// second the same touch loads Select.
		Run("touch 100");
		Assert.Equal("Race", Application.loadedLevelName);
		Run("wait 1", "touch 100");
		Assert.Equal("Select", Application.loadedLevelName);
	}

	[Fact]
	public void FinishRunsOnceWhenEscIsPressedAgainOrTheTimerEnds() {
		// The second escape and the timer running out both come after the finish, so money must
		// still be 120 rather than paid twice.
		Run("load Race", "wait 0.1", "move car 0 0 120", "key escape", "wait 2", "key escape", "wait 40");
		Assert.Equal(120, GameManager.me.money);
		// Splitting around the line gives two pieces exactly when it occurs once.
		Assert.Equal(2, Printed.Split("AdMob: interstitial shown").Length);
	}

	[Fact]
	public void BtfinHidesTheEndMenuAndRestartsTheRun() {
		Run("load Race", "wait 0.1", "send LevelManager enter_in_boost car");
		// The end menu is shown and the engine stopped by hand so that btfin's effect on both is
		// visible.
		Level.menu_fin.SetActive(true);
		Input.startEngine = false;
		Level.btfin();
		Assert.False(Level.menu_fin.activeSelf);
		Assert.True(Level.pardolar.isPlaying && Input.startEngine);
		Assert.NotNull(Find("MobileControls"));
		Assert.Equal(0, Level.score);
	}

	[Fact]
	public void RestartPutsTheCarBackOnTheStartPoint() {
		Run("load Race", "wait 2.1", "move car 50 0 50", "send LevelManager Restart");
		// The start point in this scene is the origin.
		Assert.Equal("(0, 0, 0)", Car.transform.position.ToString());
	}

	[Fact]
	public void InstancecarAgainSwapsTheCarInPlace() {
		Run("load Race", "wait 0.1", "move car 7 0 9");
		GameObject old = Car;
		// Turning the old car to face +x lets the check below see that the new car keeps its
		// facing as well as its position.
		old.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		Run("send LevelManager instancecar");
		Assert.NotSame(old, Car);
		Assert.Equal(("(7, 0, 9)", "(1, 0, 0)"), (Car.transform.position.ToString(), Car.transform.forward.ToString()));
		// The replaced car's input must no longer be listed among the opponents.
		Assert.DoesNotContain(old.GetComponent<IRDSCarControllInput>(), Level.campos.opponents);
	}

	[Fact]
	public void ArrowWaitsForAFinishThenFollowsTheCameraAndTurnsTowardIt() {
		Run("load Race");
		// LevelManager is disabled so only the arrow logic reacts; with every Finish inactive, the
		// arrow stays at the origin even after the camera moves.
		Find("LevelManager").SetActive(false);
		GameObject[] finish = GameObject.FindGameObjectsWithTag("Finish");
		foreach (GameObject f in finish) f.SetActive(false);
		Run("move Camera 5 5 5");
		Assert.Equal("(0, 0, 0)", Find("arrow").transform.position.ToString());
		finish[1].SetActive(true);
		Run("wait 0.1");
		Assert.Equal("(5, 5, 5)", Find("arrow").transform.position.ToString());
		Vector3 toward = finish[1].transform.position - Find("fleche").transform.position;
		// Only the horizontal direction is compared; toward times the inverse of its length is the
		// unit vector.
		toward.y = 0;
		Assert.Equal((toward * (1 / toward.magnitude)).ToString(), Find("fleche").transform.forward.ToString());
	}
}
