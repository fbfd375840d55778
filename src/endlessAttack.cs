/*
 * Counts player hits on an opponent and knocks it down after three. Each collision reads
 * isAttacking from the player's control script for the current level; a PlayerAttack-tagged hit
 * during an attack on a standing opponent plays the unstable clip and sets
 * Opponentendless.unstability until unstableBike clears it. The third hit crashes the opponent
 * until attackedOn, Invoked two seconds after the survive clip, restores it and blinks it with
 * flash.
 */
using UnityEngine;
using System.Collections;

public class endlessAttack : MonoBehaviour {
	
	public AnimationClip survive;
	public int count;
	public Transform leftTarget;
	public Transform rightTarget;
	public AnimationClip race;
	
	public AnimationClip unstable;
	private bool playOnce;
	public AudioClip crashSound;
	
	public Transform itself;
	
	public Transform Player;
	
	bool attacking;
	

	
	void  Start (){
		count = 0;
		playOnce = true;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	void  Update (){
	}
	
	
	void  OnCollisionEnter (Collision col  ){
		Opponentendless opponent = transform.GetComponent<Opponentendless> ();
	if (Application.loadedLevelName.Equals ("endlessMode")) {
			attacking = Player.GetComponent<endlessmodeControl> ().isAttacking;
			
	}
		if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				attacking = Player.GetComponent<endlessTallguyControl> ().isAttacking;
		}
		
	// In other levels attacking keeps its last value, false if never set.
	if (col.gameObject.tag.Equals ("PlayerAttack") && attacking ) {
		
		if (!opponent.crashed) {
			count += 1;
			transform.GetComponent<Opponentendless>().unstability =true;
			itself.animation.Play(unstable.name, PlayMode.StopAll);
			Invoke("unstableBike", unstable.length);
		}
		
		// playOnce blocks a repeat crash while down; count is zeroed here and again in attackedOn.
		// PlayerPrefs.GetInt returns 0 for a missing key, so sound plays unless SoundOff is set
		// nonzero.
		if (count >= 3 && playOnce) {
			if (PlayerPrefs.GetInt("SoundOff") == 0) {
				audio.PlayOneShot (crashSound);
			}
			
			opponent.crashed = true;
			// Both targets keep their x and y and take the player's z.
			leftTarget.position = new Vector3(leftTarget.position.x, leftTarget.position.y, Player.position.z);
			rightTarget.position = new Vector3 (rightTarget.position.x, rightTarget.position.y, Player.position.z);
			print ("crashed: " + opponent.crashed );
			itself.animation.Play(survive.name, PlayMode.StopAll);
			Invoke ("attackedOn", survive.length + 2.0f);
			
			playOnce = false;
			count = 0;
		} 
	}
	}
	
	void unstableBike () {
	transform.GetComponent<Opponentendless>().unstability =false;
	}
	
	void  attackedOn (){
		count = 0;
		transform.GetComponent<Opponentendless>().crashed  = false;
		playOnce = true;
		itself.animation.Play(race.name, PlayMode.StopAll);
		
		StartCoroutine ("flash");
		
	}
	
	
	
	/// <summary>
	/// Hides both child renderers three times with 0.05 s gaps, about 0.25 s in all, and always
	/// ends visible.
	/// </summary>
	IEnumerator flash (){
	
	 transform.FindChild("biker-v3").renderer.enabled = false;
			transform.FindChild("bike_crb").renderer.enabled = false;
	
         yield return new WaitForSeconds (0.05f);
	 
	         transform.FindChild("biker-v3").renderer.enabled = true;
			transform.FindChild("bike_crb").renderer.enabled = true;
	
		yield return new WaitForSeconds (0.05f);
			
	         transform.FindChild("biker-v3").renderer.enabled = false;
			transform.FindChild("bike_crb").renderer.enabled = false;
	
         yield return new WaitForSeconds (0.05f);

	         transform.FindChild("biker-v3").renderer.enabled = true;
			transform.FindChild("bike_crb").renderer.enabled = true;
	
         yield return new WaitForSeconds (0.05f);
	         transform.FindChild("biker-v3").renderer.enabled = false;
			transform.FindChild("bike_crb").renderer.enabled = false;
	
         yield return new WaitForSeconds (0.05f);

	         transform.FindChild("biker-v3").renderer.enabled = true;
			transform.FindChild("bike_crb").renderer.enabled = true;

}
}
