/*
 * Builds a fixed-length knockout course once at start. The saved "KnockOutLevel" picks 6, 9, 12,
 * 15 or 18 pieces for levels 1 to 5, and it moves the final-lap, lap-complete and snow-entrance
 * markers to set z positions. Each piece is a random copy of slot 0, 1 or 2, spaced 638.875 apart
 * after z 543.4663.
 */
using UnityEngine;

public class trackInstantiation : MonoBehaviour {
	public static AudioSource audioSource;
	private Vector3 position = new Vector3(16.58725f, 0f, 0f);
	public float distance;
	private float endPoint = 543.4663f;
	private float other = 638.875f;
	// Use this for initialization
	private GameObject FirstTrack;
	private GameObject SecondTrack;
	public GameObject[] Track = new GameObject[4];

	public Transform finalLap;
	public Transform lapComplete;
	public Transform snowEnterance;

	private int level;
	private int tracks;
	void Start () {
		distance = 105.705f;
		level = PlayerPrefs.GetInt ("KnockOutLevel");
		// Any other level leaves tracks at 0, so no pieces are placed and the markers stay where
		// they are.
		if (level == 1) {
			tracks = 6;
			finalLap.position = new Vector3(position.x, 0.07096714f, 5015f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 4452.92f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 4875.171f);
		} else if (level == 2) {
			tracks = 9;
			finalLap.position = new Vector3(position.x, 0.07096714f, 6932.5f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 6385.473f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 6807.724f);
		} else if (level == 3) {
			tracks = 12;
			finalLap.position = new Vector3(position.x, 0.07096714f, 8848.5f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 8318.026f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 8740.724f);
		} else if (level == 4) {
			tracks = 15;
			finalLap.position = new Vector3(position.x, 0.07096714f, 10764f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 10250.579f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 10672f);
		} else if (level == 5) {
			tracks = 18;
			finalLap.position = new Vector3(position.x, 0.07096714f, 12682f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 12183.132f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 12605f);
		}

		for(int i=0;i<tracks;i++){
			int index = Random.Range (0,3);
			endPoint += other;
			Instantiate ((GameObject)Track.GetValue(index),new Vector3(position.x,position.y,endPoint),Quaternion.identity);
		}
		// Example for level 1: the six pieces end at z 4376.7163, endPoint then becomes 5015.5913,
		// and distance becomes 105.705 + 5015.5913 - 127 = 4994.2963.
		endPoint += other;
		distance += endPoint - 127f;
		endPoint += other;
	}
}
