// Job 13: the AI car on the host setup "aiCar", and job 14: the triangle grid meshes.
using UnityEngine;
using Xunit;

public class AiCarTests : Play
{
	[Fact]
	public void OnceItsSensorSeesTheBoxTheCarSteersAlongTheRouteWithTorqueAndEnginePitch()
	{
		Do("load aiCar", "wait 1");
		AICarScript car = Get<AICarScript>("aiCar");
		Assert.Equal(30, car.wheelRL.motorTorque);
		Assert.Equal(0, car.wheelRL.brakeTorque);
		Assert.True(car.currentSpeed > 0);
		float expected = car.currentSpeed / 30 + 1;
		Assert.Equal(expected, car.GetComponent<AudioSource>().pitch, 3);
		Do("wait 2.5");
		Assert.Equal(1, car.currentPathobj);
		Assert.True(car.wheelFL.steerAngle > 0);
		Assert.True(car.transform.position.x > 1);
		Transform model = Get("wheelFL").transform;
		Assert.Equal(car.wheelFL.transform.position.z, model.position.z, 3);
		Assert.Equal(0.5f, model.position.y, 3);
		car.inSector = true;
		Do("wait 0.1");
		Assert.Equal(0, car.wheelRL.motorTorque);
		Assert.Equal(car.decellerationSpeed, car.wheelRL.brakeTorque);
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
		Assert.Same(meshes, Triangles.GetMeshes(500, 100));
		Object.DestroyImmediate(meshes[1]);
		Assert.False(Triangles.HasMeshes());
		Assert.NotSame(meshes, Triangles.GetMeshes(500, 100));
		Triangles.Cleanup();
		Assert.False(Triangles.HasMeshes());
		Assert.Null(Triangles.meshes);
	}

	[Fact]
	public void EachTriangleSitsOnItsGridCell()
	{
		Mesh mesh = Triangles.GetMesh(8, 0, 4, 2);
		Assert.Equal(new Vector3(0, 0, 1), mesh.vertices[6 * 3]);
		Assert.Equal(new Vector2(0.5f, 0.5f), mesh.uv2[6 * 3]);
		Assert.Equal(new Vector2(1, 0), mesh.uv[6 * 3 + 1]);
		Assert.Equal(6 * 3 + 2, mesh.triangles[6 * 3 + 2]);
	}
}
