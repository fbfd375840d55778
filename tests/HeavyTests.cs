// Job 9: the knockout race on the heavy bike (heavyBikeEnvoirment).
using UnityEngine;
using Xunit;

public class HeavyTests : Play
{
	GameObject bike;

	void Race(bool editor)
	{
		if (editor) Do("editor on");
		Start("heavyBikeEnvoirment", "KnockOutLevel", 1);
		bike = Get("Player");
		Do("wait 4");
	}
	static GameObject Beside() { return Engine.objects.FindAll(o => o.name == "opponent")[2]; }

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
	}

	[Fact]
	public void BoostGivesSpeedTheOneWheelRideAndFire()
	{
		Race(false);
		tallguyControls rider = bike.GetComponent<tallguyControls>();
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
	}

	[Fact]
	public void FourPunchesCrashTheRivalAndEachScores()
	{
		Race(true);
		GameObject rival = Beside();
		for (int i = 0; i < 4; i++)
		{
			Assert.False(rival.GetComponent<opponentControl>().crashed);
			Assert.Equal(100 * i, tallguyControls.score);
			rival.transform.position = bike.transform.position + new Vector3(3.7f, 0, 0);
			Do("key x", "wait 0.8");
		}
		Do("wait 0.2");
		Assert.True(rival.GetComponent<opponentControl>().crashed);
		Assert.Equal("survive", rival.animation.playing);
		Assert.Equal(600, tallguyControls.score);
	}

	[Fact]
	public void RivalBlowsWobbleCrashAndKillTheHeavyRider()
	{
		Race(false);
		tallguyControls rider = bike.GetComponent<tallguyControls>();
		GameObject rival = Beside();
		for (int blow = 1; blow <= 9; blow++)
		{
			rival.GetComponent<opponentControl>().isAttacking = true;
			rival.transform.position = bike.transform.position;
			Do("wait 0.05");
			rival.transform.position = bike.transform.position + new Vector3(30, 0, 0);
			Do("wait 0.05");
			if (blow == 1) Assert.Equal("unstable", bike.animation.playing);
			if (blow == 3 || blow == 6) { Assert.True(rider.crash); Do("wait 2"); }
		}
		Assert.True(tallguyControls.isdead);
		Do("wait 2.5");
		Assert.Contains("texture overDialogue", Shown());
	}

	[Fact]
	public void TheLapMarkerEndsTheHeavyRace()
	{
		Race(false);
		bike.transform.position = new Vector3(2.5f, 0, 4400);
		Do("wait 2");
		Assert.True(tallguyControls.lapCompletebool);
		Assert.Contains("texture lapclearDialog", Shown());
	}
}
