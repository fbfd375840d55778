/*
 * Spawns a random obstacle prefab in a random lane ahead of the player whenever the time since the
 * last spawn reaches an interval. That interval shrinks as level time grows. Spawning only happens
 * while the shared static gameStatus flag is true.
 */
using UnityEngine;

public class TrafficManager : MonoBehaviour
{
	public static bool gameStatus;

	private float LevelStartTime;

	public Camera mainCamera;
	public Transform Player;

	//X axis lanes
	public float[] xAxisLanes;

	private float LastNotedTime;
	public GameObject[] bike;
	public float range;

	public float yAxis = 1.2f;


	void Start()
	{
		LevelStartTime = 0;
		LastNotedTime = 0;
		range = 0;
	   
		gameStatus = true;
	}

	void Update()
	{
		if (gameStatus)
		{
			LevelStartTime = Time.timeSinceLevelLoad; 
			//Optional... for debugging
			print(LevelStartTime - LastNotedTime);

			// The interval steps down with level time: at 70 s range is 3.0, so a spawn comes 3 s
			// after the previous one; after 130 s it is 2 s.
			if (LevelStartTime < 24)
			{
				range = 4.0f;
			}
			if (LevelStartTime >= 24 && LevelStartTime < 60)
			{
				range = 3.5f;
			}
			if (LevelStartTime >= 60 && LevelStartTime <= 100)
			{
				range = 3.0f;
			}
			if (LevelStartTime > 100 && LevelStartTime <= 130)
			{
				range = 2.5f;
			}
			if (LevelStartTime > 130)
			{
				range = 2f;
			}
			if (LevelStartTime - LastNotedTime >= range)
			{
				// Spawn z is the player's z plus the camera far clip distance divided by 2.3, so
				// it always stays the same distance ahead of the player.
				Vector3 position = new Vector3(xAxisLanes[Random.Range(0,xAxisLanes.Length)], yAxis, Player.position.z + (mainCamera.farClipPlane / 2.3f));
				int no = Random.Range(0, bike.Length);
				GameObject obs = (GameObject)Instantiate(bike[no], position, Quaternion.identity);
				// Every prefab except a barrel clone is turned 270 degrees about x.
				if (!obs.name.Equals("barrel(Clone)"))
				{	
					obs.transform.Rotate(270f, 0, 0);
				}
				// The gap for the next spawn is measured from this spawn.
				LastNotedTime = Time.timeSinceLevelLoad;
			}
		}
	}
}
