/*
 * Scores the player's attacks on opponents in levels whose names contain "scene" or "endlessMode",
 * and briefly pins a non-attacking player vertically on contact in endless mode. A qualifying hit
 * adds 100 points while the control class's soundOnce flag is set and plays the kick or punch
 * sound. It then schedules crashed or crashed1 to read the opponent's crashed flag after 0.75
 * seconds, and Update turns a true read into a one-time 200 bonus. In endless mode, contact
 * without an attack freezes the rigidbody's Y position, and settingConstraints lifts that freeze
 * one second later.
 */
using UnityEngine;

public class scoreOnAttack : MonoBehaviour {
	
	public Transform player;
	public AnimationClip kick;
	public AnimationClip punch;
	public AudioClip kicksound;
	public AudioClip punchsound;
	
	private bool oppoCrashed;
	
	private GameObject oppo;
	private int cash;
	/// <summary>
	/// Static and reset in Start. Once the 200 bonus is paid it stays false, blocking further
	/// bonuses until Start runs again.
	/// </summary>
	public static bool opponentCrashedonce;
	// Use this for initialization
	void Start () {
		opponentCrashedonce = true;
		cash = PlayerPrefs.GetInt ("cash");
	}
	
	//  Update is called once per frame
	void Update () {
		
		if (oppoCrashed) {
			if (opponentCrashedonce) {
				// Case-sensitive Contains is used, so a level name holding both "scene" and
				// "endlessMode" would take both branches.
				if (Application.loadedLevelName.Contains ("scene")) {
					if (PlayerControl.scoreOnce) {
						PlayerControl.score += 200;
						PlayerControl.scoreOnce = false;
					}
				}
				if (Application.loadedLevelName.Contains ("endlessMode")) {
					if (endlessmodeControl.scoreOnce) {
						endlessmodeControl.score += 200;
						endlessmodeControl.scoreOnce = false;
					}
				}
				
				
				opponentCrashedonce = false;
			}
			oppoCrashed = false;
		}
		
		
	}
	
	void crashed () {
		oppoCrashed = oppo.GetComponent<opponentControls> ().crashed;
		print ("oppocrashed: " + oppoCrashed);
	}
	/// <summary>
	/// Unmatched object names keep the previous oppoCrashed value.
	/// </summary>
	void crashed1 () {
		
		if (oppo.name.Equals ("opponent"))
		{
			oppoCrashed = oppo.GetComponent<controls> ().crashed;
		}
		else if (oppo.name.Equals("opponentTallguys")){
			oppoCrashed = oppo.GetComponent<Opponentendless> ().crashed;
		}
	}
	
	/// <summary>
	/// Assigns the whole mask, so it drops the FreezePositionY set on non-attacking contact while
	/// keeping the three rotation freezes. Any other constraints are removed as well.
	/// </summary>
	void settingConstraints() {
		player.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY 
			| RigidbodyConstraints.FreezeRotationZ;
	}
	void OnCollisionEnter(Collision col) {
		if (Application.loadedLevelName.Contains("scene")){
			if (col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent") || col.gameObject.name.Contains("opponent")) {
				if (!col.collider.name.Equals ("eventPoint")) {
				
					if (player.GetComponent<PlayerControl>().isAttacking){
						if(PlayerControl.soundOnce) {
							if (player.animation.IsPlaying(kick.name)) {
								player.audio.PlayOneShot(kicksound);
							}
							else if (player.animation.IsPlaying(punch.name)) {
								player.audio.PlayOneShot(punchsound);
							}
							print ("hooray");					
							
							PlayerControl.score += 100;
							PlayerControl.soundOnce = false;
						}
						oppo = col.gameObject;
						Invoke ("crashed", 0.75f);
					}
					
				}
			}
		}
		
		if (Application.loadedLevelName.Contains("endlessMode")){
			if (col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent") || col.gameObject.name.Contains("opponent")) {
				if (!col.collider.name.Equals ("eventPoint")) {
					if (player.GetComponent<endlessmodeControl>().isAttacking){
						if(endlessmodeControl.soundOnce) {
							if (player.animation.IsPlaying(kick.name)) {
								player.audio.PlayOneShot(kicksound);
							}
							else if (player.animation.IsPlaying(punch.name)) {
								player.audio.PlayOneShot(punchsound);
							}
											
							endlessmodeControl.score += 100;
							endlessmodeControl.soundOnce = false;
							// Unlike the scene branch, the opponent is recorded and checked only
							// while soundOnce is still set, so later hits in the same attack
							// schedule no crash read.
							oppo = col.gameObject;
							Invoke ("crashed1", 0.75f);
						}
					}
				}
			}
			
			// Runs for every opponent contact in endless mode, independent of the scoring check
			// above, and acts only when the player is not attacking.
			if (col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent") || col.gameObject.name.Contains("opponent")) {
				if (!player.GetComponent<endlessmodeControl>().isAttacking)
				{					
					player.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY 
					| RigidbodyConstraints.FreezeRotationZ;
					// Each contact schedules its own reset. The earliest pending one lifts the
					// freeze even if a later contact re-applied it.
					Invoke ("settingConstraints", 1f);
				}
			}
		}
				
	}
}
