/*
 * A rival of the knockout races. Once the race has started it rides forward at its own speed,
 * spins its wheels and plays its race clip. When its side rays find the player beside it, it kicks
 * or punches for the clip's length with isAttacking set. While crashed (attackedScript and
 * attacked set and clear it) it stands still.
 */
using UnityEngine;

public class opponentControls : MonoBehaviour {
	
	
	private bool start;
	public Transform wheelFL;
	public Transform wheelRL;
	public float speed = 38.0f;
	public Transform player;
	public Transform opponent;
	public bool crashed;
	public AnimationClip punch;
	public AnimationClip attack;
	public AnimationClip race;
	private bool attackOnce;
	private bool punchOnce;
	public bool isAttacking;
	private bool playerCrashed;
	
	void  Start (){
	crashed = false;
	isAttacking = false;
	attackOnce = true;
	punchOnce = true;
	opponent.animation[punch.name].layer = 1;
	opponent.animation[attack.name].layer = 2;
	opponent.animation[race.name].layer = 4;
	opponent.animation[punch.name].speed = 1.5f;
	opponent.animation[attack.name].speed = 1.5f;
	
	opponent.animation.Play(race.name, PlayMode.StopAll);
	}
	
	void  FixedUpdate (){
	
		if (Application.loadedLevelName.Equals ("sceneNewEnv")) {
				start = PlayerControl.startGame;
				playerCrashed = player.GetComponent<PlayerControl> ().crash;
		}
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
				start = tallguyControls.startGame;
				playerCrashed = player.GetComponent<tallguyControls> ().crash;
		}
	
		if (!crashed && start) {
				transform.rigidbody.velocity = new Vector3 (0, 0, speed);
				wheelFL.Rotate (0, 0, 1000.0f * Time.deltaTime);
				wheelRL.Rotate (0, 0, 1000.0f * Time.deltaTime);
		}
		if (!crashed && !isAttacking) {
				opponent.animation.Play (race.name, PlayMode.StopAll);
		}
		if (crashed) {
				transform.rigidbody.velocity = Vector3.zero;
 				transform.rigidbody.angularVelocity = Vector3.zero;
		}
	}

	void Update (){
	if (!playerCrashed && !crashed) {
	RaycastHit hit = new RaycastHit ();
	
	if (Physics.Raycast (opponent.position + new Vector3 (0.4f, 0.5f, 0), Vector3.right, out hit ,1.5f)) {
		if (hit.collider.tag.Contains ("Player")) {
			strike (true);
		}
	}
	
	if (Physics.Raycast (opponent.position + new Vector3 (-0.4f, 0.5f, 0), Vector3.left, out hit ,1.5f)) {
		if (hit.collider.tag.Contains ("Player")) {
			strike (false);
		}
	}
	}
	}

	// A kick or a punch at random; the bike is mirrored to face the side it strikes.
	void strike (bool right){
		int blow = Random.Range (0, 2);
		isAttacking = true;
		if (blow == 0 && attackOnce) {
			attackOnce = false;
			if (right ? transform.localScale.x <= -1.5f : transform.localScale.x >= 1.5f) {
				Vector3 v = transform.localScale;
				v.x *= -1;
				transform.localScale = v;
			}
			Invoke ("attackOn", attack.length);
			opponent.animation.Play (attack.name, PlayMode.StopAll);
		}
		if (blow == 1 && punchOnce) {
			punchOnce = false;
			if (right ? transform.localScale.x >= 1.5f : transform.localScale.x <= -1.5f) {
				Vector3 v = transform.localScale;
				v.x *= -1;
				transform.localScale = v;
			}
			opponent.animation.Play (punch.name, PlayMode.StopAll);
			Invoke ("punchOn", punch.length);
		}
	}
	void  attackOn (){
	attackOnce = true;
	isAttacking = false;
	}
	void  punchOn (){
	punchOnce = true;
	isAttacking = false;
	}
}
