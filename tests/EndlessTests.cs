// Endless and time mode on the light bike (endlessMode) and the heavy bike
// (heavybikeGame).
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EndlessTests : Play
{
	GameObject bike;
	float start;

	void Ride(string level, int levels)
	{
		Start(level, "levels", levels);
		bike = Get(level == "endlessMode" ? Example.Scenes.LightBike : "Player");
		start = bike.transform.position.z;
		Do("wait 4");
	}
	static int Metres(string screen) { return int.Parse(Regex.Match(screen, "label \"(-?\\d+) m\"").Groups[1].Value); }

	// The game counts the distance from where the bike starts; the traffic ends the run there.
	[Fact]
	public void TheEndlessRunCountsTheDistanceRiddenUntilTrafficEndsIt()
	{
		Ride("endlessMode", 0);
		Assert.True(endlessmodeControl.startGame);
		Assert.InRange(Metres(Shown()), 0, 30);
		float z = bike.transform.position.z;
		Do("wait 1");
		Assert.InRange(bike.transform.position.z - z, 38, 42);
		Assert.Contains("label \"" + (int)endlessmodeControl.distance + " m\"", Shown());
		WaitUntil(() => endlessmodeControl.isdead, 60);
		Assert.Equal("death", bike.animation.playing);
		Do("wait 1.5");
		string screen = Shown();
		Assert.Contains("texture overDialogue", screen);
		Assert.Contains("button retryStyle", screen);
		string shown = Regex.Match(screen, "positionDisplay.*\n.*label \"(\\d+)\"").Groups[1].Value;
		Assert.InRange(int.Parse(shown), bike.transform.position.z - start - 3, bike.transform.position.z - start);
	}

	// Steered next to the rival of the right lane, the rider takes its blows and the health bar
	// drops; the third crashes the bike, and the skip button buys the crash off for 100.
	[Fact]
	public void RivalBlowsLowerTheHealthBarUntilTheCrashThatSkipEnds()
	{
		PlayerPrefs.SetInt("cash", 500);
		Ride("endlessMode", 0);
		endlessmodeControl rider = bike.GetComponent<endlessmodeControl>();
		SteerTo(bike, 5.5f);
		WaitUntil(() => bike.animation.playing == "unstable", 5);
		Assert.True(Get<Opponentendless>("opponentTallguys").isAttacking);
		Assert.Contains("texture gameplaybar9", Shown());
		WaitUntil(() => rider.crash, 5);
		Assert.Equal("survive", bike.animation.playing);
		Assert.Contains("texture gameplaybar7", Shown());
		Assert.False(TrafficManager.gameStatus);
		Do("click skipstyle");
		Assert.False(rider.crash);
		Assert.True(TrafficManager.gameStatus);
		Assert.Equal(400, endlessmodeControl.score);
	}

	[Fact]
	public void PlayersHitsCrashTheEndlessRivalAndScore()
	{
		Ride("endlessMode", 0);
		GameObject rival = Get("opponentTallguys");
		SteerTo(bike, 3.6f);
		// endlessmodeControl reads touches at the fixed steps, so the finger stays down a little.
		for (int i = 0; i < 3; i++) Do("hold 1075 624 0.1", "wait 0.85");
		Assert.True(rival.GetComponent<Opponentendless>().crashed);
		Assert.Equal(500, endlessmodeControl.score);
		// The kick button leaves the bike facing as it was.
		Do("hold 1190 480 0.1", "wait 1");
		Assert.Equal(1, bike.transform.localScale.x);
	}

	// Each heavy run counts the rivals' blows from none: in the third run the third blow crashes the
	// rider, as in the first, and does not kill.
	[Fact]
	public void EachNewHeavyRunCountsTheRivalsBlowsAfresh()
	{
		Ride("heavybikeGame", 0);
		for (int run = 1; run <= 3; run++)
		{
			SteerTo(bike, 5.5f);
			WaitUntil(() => bike.GetComponent<endlessTallguyControl>().crash, 10);
			Assert.False(endlessTallguyControl.isdead);
			Assert.Equal("survive", bike.animation.playing);
			WaitUntil(() => !bike.GetComponent<endlessTallguyControl>().crash, 10);
			Do("click pauseStyle", "click newGameStyle");
			bike = Get("Player");
			Do("wait 4");
		}
	}

	[Fact]
	public void TimeModeTimerRunsDownToTheFirstCheckpointAndTimeOutEndsIt()
	{
		Ride("endlessMode", 1);
		trackEndless course = bike.GetComponent<trackEndless>();
		Do("wait 0.5");
		Assert.InRange(course.timer, 49, 50);
		Assert.Contains("texture timeBg", Shown());
		Assert.InRange(Metres(Shown()), 1050, 1110);
		Do("wait 10");
		Assert.Equal(0, trackEndless.checkPoints);
		Assert.InRange(course.timer, 39, 40);
		// A light time-mode run meets the traffic long before its time runs out.
		course.timer = 0.5f;
		Do("wait 1");
		string screen = Shown();
		Assert.Contains("texture checkPointDisplay", screen);
		Assert.Contains("label \"0\"", screen);
	}

	[Fact]
	public void HeavyTimeModeRidesOnTranslateSteersAndEachCheckpointAddsTime()
	{
		Do("editor on");
		Ride("heavybikeGame", 1);
		trackEndless course = bike.GetComponent<trackEndless>();
		Assert.True(endlessTallguyControl.startGame);
		Do("wait 1");
		Assert.Equal(40, bike.rigidbody.velocity.z);
		Do("axis Horizontal 1", "wait 0.2", "axis Horizontal 0");
		Assert.True(bike.transform.position.x > 2.5f);
		string hud = Shown();
		Assert.Contains("texture timeBg", hud);
		Assert.Contains("label \"" + (int)(bike.rigidbody.velocity.magnitude * 2.5f) + "\"", hud);
		Assert.Contains("label \"" + (int)endlessTallguyControl.distance + " m\"", hud);
		for (int checkpoint = 1; checkpoint <= 2; checkpoint++)
		{
			float timer = course.timer, time = Time.time;
			WaitUntil(() => trackEndless.checkPoints == checkpoint, timer);
			Assert.InRange(course.timer - (timer - (Time.time - time)), 20, 40);
		}
	}
}
