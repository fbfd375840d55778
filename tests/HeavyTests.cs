// The knockout race on the heavy bike (heavyBikeEnvoirment).
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HeavyTests : Play
{
	GameObject bike;
	tallguyControls rider;

	void Race(bool editor)
	{
		if (editor) Do("editor on");
		Start("heavyBikeEnvoirment", "KnockOutLevel", 1);
		bike = Get("Player");
		rider = bike.GetComponent<tallguyControls>();
		Do("wait 4");
	}
	static List<GameObject> Rivals() { return Engine.objects.FindAll(o => o.name == "opponent"); }
	static int Speed() { return int.Parse(Play.Do("show").Split('"')[1]); }

	[Fact]
	public void TheHeavyBikeDrivesSteersBrakesAndReverses()
	{
		Race(true);
		Assert.True(tallguyControls.startGame);
		Assert.True(camFollow.follow);
		Do("wait 1");
		Assert.InRange(bike.rigidbody.velocity.z, 60, 90);
		Assert.Contains("label \"" + (int)tallguyControls.distance + " m\"", Shown());
		Do("axis Horizontal -1", "wait 0.3", "axis Horizontal 0");
		Assert.True(bike.transform.position.x < 2);
		Do("axis Vertical -1", "wait 1.5");
		Assert.True(tallguyControls.isReversing);
		Assert.True(camFollow.reverse);
		Assert.True(bike.rigidbody.velocity.z < 0);
		Do("axis Vertical 0", "wait 1");
		Assert.False(camFollow.reverse);
		Assert.InRange(bike.rigidbody.velocity.z, 60, 90);
		// Tilted on a phone, the bike stops at the edge of the road.
		Do("editor off", "tilt 1", "wait 3", "tilt 0");
		Assert.InRange(bike.transform.position.x, 7.4f, 7.6f);
	}

	[Fact]
	public void BoostGivesSpeedTheOneWheelRideAndFire()
	{
		Race(false);
		GUIStyle meter = bike.GetComponent<tallguyboost>().booststyle;
		Do("wait 2.5");
		Assert.Equal("boost1", meter.normal.background.name);
		Do("wait 2");
		Assert.Equal("boost2", meter.normal.background.name);
		FingerDown(100, 480, 1.1f);
		Assert.Equal("boost1", meter.normal.background.name);
		Assert.True(tallguyControls.boostbool);
		Assert.True(rider.oneWheel);
		Assert.True(rider.shiftParticle.activeSelf);
		Assert.True(bike.rigidbody.velocity.z > 84);
		// A second finger on the punch button does not end the boost; the lift with no Ended touch does.
		FingerDown(100, 480, 0.5f, new Vector2(1075, 624));
		Assert.True(tallguyControls.boostbool);
		Do("wait 0.1");
		Assert.False(tallguyControls.boostbool);
		Assert.False(rider.shiftParticle.activeSelf);
	}

	// The body's drag bounds the speed that the boost adds, and the bike still meets the lap marker.
	[Fact]
	public void ALongBoostStaysWithinABikesSpeedAndTheLapMarkerEndsTheRace()
	{
		Race(false);
		Do("wait 8");
		int top = 0;
		for (int i = 0; i < 8; i++)
		{
			FingerDown(100, 480, 0.5f);
			top = System.Math.Max(top, Speed());
		}
		Assert.InRange(top, 150, 399);
		Do("hold 300 300 0.1");
		WaitUntil(() => tallguyControls.lapCompletebool, 60);
		Do("wait 1.5");
		Assert.Contains("texture lapclearDialog", Shown());
	}

	// Four blows crash a rival, and each crashed rival pays its 200 once.
	[Fact]
	public void FourPunchesCrashARivalAndEachCrashedRivalPaysItsBonus()
	{
		Race(false);
		GameObject beside = Rivals()[2], next = Rivals()[1];
		for (int i = 0; i < 4; i++)
		{
			Assert.False(beside.GetComponent<opponentControl>().crashed);
			Assert.Equal(100 * i, tallguyControls.score);
			Do("click punchstyle", "wait 0.85");
		}
		Assert.True(beside.GetComponent<opponentControl>().crashed);
		Assert.Equal("survive", beside.animation.playing);
		Assert.Equal(600, tallguyControls.score);
		// A little to the right, the punches reach the rival of the outer lane as the bike draws level.
		Do("tilt 0.5", "wait 0.1", "tilt 0");
		for (int i = 0; i < 4; i++) Do("click punchstyle", "wait 0.85");
		Do("wait 0.2");
		Assert.True(next.GetComponent<opponentControl>().crashed);
		Assert.Equal(1200, tallguyControls.score);
	}

	// Each rival counts the hits it takes: two at the rival alongside and one more, then two at the
	// next one, crash neither.
	[Fact]
	public void HitsOnOneRivalDoNotCountTowardAnothersCrash()
	{
		Race(false);
		GameObject beside = Rivals()[2], next = Rivals()[1];
		Do("click punchstyle", "wait 0.85", "click punchstyle", "wait 0.85", "tilt 0.5", "wait 0.1", "tilt 0");
		Do("click punchstyle", "wait 0.85", "click punchstyle", "wait 0.85", "click punchstyle", "wait 0.85");
		Assert.Equal(500, tallguyControls.score);
		Assert.False(beside.GetComponent<opponentControl>().crashed);
		Assert.False(next.GetComponent<opponentControl>().crashed);
	}

	// The kick strikes the right side of the heavy bike, so for a rival on the left it mirrors the bike
	// until the kick ends.
	[Fact]
	public void TheKickLandsOnTheRivalOnEitherSide()
	{
		Race(false);
		Assert.True(tallguyControls.rivalOnRight);
		Do("click kickstyle");
		Assert.Equal(1, bike.transform.localScale.x);
		Do("wait 1");
		Assert.Equal(100, tallguyControls.score);
		// A short brake lets the rival of the left lane draw level.
		Do("hold 640 300 0.3");
		WaitUntil(() => tallguyControls.rivalOnLeft, 10);
		Do("click kickstyle");
		Assert.Equal(-1, bike.transform.localScale.x);
		Do("wait 1");
		Assert.Equal(1, bike.transform.localScale.x);
		Assert.Equal(200, tallguyControls.score);
	}

	[Fact]
	public void ARivalBesideStrikesTheHeavyRiderThatCrashesAtTheThirdAndSixthBlowAndDiesAtTheNinth()
	{
		Race(false);
		SteerTo(bike, 4);
		TakeNineBlows(bike, Rivals()[2], bike.GetComponent<tallguyboost>().booststyle, () => rider.crash, 10);
		Assert.True(tallguyControls.isdead);
		Do("wait 2.5");
		Assert.Contains("texture overDialogue", Shown());
	}
}
