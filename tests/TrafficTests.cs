// Traffic, the weapon and the lap end of the knockout race (sceneNewEnv).
using UnityEngine;
using Xunit;

public class TrafficTests : Play
{
	GameObject bike;

	void Race(int level = 1)
	{
		Start("sceneNewEnv", "KnockOutLevel", level);
		bike = Get(Example.Scenes.LightBike);
		Do("wait 4");
	}
	// The first vehicle of the pool that is out on the road ahead of the player.
	GameObject Placed(params string[] kinds)
	{
		GameObject found = null;
		WaitUntil(() => (found = Engine.objects.Find(o => o.activeSelf && System.Array.IndexOf(kinds, o.name) >= 0
			&& o.transform.position.z > bike.transform.position.z)) != null, 60);
		return found;
	}

	[Fact]
	public void TrafficIsPlacedAheadAndSteeringIntoACarKillsTheRider()
	{
		Race();
		GameObject car = Placed("car1(Clone)");
		SteerTo(bike, car.transform.position.x);
		WaitUntil(() => PlayerControl.isdead, 20);
		Assert.Equal("death", bike.animation.playing);
		Assert.InRange(car.transform.position.z - bike.transform.position.z, 0, 5);
		Do("wait 2.5");
		string screen = Shown();
		Assert.Contains("texture overDialogue", screen);
		Assert.Contains("button retryStyle", screen);
	}

	[Fact]
	public void FireArmsTheWeaponAndTrafficItTouchesExplodes()
	{
		Race();
		GameObject car = Placed("car1(Clone)", "truck(Clone)");
		WaitUntil(() => car.transform.position.z - bike.transform.position.z < 45, 20);
		Do("press z 0.2");
		Assert.True(Get("fireArm").activeSelf);
		Do("press z 1.3");
		Assert.False(car.activeSelf);
		GameObject explosion = Engine.objects.Find(o => o.name == "explosion(Clone)");
		Assert.Equal(car.transform.position.z, explosion.transform.position.z, 1);
		Assert.False(PlayerControl.isdead);
		Do("wait 0.1");
		Assert.False(Get("fireArm").activeSelf);
	}

	[Fact]
	public void PoliceCarsOfThePoolSwapTheirLights()
	{
		Race();
		Car2AIScript police = Placed("police(Clone)").GetComponent<Car2AIScript>();
		// Half a second after the car is placed a swap starts, and it takes half a second.
		Do("wait 1.1");
		Assert.Equal(8, police.redLight.intensity + police.blueLight.intensity);
		float red = police.redLight.intensity;
		WaitUntil(() => police.redLight.intensity != red, 0.6f);
		Assert.Equal(8, police.redLight.intensity + police.blueLight.intensity);
		// Each light stays on for about half a second.
		red = police.redLight.intensity;
		Do("wait 0.35");
		Assert.Equal(red, police.redLight.intensity);
	}

	[Fact]
	public void TheLapMarkerEndsTheRaceWithSkidMarksAndNextPlaysTheNextLevel()
	{
		Race();
		WaitUntil(() => bike.GetComponent<PlayerControl>().lapcompleted, 90);
		Do("wait 1.5");
		Assert.True(Get<WheelSkidmarks>("frontWheel").enabled);
		string screen = Shown();
		Assert.Contains("texture lapclearDialog", screen);
		Assert.Contains("label \"" + bike.GetComponent<Common>().position + "/6\"", screen);
		Do("click nextStyle");
		Assert.Equal("sceneNewEnv", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.Equal(4310.532f, Get("lapComplete").transform.position.z, 2);
		Assert.False(Engine.objects.FindAll(o => o.name == "opponent")[4].activeSelf);
	}

	[Fact]
	public void TheLastLevelAddsAThousandAndKeepsTheHighScore()
	{
		Race(5);
		// The last lap is long: the weapon, held armed, clears the traffic on the way.
		Do("press z 185");
		WaitUntil(() => bike.GetComponent<PlayerControl>().lapcompleted, 20);
		Do("wait 1.5");
		Assert.Contains("texture levelclearDialog", Shown());
		Assert.Equal(1000, PlayerControl.score);
		PlayerPrefs.Reload();
		Assert.Equal(1000, PlayerPrefs.GetInt("high"));
	}
}
