// Jobs 4 to 8: the knockout race on the light bike (sceneNewEnv).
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

	// Job 4: countdown, ride, steering, HUD, pause and race position.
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
		Assert.Equal(3241.802f, Get("lapComplete").transform.position.z, 2);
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
		Do("wait 5");
		Do("key escape", "click menuStyle");
		Assert.Equal("mainMenu3", Application.loadedLevelName);
		PlayerPrefs.Reload();
		Assert.Equal(700, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void RacePositionCountsOnlyTheRivalsOfTheLevel()
	{
		Race(4);
		Assert.False(Rivals()[2].activeSelf);
		Do("wait 5");
		Assert.Equal(3, bike.GetComponent<Common>().position);
		Rivals()[0].transform.position = new Vector3(-1.2f, 0, bike.transform.position.z - 20);
		Do("wait 0.1");
		Assert.Equal(2, bike.GetComponent<Common>().position);
	}

	// Job 5: the boost meter.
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
		Do("tap 640 300");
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
		Object.Instantiate(Get<booster>("boosterSpawner").boosterPrefab[0], bike.transform.position + new Vector3(0, 1, 10), Quaternion.identity);
		Do("wait 0.5");
		Assert.Equal("boost2", meter.normal.background.name);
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

	// Job 6: the player's blows and the rivals' blows.
	[Fact]
	public void ThreePunchesCrashTheRivalThatBlinksBackAndEachScores()
	{
		Race();
		GameObject rival = Beside();
		Do("click punchstyle", "wait 0.8", "click punchstyle", "wait 0.8");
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

	[Fact]
	public void KicksOnEitherSideAndAStuntScoreInTheEditor()
	{
		Do("editor on");
		Race();
		Do("key y", "wait 0.1");
		Assert.Equal(-1, bike.transform.localScale.x);
		Do("wait 1");
		Assert.Equal(1, bike.transform.localScale.x);
		Assert.Equal(100, PlayerControl.score);
		Beside().transform.position = bike.transform.position + new Vector3(-3.7f, 0, 0);
		Do("key x", "wait 1");
		Assert.Equal(200, PlayerControl.score);
		Do("click stuntstyle", "click stuntstyle");
		Assert.Equal(250, PlayerControl.score);
		Assert.Equal("oneWheeling", bike.animation.playing);
	}

	[Fact]
	public void ARivalBesideAttacksAndItsBlowsWobbleTheRider()
	{
		Race();
		Do("tilt 0.5", "wait 0.5", "tilt 0");
		Assert.True(Beside().GetComponent<opponentControls>().isAttacking || rider.crash);
		Assert.True(PlayerControl.rivalOnRight || PlayerControl.rivalOnLeft);
	}

	// A blow lands when an attacking rival's box newly meets the rider.
	void Blow(GameObject rival)
	{
		rival.GetComponent<opponentControls>().isAttacking = true;
		rival.transform.position = bike.transform.position;
		Do("wait 0.05");
		rival.transform.position = bike.transform.position + new Vector3(30, 0, 0);
		Do("wait 0.05");
	}

	[Fact]
	public void BlowsWobbleTheRiderCrashItAtTheThirdAndSixthAndKillItAtTheNinth()
	{
		Race();
		GameObject rival = Beside();
		Blow(rival);
		Assert.Equal("unstable", bike.animation.playing);
		Blow(rival);
		Assert.False(rider.crash);
		Blow(rival);
		Assert.True(rider.crash);
		Assert.Equal("survive", bike.animation.playing);
		Blow(rival);
		Assert.Equal("survive", bike.animation.playing);
		Do("wait 2");
		Assert.False(rider.crash);
		Blow(rival); Blow(rival);
		Assert.False(rider.crash);
		Blow(rival);
		Assert.True(rider.crash);
		Do("wait 2.1");
		Blow(rival); Blow(rival);
		Assert.False(PlayerControl.isdead);
		Blow(rival);
		Assert.True(PlayerControl.isdead);
		Assert.Equal("death", bike.animation.playing);
		Do("wait 2.5");
		string screen = Shown();
		Assert.Contains("texture overDialogue", screen);
		Assert.Contains("button retryStyle", screen);
	}
}
