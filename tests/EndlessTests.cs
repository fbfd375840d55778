// Jobs 10 to 12: endless and time mode on the light bike (endlessMode) and the heavy bike
// (heavybikeGame).
using UnityEngine;
using Xunit;

public class EndlessTests : Play
{
	GameObject bike;

	void Ride(string level, int levels)
	{
		Start(level, "levels", levels);
		bike = Get(level == "endlessMode" ? Example.Scenes.LightBike : "Player");
		Do("wait 4");
	}
	// A blow of the attacking rival on Opponentendless.
	void Blow()
	{
		GameObject rival = Get("opponentTallguys");
		rival.GetComponent<Opponentendless>().isAttacking = true;
		Vector3 away = rival.transform.position;
		rival.transform.position = bike.transform.position;
		Do("wait 0.05");
		rival.transform.position = away;
		Do("wait 0.05");
	}

	[Fact]
	public void EndlessRideFightsLowersTheHealthBarSkipsTheCrashAndEndsOnTraffic()
	{
		PlayerPrefs.SetInt("cash", 500);
		Ride("endlessMode", 0);
		Assert.True(endlessmodeControl.startGame);
		float z = bike.transform.position.z;
		Do("wait 1");
		Assert.InRange(bike.transform.position.z - z, 38, 42);
		Assert.Contains("label \"" + (int)endlessmodeControl.distance + " m\"", Shown());
		Blow();
		Assert.Contains("texture gameplaybar9", Shown());
		Blow();
		Blow();
		Assert.True(bike.GetComponent<endlessmodeControl>().crash);
		Assert.Contains("texture gameplaybar7", Shown());
		Assert.False(TrafficManager.gameStatus);
		Do("click skipstyle");
		Assert.False(bike.GetComponent<endlessmodeControl>().crash);
		Assert.Equal(400, endlessmodeControl.score);
		Assert.True(opponentMovement.skip);

		GameObject car = (GameObject)Object.Instantiate(Get<TrafficManager>("trafficManager").bike[1], bike.transform.position + new Vector3(0, 0, 10), Quaternion.identity);
		car.tag = "Traffic";
		Do("wait 0.5");
		Assert.True(endlessmodeControl.isdead);
		Do("wait 1.5");
		string screen = Shown();
		Assert.Contains("texture overDialogue", screen);
		Assert.Contains("button retryStyle", screen);
	}

	[Fact]
	public void PlayersHitsCrashTheEndlessRivalAndScore()
	{
		Ride("endlessMode", 0);
		GameObject rival = Get("opponentTallguys");
		for (int i = 0; i < 3; i++)
		{
			rival.transform.position = bike.transform.position + new Vector3(3.7f, 0, 0);
			Do("click punchstyle", "wait 0.8");
		}
		Assert.True(rival.GetComponent<Opponentendless>().crashed);
		Assert.Equal(500, endlessmodeControl.score);
	}

	[Fact]
	public void TimeModeTimerRunsDownCheckpointsAddTimeAndTimeOutEndsIt()
	{
		Ride("endlessMode", 1);
		trackEndless course = bike.GetComponent<trackEndless>();
		Do("wait 0.5");
		Assert.InRange(course.timer, 49, 50);
		Do("wait 2.5");
		Assert.Equal(1, trackEndless.checkPoints);
		Assert.InRange(course.timer, 80, 84);
		Assert.Contains("texture timeBg", Shown());
		course.timer = 0.5f;
		Do("wait 1");
		string screen = Shown();
		Assert.Contains("texture checkPointDisplay", screen);
		Assert.Contains("label \"1\"", screen);
	}

	[Fact]
	public void HeavyEndlessRidesOnTranslateAndSteersInTimeMode()
	{
		Do("editor on");
		Ride("heavybikeGame", 1);
		Assert.True(endlessTallguyControl.startGame);
		Do("wait 1");
		Assert.Equal(40, bike.rigidbody.velocity.z);
		Do("axis Horizontal 1", "wait 0.2", "axis Horizontal 0");
		Assert.True(bike.transform.position.x > 2.5f);
		string hud = Shown();
		Assert.Contains("texture timeBg", hud);
		Assert.Contains("label \"" + (int)(bike.rigidbody.velocity.magnitude * 2.5f) + "\"", hud);
		Assert.Contains("label \"" + (int)endlessTallguyControl.distance + " m\"", hud);
	}
}
