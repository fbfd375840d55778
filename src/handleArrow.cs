/*
 * Runs the start-light countdown: Start sets a deadline four seconds ahead with red lit, Update
 * steps the lights through yellow and green, and starting sets start and releases the scene's race
 * and camera flags.
 */
using UnityEngine;

public class handleArrow : MonoBehaviour {
	public static float localTime;
	public Transform arrow;
	public static bool start = false;
	
	public Transform redlight;
	public Transform yellowlight;
	public Transform greenlight;
	// Use this for initialization
    public static float time = 0;
    private int levelk;
	void Start () {
		start = false;
		// Deadline for the green light; time and start are static, so they are reset here for each
		// scene.
		time = Time.time + 4;
		foreach(Transform thesetrans in redlight){
			thesetrans.gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(start){
			localTime = time - Time.time;
		if(Time.time - time >= -29){
			if(Application.loadedLevelName.Contains("scene") || Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
				arrow.active = false;
			}
		}
		}else{
			StartGame();
		}
	}
	
	private void StartGame(){
		if(time - Time.time >= 1){
			// Yellow shows only while 1 to 2 seconds remain: with 1.4 left the cast gives 1, but
			// with 2.7 it gives 2 and red stays lit.
			if((int)(time - Time.time) == 1){
				foreach(Transform thesetrans in redlight){
					thesetrans.gameObject.SetActive(false);
				}
				foreach(Transform thesetrans in yellowlight){
					thesetrans.gameObject.SetActive(true);
				}
			}
		}else if((Time.time - time) <= 0){
			foreach(Transform thesetrans in yellowlight){
				thesetrans.gameObject.SetActive(false);
			}
			foreach(Transform thesetrans in greenlight){
				thesetrans.gameObject.SetActive(true);
			}
			Invoke("starting",0.5f);
			
		}
	}
	
	private void starting(){
		foreach(Transform thesetrans in greenlight){
			thesetrans.gameObject.SetActive(false);
		}
		start = true;
		if(Application.loadedLevelName.Equals("scene") || Application.loadedLevelName.Equals("sceneNewEnv")){
			PlayerControl.startGame = true;
			MotorCamera.followPlayer = true;
		}
		if(Application.loadedLevelName.Equals("endlessMode")){
			endlessmodeControl.startGame = true;
			MotorCamera.followPlayer = true;
		}else if(Application.loadedLevelName.Equals("heavyBike") || Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
			tallguyControls.startGame = true;
			camFollow.follow = true;
		}else if(Application.loadedLevelName.Equals("heavybikeGame")){
			endlessTallguyControl.startGame = true;
			camFollow.follow = true;
		}
		SmoothLookAt.show = false;
	}
}
