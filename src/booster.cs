using UnityEngine;

/**************************************************************************
 * This class is used to spawn a booster at random lane and time interval
 * Boosters are collected by player to built more boost which is used later
 ************************************************************************************/
//assigned to game obj_booster which has following heirarchy
/*
 graphics
 boosterscene
 boostersparkle
 */
public class booster : MonoBehaviour
{

	float LevelStartTime;
	public static bool gameStatus;
	//camera far plane is used to place boosters ahead of the player
	public Camera mainCamera;
	public Transform Player;
	//x axix lane (equivalent to in game lanes)
	public float[] xAxisLanes;
	//timer variable to time the next spawn
	float LastNotedTime;
	//assigned because there are more than one gameObject spawned
	public GameObject[] boosterPrefab;
	public float range; // used to check when to instantiate next booster
	public float yAxis = 1.2f; // offset in Yaxis for the booster
	// Use this for initialization
	void Start () 
	{
		LevelStartTime = 0;
		LastNotedTime = 0;
		range = 0;
		gameStatus = true;
	}
	
	// Update determines the frequency at which the boosters are spawned
	void Update () {
		if (gameStatus) {
			LevelStartTime = Time.timeSinceLevelLoad; // the time in scene for cross check
			range = 15.0f; // range time
			if (LevelStartTime - LastNotedTime >= range) {
				//random x axis value is determined
				Vector3 pos = new Vector3 (xAxisLanes [Random.Range (0, xAxisLanes.Length)], yAxis,
				                           Player.position.z + mainCamera.farClipPlane / 2); 
				int index = Random.Range (0, boosterPrefab.Length);//index of prefab arrau in scene
				//Instantiate boosterPrefab randomly
				Instantiate (boosterPrefab [index], pos, Quaternion.identity);
				LastNotedTime = Time.timeSinceLevelLoad; // alter current note time
			}
		}
	}
}
