/*
 * Awards hit and knockdown points when the player collides with an opponent during an attack in
 * the heavy bike levels. OnCollisionEnter adds 100 points while the control class's
 * playAnimationOnce flag is set and plays the kick or punch sound. It then schedules crashed or
 * crashed1 to read the opponent's crashed flag 0.75 seconds later. Update turns a true read into a
 * 200-point bonus. The loaded level's name decides which static score and which opponent component
 * are used.
 */
using UnityEngine;

public class score : MonoBehaviour {

	public Transform player;
	public AnimationClip kick;
	public AnimationClip punch;
	public AudioClip kicksound;
	public AudioClip punchsound;
	/// <summary>
	/// Set by the delayed crashed or crashed1 read, then consumed and cleared by the next Update.
	/// </summary>
	private bool oppoCrashed;
	
	private GameObject oppo;
	/// <summary>
	/// Static, so every score instance shares it. Start resets it to true and the first bonus
	/// clears it, so the 200 bonus is paid at most once until Start runs again.
	/// </summary>
	public static bool opponentCrashedonce;
	
	
	
	string scoring;
	// Use this for initialization
	void Start () {
		opponentCrashedonce = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (oppoCrashed) {
			if (opponentCrashedonce) {
				// Exact, case-sensitive names pick which control's static score gets the bonus. A
				// name matching neither leaves the scores unchanged but still clears
				// opponentCrashedonce.
				if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
					if (tallguyControls.scoreOnce) {
						tallguyControls.score += 200;
						tallguyControls.scoreOnce = false;
					}
				}
				if (Application.loadedLevelName.Equals ("heavybikeGame")) {
					if (endlessTallguyControl.scoreOnce) {
						endlessTallguyControl.score += 200;
						endlessTallguyControl.scoreOnce = false;
					}
				}
				
				
				opponentCrashedonce = false;
			}
			// Cleared even when the bonus was already spent, so only a fresh true read passes the
			// check again.
			oppoCrashed = false;
		}
		
		
	}
	
	void crashed () {
		oppoCrashed = oppo.GetComponent<opponentControl> ().crashed;
		print ("oppocrashed: " + oppoCrashed);
	}
	/// <summary>
	/// Picks the opponent component by object name. Any other name leaves oppoCrashed at its
	/// previous value.
	/// </summary>
	void crashed1 () {
		
		if (oppo.name.Equals ("opponent")) {
			oppoCrashed = oppo.GetComponent<controls> ().crashed;
		}
		else if (oppo.name.Equals("opponentTallguys")) {
			oppoCrashed = oppo.GetComponent<Opponentendless> ().crashed;
		}

		print ("oppocrashed: " + oppoCrashed);
	}
	
	void OnCollisionEnter(Collision col) {
		// Contains is case-sensitive, so "heavybikeGame" does not match here and is handled only
		// by the block below.
		if (Application.loadedLevelName.Contains("heavyBike")){
			if (col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent") || col.gameObject.name.Contains("opponent")) {
				if (!col.collider.name.Equals ("eventPoint")) {
					 if (player.GetComponent<tallguyControls>().isAttacking){
						if(tallguyControls.playAnimationOnce) {
							if (player.animation.IsPlaying(kick.name)) {
								player.audio.PlayOneShot(kicksound);
							}
							else if (player.animation.IsPlaying(punch.name)) {
								player.audio.PlayOneShot(punchsound);
							}

							tallguyControls.score += 100;
							tallguyControls.playAnimationOnce = false;
						}
						// oppo is read when the invoke fires, so a second hit within 0.75 seconds
						// makes the pending check use the newer object.
						oppo = col.gameObject;
						Invoke ("crashed", 0.75f);
					}
				}
			}
		}
		
		if (Application.loadedLevelName.Equals("heavybikeGame")){
			if (col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent") || col.gameObject.name.Contains("opponent")) {
				if (!col.collider.name.Equals ("eventPoint")) {
					 if (player.GetComponent<endlessTallguyControl>().isAttacking){
						if(endlessTallguyControl.playAnimationOnce) {
							if (player.animation.IsPlaying(kick.name)) {
								player.audio.PlayOneShot(kicksound);
							}
							else if (player.animation.IsPlaying(punch.name)) {
								player.audio.PlayOneShot(punchsound);
							}

							endlessTallguyControl.score += 100;
							endlessTallguyControl.playAnimationOnce = false;
						}
						oppo = col.gameObject;
						Invoke ("crashed1", 0.75f);
					}
				}
			}
		}
	}
}
