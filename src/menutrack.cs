/*
 * Lays endless track ahead of the rider: pieces are placed 520.797 units apart along z, each with
 * a finish-line trigger 100 units beyond it, and leaving a trigger spawns the next piece while two
 * alternating slots keep only the two newest pieces.
 */
using UnityEngine;

public class menutrack : MonoBehaviour {
	
	private GameObject FirstTrack;
	private GameObject SecondTrack;
	private Vector3 position = new Vector3(1748.389f,-290.0085f,0);
	public GameObject TimeFinishLine;
	public GameObject[] Track = new GameObject[4];
	 public static AudioSource audioSource;
	public float distance;
	private int level;
	private int tracks;
	private bool instantiate;
	private bool trackBool = true;
	private float endPoint = 35.25512f;
	private float other = 520.797f;
	
	
	// Use this for initialization
	void Start () {
		tracks = 1;
		instantiate = true;
		// The first piece sits at z 556.05212; each later one adds 520.797, so the second lands at
		// 1076.84912.
		endPoint += other;
		SecondTrack = (GameObject)Instantiate((GameObject)Track.GetValue(0), new Vector3(position.x,position.y,endPoint), Quaternion.identity);
		trackBool = !trackBool;
		Instantiate(TimeFinishLine, new Vector3(position.x,position.y,endPoint+100f), Quaternion.identity);
		
	}
	

	void OnTriggerExit(Collider col){
		if(col.name.Contains("TimeFinish")){
			print ("here");
			if(instantiate){
				// Random.Range with ints excludes the maximum, so only the first three entries of
				// Track are ever chosen.
				int k = Random.Range(0,3);
				endPoint += other;
				if(trackBool){
					Destroy(SecondTrack);
					SecondTrack =  (GameObject)Instantiate((GameObject)Track.GetValue(k), new Vector3(position.x,position.y,endPoint), Quaternion.identity);
				}else{
					Destroy(FirstTrack);
					FirstTrack = (GameObject)Instantiate((GameObject)Track.GetValue(k), new Vector3(position.x,position.y,endPoint), Quaternion.identity);
				}
				trackBool = !trackBool;
				Instantiate(TimeFinishLine, new Vector3(position.x,position.y,endPoint+100f), Quaternion.identity);
				instantiate = false;
				Invoke("setting",5);
			}
		}
	}
	
	private void setting(){
		instantiate = true;
		
	}
}
