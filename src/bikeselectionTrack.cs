using UnityEngine;

/*******************************************
 * This class is for the idle bikes which are on track with the player
 * It is responsible for spawning multiple tracks to cover the distance
 * Track is spawned when last track is traversed
 * Track is specified by an object collider at the end of the track
 * A new track can only be spawned again after a delay
 * *****************************************/
//assigned to Track prefab which has following heirarchy
/*Track
 *    road
 *      data
 *    crash
 *    crash
 */
public class bikeselectionTrack : MonoBehaviour
{
	public static AudioSource audioSource;
	public GameObject TimeFinishLine;//particle when player reaches
	private GameObject FirstTrack;
	private GameObject SecondTrack;
	public float distance;
	private int level;
	private int tracks;
	private bool instantiate;
	private Vector3 position = new Vector3(-114.3209f,0,0);
	private bool trackBool = true; // used to determine new track gameObject
	private float endPoint =35.25512f ;
	private float other = 620.797f;
	public GameObject[] Track = new GameObject[4]; //assigned through the prefab in scene
	void Start () 
	{
		tracks = 1; //track number
		instantiate = true;
		endPoint += other;

		SecondTrack = Instantiate (Track [0], new Vector3 (position.x, position.y, endPoint), Quaternion.identity) as GameObject; // instantiate the first track

		trackBool = !trackBool;
		Instantiate(TimeFinishLine,new Vector3(position.x,0.05f,endPoint + 500f),Quaternion.identity);// Instantiate the goal particle
	}

	void OnTriggerExit (Collider col)
	{
		if (col.name.Contains ("TimeFinish")) 
		{
			print ("here");
			if (instantiate) {
				int track = Random.Range(0,3); // random track is spawned

				endPoint = col.gameObject.transform.position.z + 500f;// next track starts 500 units past the passed goal
				if (trackBool) {
					SecondTrack = Instantiate (Track [track], new Vector3 (position.x, position.y, endPoint), Quaternion.identity) as GameObject;
				} else {
					FirstTrack = Instantiate (Track [track], new Vector3 (position.x, position.y, endPoint), Quaternion.identity) as GameObject;
				} trackBool = !trackBool; //make sure gameObjects are created alternatively
				Instantiate(TimeFinishLine,new Vector3(position.x,0.05f,endPoint + 500f),Quaternion.identity);// Instantiate the goal particle
				instantiate = false;
				Invoke ("setting", 5);
			}
		}

	}
	void setting()
	{instantiate = true;}
}
