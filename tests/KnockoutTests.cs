// The knockout race on the light bike (sceneNewEnv).
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class KnockoutTests : Play
{
	GameObject bike;
	PlayerControl rider;

	void Race(int level = 1)
	{
		Start("sceneNewEnv", "KnockOutLevel", level);
		bike = Get(Example.Scenes.LightBike);
		rider = bike.GetComponent<PlayerControl>();
	}
	static List<GameObject> Rivals() { return Engine.objects.FindAll(o => o.name == "opponent"); }
	static bool Lit(string lamp) { return Get(lamp).activeSelf; }

	// Countdown, ride, steering, HUD, pause and race position.
	[Fact]
	public void CountdownStartsTheRideThatSteersShowsTheHudAndPauses()
	{
		Race();
		Do("wait 1");
		Assert.True(Lit("redlightLamp"));
		Assert.False(PlayerControl.startGame);
		Do("wait 1.5");
		Assert.True(Lit("yellowlightLamp"));
		Do("wait 0.8");
		Assert.True(Lit("greenlightLamp"));
		Do("wait 1");
		Assert.True(PlayerControl.startGame);
		Assert.False(SmoothLookAt.show);
		Assert.True(MotorCamera.followPlayer);
		float z = bike.transform.position.z;
		Do("wait 1");
		Assert.InRange(bike.transform.position.z - z, 38, 42);
		string hud = Shown();
		Assert.Contains("label \"60\"", hud);
		Assert.Contains((int)PlayerControl.distance + " m", hud);
		Assert.Equal(3, bike.GetComponent<Common>().position);
		Do("tilt -0.5", "wait 0.3", "tilt 0");
		Assert.True(bike.transform.position.x < 2.5f);

		Do("click pauseStyle", "wait 1");
		Assert.Equal(0, Time.timeScale);
		z = bike.transform.position.z;
		Assert.Contains("button resumeStyle", Shown());
		Do("click resumeStyle", "wait 1");
		Assert.True(bike.transform.position.z > z + 30);
	}

	[Fact]
	public void EscapePausesAndTheMenuButtonSavesTheScoreAsCash()
	{
		PlayerPrefs.SetInt("cash", 700);
		Race();
		Do("wait 5", "key escape");
		Assert.Contains("button menuStyle", Shown());
		Do("key escape");
		Assert.Equal(1, Time.timeScale);
		Do("key escape", "click newGameStyle");
		Assert.False(PlayerControl.startGame);
		Assert.Equal(0, Get(Example.Scenes.LightBike).transform.position.z);
		// A punch at the rival riding alongside scores 100.
		Do("wait 4", "click punchstyle", "wait 1");
		Do("key escape", "click menuStyle");
		Assert.Equal("mainMenu3", Application.loadedLevelName);
		PlayerPrefs.Reload();
		Assert.Equal(800, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void RacePositionCountsOnlyTheRivalsOfTheLevel()
	{
		Race(4);
		Assert.False(Rivals()[2].activeSelf);
		Do("wait 5");
		Assert.Equal(3, bike.GetComponent<Common>().position);
		// The rival ahead in the right lane rides a little slower.
		Do("wait 8");
		Assert.Equal(2, bike.GetComponent<Common>().position);
	}

	// The boost meter.
	[Fact]
	public void MeterFillsWithDistanceAndHoldingBoostDrainsItForSpeedAndFire()
	{
		Race();
		GUIStyle meter = bike.GetComponent<boostControl>().booststyle;
		Do("wait 4.7");
		Do("wait 3");
		Assert.Equal("boost1", meter.normal.background.name);
		Do("wait 8");
		Assert.Equal("boost3", meter.normal.background.name);
		FingerDown(100, 480, 1.5f);
		Assert.True(rider.boostbool);
		Assert.True(rider.shiftParticle.activeSelf);
		Assert.Equal(70, bike.rigidbody.velocity.z);
		Assert.Equal("oneWheeling", bike.animation.playing);
		Assert.Equal("boost2", meter.normal.background.name);
		// A second finger on the punch button does not end the boost of the first.
		FingerDown(100, 480, 0.5f, new Vector2(1075, 624));
		Assert.True(rider.boostbool);
		Assert.Equal(70, bike.rigidbody.velocity.z);
		// The lift left no Ended touch, and the boost ends all the same.
		Do("wait 0.1");
		Assert.False(rider.boostbool);
		Assert.False(rider.shiftParticle.activeSelf);
	}

	[Fact]
	public void PickupRaisesTheMeterTwoLevelsAndAnEmptyMeterGivesNoBoost()
	{
		Race();
		GUIStyle meter = bike.GetComponent<boostControl>().booststyle;
		Do("wait 3.8", "hold 100 480 1.5");
		Assert.False(rider.boostbool);
		Assert.Equal("boostempty", meter.normal.background.name);
		// Ride until the spawner places a pickup, into its lane and onto it.
		GameObject pickup = null;
		WaitUntil(() => (pickup = Engine.objects.Find(o => o.name == "booster(Clone)" && o.activeSelf)) != null, 30);
		SteerTo(bike, pickup.transform.position.x);
		float z = pickup.transform.position.z;
		WaitUntil(() => bike.transform.position.z > z - 8, 40);
		int level = Level(meter);
		Do("wait 0.3");
		Assert.Equal(level + 2, Level(meter));
	}
}

public class FightTests : Play
{
	GameObject bike;
	PlayerControl rider;

	void Race()
	{
		Start("sceneNewEnv", "KnockOutLevel", 1);
		bike = Get(Example.Scenes.LightBike);
		rider = bike.GetComponent<PlayerControl>();
		Do("wait 4");
	}
	// The rival that rides beside the player, in the next lane at the player's speed.
	static GameObject Beside() { return Engine.objects.FindAll(o => o.name == "opponent")[2]; }

	// The player's blows and the rivals' blows.
	[Fact]
	public void ThreePunchesCrashTheRivalThatBlinksBackAndEachScores()
	{
		Race();
		GameObject rival = Beside();
		Do("click punchstyle", "wait 0.85", "click punchstyle", "wait 0.85");
		Assert.Equal(200, PlayerControl.score);
		Assert.False(rival.GetComponent<opponentControls>().crashed);
		Do("click punchstyle", "wait 1");
		Assert.True(rival.GetComponent<opponentControls>().crashed);
		Assert.Equal("survive", rival.animation.playing);
		Assert.Equal(0, rival.rigidbody.velocity.z);
		Assert.Equal(500, PlayerControl.score);
		Do("wait 1.1");
		Assert.False(rival.GetComponent<opponentControls>().crashed);
		Assert.Equal("race", rival.animation.playing);
		Assert.True(rival.transform.Find("bike_body").renderer.enabled);
	}

	// The kick strikes the left side of the light bike, so for the rival riding on the right it
	// mirrors the bike until the kick ends.
	[Fact]
	public void TheKickMirrorsTheBikeTowardTheRivalOnTheRightAndAStuntScores()
	{
		Race();
		Assert.True(PlayerControl.rivalOnRight);
		Do("click kickstyle");
		Assert.Equal(-1, bike.transform.localScale.x);
		Do("wait 1");
		Assert.Equal(1, bike.transform.localScale.x);
		Assert.Equal(100, PlayerControl.score);
		Assert.False(rider.isAttacking);
		Do("click stuntstyle", "wait 0.5", "click stuntstyle");
		Assert.Equal(150, PlayerControl.score);
		Assert.Equal("oneWheeling", bike.animation.playing);
	}

	[Fact]
	public void ARivalBesideStrikesTheRiderThatCrashesAtTheThirdAndSixthBlowAndDiesAtTheNinth()
	{
		Race();
		SteerTo(bike, 4.1f);
		TakeNineBlows(bike, Beside(), bike.GetComponent<boostControl>().booststyle, () => rider.crash, 0.5f);
		Assert.True(PlayerControl.isdead);
		Do("wait 2.5");
		string screen = Shown();
		Assert.Contains("texture overDialogue", screen);
		Assert.Contains("button retryStyle", screen);
	}
}
