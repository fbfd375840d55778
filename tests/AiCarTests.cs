// The AI car on the host setup "aiCar", and the triangle grid meshes.
using UnityEngine;
using Xunit;

public class AiCarTests : Play
{
	[Fact]
	public void OnceItsSensorSeesTheBoxTheCarSteersTowardTheNextWaypointWithTorqueAndEnginePitch()
	{
		Do("load aiCar", "wait 1");
		AICarScript car = Get<AICarScript>("aiCar");
		AudioSource engine = car.GetComponent<AudioSource>();
		Assert.Equal(30, car.wheelRL.motorTorque);
		Assert.Equal(0, car.wheelRL.brakeTorque);
		// The pitch climbs through the first gear band and drops back as the speed passes 30.
		float top = 0;
		while (car.currentSpeed < 30)
		{
			top = engine.pitch;
			Do("wait 0.05");
		}
		Assert.InRange(top, 1.8f, 2);
		Assert.InRange(engine.pitch, 1, 1.2f);
		WaitUntil(() => car.currentPathobj == 1, 3);
		Do("wait 1.5");
		Assert.True(car.wheelFL.steerAngle > 0);
		Assert.True(car.transform.position.x > 1);
		Transform model = Get("wheelFL").transform;
		Assert.Equal(car.wheelFL.transform.position.z, model.position.z, 3);
		Assert.Equal(0.5f, model.position.y, 3);
	}

	// The body's drag levels off the speed that the torque adds, so the car keeps to its route.
	[Fact]
	public void TheCarGoesRoundItsRouteAgainAndAgain()
	{
		Do("load aiCar");
		AICarScript car = Get<AICarScript>("aiCar");
		int reached = 0, heading = 0;
		float top = 0;
		for (int i = 0; i < 1500; i++)
		{
			Do("wait 0.1");
			if (car.currentPathobj != heading) reached++;
			heading = car.currentPathobj;
			top = System.Math.Max(top, car.currentSpeed);
		}
		Assert.True(reached >= 8, reached + " waypoints");
		Assert.InRange(car.currentSpeed, 30, 60);
		// Above its top speed of 40 the car brakes.
		Assert.InRange(top, 40, 41);
	}

	[Fact]
	public void WithoutTheBoxTheCarNeverSteers()
	{
		Engine.Load("aiCar");
		Get("box").SetActive(false);
		Do("wait 4");
		Assert.Equal(0, Get<AICarScript>("aiCar").wheelFL.steerAngle);
		Assert.Equal(0, Get("aiCar").transform.position.x, 3);
	}

	[Fact]
	public void TriangleMeshesAreSplitByTheCapCachedAndCleanedUp()
	{
		Mesh[] meshes = Triangles.GetMeshes(100, 500);
		Assert.Equal(new[] { 21666 * 3, 21666 * 3, 6668 * 3 }, System.Array.ConvertAll(meshes, m => m.vertices.Length));
		Assert.True(Triangles.HasMeshes());
		Assert.Same(meshes, Triangles.GetMeshes(100, 500));
		Object.DestroyImmediate(meshes[1]);
		Assert.False(Triangles.HasMeshes());
		Assert.NotSame(meshes, Triangles.GetMeshes(100, 500));
		Triangles.Cleanup();
		Assert.False(Triangles.HasMeshes());
		Assert.Null(Triangles.meshes);
	}
}
