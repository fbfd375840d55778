/*
 * Runs the player's bike while PlayerControl reports the race started and the rider not crashed,
 * dead or done with the lap: it reads steering from the Horizontal axis in the editor or device
 * tilt otherwise, applies brake torque, and matches engine pitch and wheel spin to speed. A
 * Traffic-tagged collision sets crashedBike; later fixed steps mark the player dead, and the death
 * clip and sound play once before rigidbodyOff switches styleGui to GameOver.
 */
using UnityEngine;

public class controlsofPlayer : MonoBehaviour {
	
	
	float steer_max = 20.0f;
	float motor_max = 10.0f;
	float brake_max = 100.0f;
	public AudioClip deathSound;
	public WheelCollider rearWheel1;
	
	public WheelCollider frontWheel1;
	
	
	public AnimationClip death;
	public AnimationClip race;
	public bool groundHit;
	public Transform wheelFL;
	public Transform wheelRL;
	
	public bool crashedBike;
	private float steer;
	private float forward;
	private float back;
	private float motor;
	private float brake;
	
	private bool reverse;
	public float speed;
	public GameObject raceobj;
	

	private WheelSkidmarks skidmarks;
	
	private bool playedOnce;
	
	void  Start (){
	transform.animation[death.name].layer = 1;
	transform.animation[race.name].layer = 2;
	playedOnce = true;
	}
	
	void  FixedUpdate (){
	
 
	if (!transform.GetComponent<PlayerControl>().crash && PlayerControl.startGame && !PlayerControl.isdead && !transform.GetComponent<PlayerControl>().lapCompletebool) {
			if (Application.isEditor) {
					steer = Input.GetAxis ("Horizontal");
			} else {
					steer = Input.acceleration.x;
			}
				

		
		rearWheel1.brakeTorque = brake_max * brake;
		
	if (PlayerControl.audioSource) {
		// Three speed bands: under 60 uses pitch 1.0 and 1000 degrees per second of wheel spin, 60
		// to 120 uses 1.25 and 1500, 120 and up 1.5 and 2000; at 90 the middle band applies.
		// Volume rises 0.02 per step, so 0 reaches 1 in 50 steps.
		if (transform.rigidbody.velocity.magnitude < 60.0f) {
			//motor loud part
			
					
				
			raceobj.audio.pitch = 1.0f;
				
				raceobj.audio.volume = Mathf.MoveTowards (raceobj.audio.volume, 1.0f, 0.02f);
			
			
			wheelFL.Rotate (0.0f, 0.0f, 1000.0f * Time.deltaTime);
			wheelRL.Rotate (0.0f, 0.0f, 1000.0f * Time.deltaTime);
		} 

		if (transform.rigidbody.velocity.magnitude >= 60.0f) {
			
			if (transform.rigidbody.velocity.magnitude < 120.0f) {
		//motor loud part
		
				raceobj.audio.pitch = 1.25f;
			
			raceobj.audio.volume = Mathf.MoveTowards (raceobj.audio.volume, 1.0f, 0.02f);
			
			
			wheelFL.Rotate (0.0f, 0.0f, 1500.0f * Time.deltaTime);
			wheelRL.Rotate (0.0f, 0.0f, 1500.0f * Time.deltaTime);
		}
		} 


		if (transform.rigidbody.velocity.magnitude >= 120.0f) {
			//motor max part
			
			raceobj.audio.pitch = 1.5f;
			raceobj.audio.volume = Mathf.MoveTowards (raceobj.audio.volume, 1.0f, 0.02f);
			wheelFL.Rotate (0.0f, 0.0f, 2000.0f * Time.deltaTime);
			wheelRL.Rotate (0.0f, 0.0f, 2000.0f * Time.deltaTime);
		}
	}
	
	}
	
	if (crashedBike) {
		
		PlayerControl.isdead = true;
		transform.GetComponent<PlayerControl>().shiftParticle.SetActive(false); 
		transform.GetComponent<PlayerControl>().shiftParticle2.SetActive(false);
		
		// crashedBike stays set, so this block runs every step after a crash; playedOnce limits
		// the animation, sound and GameOver Invoke to the first pass.
		if (playedOnce) {
			transform.animation.Play (death.name, PlayMode.StopAll);
		transform.GetComponent<PlayerControl>().raceSound.SetActive(false);
		audio.PlayOneShot(deathSound);
		
		Invoke ("rigidbodyOff", death.length);
		playedOnce = false;
	}
	}
	
	if (transform.GetComponent<PlayerControl>().lapCompletebool) {
		skidmarks = frontWheel1.GetComponent<WheelSkidmarks>();
		skidmarks.enabled = true;
	}
	
	}
	void  rigidbodyOff (){
			styleGui.gameMode = "GameOver";
	}
	
	void  OnCollisionEnter ( Collision col  ){
		if (col.transform.tag == "Traffic") {
				crashedBike = true;
		}
	}

}
