// Jobs 7 and 8: traffic, the weapon and the lap end of the knockout race (sceneNewEnv).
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
	// Places a pooled vehicle ahead of the player the way PlayerCar_Script does.
	GameObject Place(string pooled, float x, float ahead, CarDirection direction, CarPosition lane)
	{
		GameObject car = Engine.objects.Find(o => o.name == pooled + "(Clone)" && !o.activeSelf);
		car.transform.position = new Vector3(x, 0, bike.transform.position.z + ahead);
		car.SendMessageTo(direction, lane);
		return car;
	}

	[Fact]
	public void TrafficIsPlacedAheadAndHittingACarKillsTheRider()
	{
		Race();
		Do("wait 8");
		GameObject placed = Engine.objects.Find(o => o.activeSelf && (o.name == "car1(Clone)" || o.name == "police(Clone)" || o.name == "truck(Clone)"));
		Assert.True(placed.transform.position.z > bike.transform.position.z);
		Place("car1", 2.5f, 15, CarDirection.Normal, CarPosition.Center);
		Do("wait 1.5");
		Assert.True(PlayerControl.isdead);
		Assert.Equal("death", bike.animation.playing);
		Do("wait 2.5");
		Assert.Contains("texture overDialogue", Shown());
	}

	[Fact]
	public void FireArmsTheWeaponAndTrafficItTouchesExplodes()
	{
		Race();
		GameObject car = Place("car1", 2.5f, 45, CarDirection.Normal, CarPosition.Center);
		Do("press z 0.2");
		Assert.True(Get("fireArm").activeSelf);
		Do("press z 1.3");
		Assert.False(car.activeSelf);
		Assert.NotNull(Engine.objects.Find(o => o.name == "explosion(Clone)"));
		Assert.False(PlayerControl.isdead);
		Do("wait 0.1");
		Assert.False(Get("fireArm").activeSelf);
	}

	[Fact]
	public void CarsChangeLaneAfterTheirDistanceAndGoBackToThePool()
	{
		Race();
		GameObject car = Place("truck", 2.5f, 100, CarDirection.Right, CarPosition.Center);
		Do("wait 1");
		Assert.Equal(2.5f, car.transform.position.x, 1);
		Do("wait 7.5");
		Assert.InRange(car.transform.position.x, 6.5f, 6.8f);
		Assert.Equal(0, car.transform.rotation.eulerAngles.y, 1);
		Do("wait 2");
		Assert.False(car.activeSelf);
		Assert.False(PlayerControl.isdead);
	}

	[Fact]
	public void PoliceFlashesItsLightsAndFiresWhileThePlayerIsInside()
	{
		Race();
		GameObject police = Place("police", 2.5f, -8, CarDirection.Normal, CarPosition.Center);
		Car2AIScript script = police.GetComponent<Car2AIScript>();
		Do("wait 0.4");
		Assert.True(script.gunFire.isPlaying);
		Do("wait 0.6");
		Assert.Equal(8, script.redLight.intensity + script.blueLight.intensity);
		float red = script.redLight.intensity;
		Do("wait 0.05");
		Assert.NotEqual(red, script.redLight.intensity);
		Assert.False(PlayerControl.isdead);
	}

	[Fact]
	public void TheLapMarkerEndsTheRaceWithSkidMarksAndNextPlaysTheNextLevel()
	{
		Race();
		bike.transform.position = new Vector3(2.5f, 0, 3200);
		Do("wait 2.5");
		Assert.True(bike.GetComponent<PlayerControl>().lapcompleted);
		Assert.True(Get<WheelSkidmarks>("frontWheel").enabled);
		string screen = Shown();
		Assert.Contains("texture lapclearDialog", screen);
		Assert.Contains("label \"1/6\"", screen);
		Do("click nextStyle");
		Assert.Equal("sceneNewEnv", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.False(Engine.objects.FindAll(o => o.name == "opponent")[4].activeSelf);
	}

	[Fact]
	public void TheLastLevelAddsAThousandAndKeepsTheHighScore()
	{
		Race(5);
		bike.transform.position = new Vector3(2.5f, 0, 3200);
		Do("wait 2.5");
		Assert.Contains("texture levelclearDialog", Shown());
		Assert.Equal(1000, PlayerControl.score);
		PlayerPrefs.Reload();
		Assert.Equal(1000, PlayerPrefs.GetInt("high"));
	}
}

static class Pool
{
	// The pool's own call: setPosition of the vehicle's script.
	public static void SendMessageTo(this GameObject car, CarDirection direction, CarPosition lane)
	{
		Car1AIScript car1 = car.GetComponent<Car1AIScript>();
		if (car1 != null) car1.setPosition(direction, lane);
		else car.GetComponent<Car2AIScript>().setPosition(direction, lane);
	}
}
