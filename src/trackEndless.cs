/*
 * Extends an endless track ahead of the rider, and when the saved "levels" value is 1 it also runs
 * a checkpoint countdown. A checkpoint fires either when the control script's distance drops to
 * -1.5 or below, or when the rider leaves a collider whose name contains "TimeFinish". A firing
 * can push endPoint 1060.797 further along z, place the next piece there and replace the
 * TimeFinishLine marker ahead. The triggered and instantiate flags block later firings until
 * setting runs five seconds after.
 */
using UnityEngine;

public class trackEndless : MonoBehaviour {
	public static AudioSource audioSource;
	public GameObject TimeFinishLine;
	private Vector3 position = new Vector3(2.46643f, 0f, 0f);
	private bool trackBool = true;
	private float endPoint = 35.25512f;
	private float other = 1060.797f;
	private bool tunnel;
	public float timer;
	public AudioClip lapclear;
	// Use this for initialization
	private GameObject FirstTrack;
	private GameObject SecondTrack;
	/// <summary>
	/// Slots 0 to 2 are moved into place as they are, not copied, while slot 4 is instantiated.
	/// </summary>
	public GameObject[] Track = new GameObject[5];
	private GameObject previousTime;
	private float distance;
	private int level;
	void Start () {
		triggered = false;
		checkPoints = 0;
		instantiate = true;
		level = PlayerPrefs.GetInt ("levels");
		timer = 0;
		timerValue = 50;
		// endPoint becomes 1096.05212, the z of the first piece, which is placed from slot 0.
		endPoint += other;
		int index = 0;
		firstTrigger = true;
		// Level 1 puts a visible marker at z 96.05212, so the first checkpoint comes early; other
		// levels hide the marker at z 1191.05212.
		if (level == 1) {
			previousTime = (GameObject)Instantiate(TimeFinishLine,new Vector3(2.46643f,-0.5104012f,endPoint-1000),Quaternion.identity);
			previousTime.transform.Rotate(0f,90f,0f);
			previousTime.renderer.enabled = true;
		} else {
			previousTime = (GameObject)Instantiate(TimeFinishLine,new Vector3(2.46643f,-0.5104012f,endPoint+95f),Quaternion.identity);
			previousTime.transform.Rotate(0f,90f,0f);
			previousTime.renderer.enabled = false;
		}
		SecondTrack = (GameObject)Instantiate((GameObject)Track.GetValue(index),new Vector3(position.x,position.y,endPoint),Quaternion.identity);
		trackBool = !trackBool;
		// tunnel starts true, so the first extension instantiates slot 4 and later extensions
		// alternate with a moved random piece.
		tunnel = true;
		startTimer = false;
		// The countdown starts at 50 seconds; the earlier zero is overwritten.
		timer = timerValue;
	}

	private bool firstTrigger;
	private bool triggered;
	public static int checkPoints;
	// Update is called once per frame
	void Update () {
		if (level == 1) {
			if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				startTimer = endlessTallguyControl.startGame;
				distance = endlessTallguyControl.distance;
			}
			if (Application.loadedLevelName.Equals ("endlessMode")) {
				startTimer = endlessmodeControl.startGame;
				distance = endlessmodeControl.distance;
			}
			// The countdown runs only once the game has started, and reaching zero sets
			// "GameOver".
			if (startTimer) {
				timer -= Time.deltaTime;
			}
			if(timer <= 0){
				endlessmodeGraphics.gameMode = "GameOver";
			}
		}
		if (timer > 0) {
			// Distance path; triggered stays true until setting re-arms it.
			if (distance <= -1.5f && !triggered) {
				triggered = true;
				if (level == 1) {
					checkPoints++;
					// timerValue drops by 8 while it is at least 10, and otherwise resets to 20.
					// Starting from 35, the bonuses are 27, 19, 11, 3, 20 and 12. Only this branch
					// extends the track, placing the marker 150 past the new piece, and it sets
					// firstTrigger back so the two branches alternate.
					if (!firstTrigger) {
						firstTrigger = true;
						if (timer > 0) {
							if (timerValue >= 10) {
								timerValue -= 8f;
							} else {
								timerValue = 20f;
							}
							timer += timerValue;
							endPoint += other;
							int index;
							if (!tunnel) {
								index = Random.Range (0, 3);
								GameObject newSpawn = (GameObject)Track.GetValue (index);
								newSpawn.transform.position = new Vector3 (position.x, position.y, endPoint);
								tunnel = !tunnel;
							} else if (tunnel) {
								Destroy (FirstTrack);
								index = 4;
								FirstTrack = (GameObject)Instantiate ((GameObject)Track.GetValue (index), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
							
								tunnel = !tunnel;
							}
							Destroy (previousTime);
							previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 150f), Quaternion.identity);
							previousTime.transform.Rotate (0f, 90f, 0f);
							previousTime.renderer.enabled = true;
							Invoke ("setting", 5f);
						}
					} else if (firstTrigger) {
						if (timer > 0) {
							if(timerValue >= 10){
								timerValue -= 15;
							}
							timer += timerValue;
						}
						Destroy (previousTime);
						previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 95f), Quaternion.identity);
						previousTime.transform.Rotate (0f, 90f, 0f);
						previousTime.renderer.enabled = true;
						firstTrigger = false;
						Invoke ("setting", 5f);
					}
				}
			}
		}
		// Untimed level: the same extension using triggerDistance, with the marker hidden 100 past
		// the new piece.
		if (level == 0) {
			if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				distance = endlessTallguyControl.triggerDistance;
			}
			if (Application.loadedLevelName.Equals ("endlessMode")) {
				distance = endlessmodeControl.triggerDistance;
			}
			if (distance <= -1.5f && !triggered) {
				triggered = true;
				if (level == 0) {
					endPoint += other;
					int index;
					if (!tunnel) {
						index = Random.Range (0, 3);
						GameObject newSpawn = (GameObject)Track.GetValue (index);
						newSpawn.transform.position = new Vector3 (position.x, position.y, endPoint);
						tunnel = !tunnel;
					} else if (tunnel) {
						Destroy (FirstTrack);
						index = 4;
						FirstTrack = (GameObject)Instantiate ((GameObject)Track.GetValue (index), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
					
						tunnel = !tunnel;
					}
					Destroy (previousTime);
					previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 100f), Quaternion.identity);
					previousTime.transform.Rotate (0f, 90f, 0f);
					previousTime.renderer.enabled = false;
					Invoke ("setting", 5f);
				}
			}
		}
	}
	/// <summary>
	/// Collider path, guarded by instantiate rather than triggered; setting triggered here also
	/// holds off the distance path in Update until setting runs.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(col.name.Contains("TimeFinish")){
			triggered = true;
			if (level == 0) {
				if (instantiate) {
					endPoint += other;
					int index;
					if (!tunnel) {
						index = Random.Range (0, 3);
						GameObject newSpawn = (GameObject)Track.GetValue (index);
						newSpawn.transform.position = new Vector3 (position.x, position.y, endPoint);
						tunnel = !tunnel;
					} else if (tunnel) {
						Destroy (FirstTrack);
						index = 4;
						FirstTrack = (GameObject)Instantiate ((GameObject)Track.GetValue (index), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
						tunnel = !tunnel;
					}
					Destroy (previousTime);
					previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 100f), Quaternion.identity);
					previousTime.transform.Rotate (0f, 90f, 0f);
					previousTime.renderer.enabled = false;
					instantiate = false;
					Invoke ("setting", 5f);
				}
			}else if(level == 1){
				if (instantiate) {
					checkPoints++;
					// In level 1, each checkpoint plays lapclear on this object's AudioSource.
					audio.clip = lapclear;
					audio.PlayOneShot (lapclear);
					audio.loop = false;
					// Unlike Update, this branch leaves firstTrigger false, so later exits keep
					// taking it.
					if (!firstTrigger) {
						if (timer > 0) {
							if (timerValue >= 10) {
								timerValue -= 8f;
							} else {
								timerValue = 20f;
							}
							timer += timerValue;
							endPoint += other;
							int index;
							if (!tunnel) {
								index = Random.Range (0, 3);
								GameObject newSpawn = (GameObject)Track.GetValue (index);
								newSpawn.transform.position = new Vector3 (position.x, position.y, endPoint);
								tunnel = !tunnel;
							} else if (tunnel) {
								Destroy (FirstTrack);
								index = 4;
								FirstTrack = (GameObject)Instantiate ((GameObject)Track.GetValue (index), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
								
								tunnel = !tunnel;
							}
							Destroy (previousTime);
							previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 150f), Quaternion.identity);
							previousTime.transform.Rotate (0f, 90f, 0f);
							previousTime.renderer.enabled = true;
							instantiate = false;
							Invoke ("setting", 5f);
						} else if (timer <= 0) {
							endlessmodeGraphics.gameMode = "GameOver";
						}
					} else if (firstTrigger) {
						if (timer > 0) {
							if(timerValue >= 10){
								timerValue -= 15;
							}
							timer += timerValue;
						}else if (timer <= 0) {
							endlessmodeGraphics.gameMode = "GameOver";
						}
						Destroy (previousTime);
						previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5104012f, endPoint + 95f), Quaternion.identity);
						previousTime.transform.Rotate (0f, 90f, 0f);
						previousTime.renderer.enabled = true;
						firstTrigger = false;
						instantiate = false;
						Invoke ("setting", 5f);
					}
					
				}
			}
			
		}
	}
	private bool startTimer;
	private bool instantiate;
	private float timerValue;
	/// <summary>
	/// Invoked five seconds after each firing to re-arm both paths.
	/// </summary>
	void setting(){
		instantiate = true;
		triggered = false;
	}
}
