/*
 * Builds the knockout course once at start. "KnockOutLevel" 1 to 5 sets the piece count and moves
 * the final-lap, lap-complete and snow-entrance markers. Pieces are then instantiated 1060.797
 * apart along z, starting at 1096.05212.
 */
using UnityEngine;

public class tracks : MonoBehaviour {
	public static AudioSource audioSource;
	private Vector3 position = new Vector3(2.46643f, 0f, 0f);
	private float endPoint = 35.25512f;
	private float other = 1060.797f;
	// Use this for initialization
	private GameObject FirstTrack;
	private GameObject SecondTrack;
	public GameObject[] Track = new GameObject[5];

	public Transform finalLap;
	public Transform lapComplete;
	public Transform snowEnterance;

	public GameObject trackName;

	private int level;
	private int totaltracks;
	void Start () {
		level = PlayerPrefs.GetInt ("KnockOutLevel");
		// Any other level leaves totaltracks at 0, so one piece is still placed and the markers
		// are not moved.
		if (level == 1) {
			totaltracks = 1;
			finalLap.position = new Vector3(position.x, 0f, 3219.242f);
			lapComplete.position = new Vector3(2.458419f, -0.8151281f, 3241.802f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 3594.27f);
		} else if (level == 2) {
			totaltracks = 2;
			finalLap.position = new Vector3(position.x, 0f, 4287.972f);
			lapComplete.position = new Vector3(2.458419f, -0.8151281f, 4310.532f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 4663f);
		} else if (level == 3) {
			totaltracks = 3;
			finalLap.position = new Vector3(position.x, 0f, 5340.620f);
			lapComplete.position = new Vector3(2.458419f, -0.8151281f, 5310.540f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 5697.947f);
		} else if (level == 4) {
			totaltracks = 4;
			finalLap.position = new Vector3(position.x, 0f, 6411.313f);
			lapComplete.position = new Vector3(2.458419f, -0.8151281f, 6382.227f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 6702.437f);
		} else if (level == 5) {
			totaltracks = 5;
			finalLap.position = new Vector3(position.x, 0f, 7462.017f);
			lapComplete.position = new Vector3(2.458419f, -0.8151281f, 7441.958f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 7820.888f);
		}
		// The loop is inclusive, so it places totaltracks + 1 pieces; level 2 gives z 1096.05212,
		// 2156.84912 and 3217.64612.
		for(int i=0;i<=totaltracks;i++){
			int index = Random.Range (0,3);
			// Odd positions get slot 0, and the rest get slot 1, 2 or 3, because the upper bound
			// of Random.Range for ints is excluded. The first random pick is always overwritten.
			if(i == 1 || i == 3|| i == 5 || i == 7){
				index = 0;
			}else{
				index = Random.Range (1,4);
			}
			endPoint += other;
			// trackName ends up holding only the last piece placed.
			trackName = (GameObject)Instantiate ((GameObject)Track.GetValue (index), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
		}
	}
}
