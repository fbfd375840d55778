/*
 * Steers an opponent rider in a race. Start gives the opponent's clips their own layers, finds the
 * Player-tagged object in the two named levels and marks a side from the spawn x. Each FixedUpdate
 * copies start and crash state from that level's player control script, keeps the rider inside a
 * side bound, pulls it back when far ahead, drives it forward and restores the race clip when
 * idle. Update raycasts sideways and, on touching the player, plays a random attack or punch;
 * attackOn and punchOn, Invoked after the clip's length, re-arm those moves.
 */
using UnityEngine;

public class controls : MonoBehaviour {
	
	
	private bool start;
	public Transform wheelFL;
	public Transform wheelRL;
	public static Vector3 dir;
	public float speed;
	public Transform player;
	public Transform opponent;
	public bool crashed;
	public bool unstability;
	public AnimationClip punch;
	public AnimationClip idle;
	public AnimationClip attack;
	public AnimationClip stunt;
	public AnimationClip race;
	private Vector3 localRotation;
	private bool attackOnce;
	private bool punchOnce;
	private bool skip;
	public bool isAttacking;
	public int count;
	private float xposition;
	public GameObject[] crashedbike = new GameObject[2];
	private bool playerCrashed;
	private bool left;
	private bool right;
	
	void  Start (){
	left = right = false;
	count = 0;
	crashed = false;
	unstability = false;
	isAttacking = false;
	dir = Vector3.forward;
	speed = 5.0f;
	skip = false;
	attackOnce = true;
	punchOnce = true;
	opponent.animation[punch.name].layer = 1;
	opponent.animation[attack.name].layer = 2;
	opponent.animation[stunt.name].layer = 3;
	opponent.animation[race.name].layer = 4;
	localRotation = transform.localEulerAngles;
	// AnimationClip.length is the clip's duration at normal speed, so at 1.5 the clip ends before
	// the Invoked reset fires and isAttacking stays true for the rest of that time.
	opponent.animation[punch.name].speed = 1.5f;
	opponent.animation[attack.name].speed = 1.5f;
	
	opponent.animation.Play(race.name, PlayMode.StopAll);
	
		if (Application.loadedLevelName.Equals ("endlessMode")) {
				player = GameObject.FindGameObjectWithTag ("Player").transform;
				
		} else if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				player = GameObject.FindGameObjectWithTag ("Player").transform;
				
		}
	xposition = transform.position.x;
	// Exact float equality: only a spawn at precisely one of these x values sets a side; any other
	// start leaves both false and the sideways bounds below never act.
	if (xposition == 7.462253f) {
			right = true;
	} else if (xposition == -1.648953f) {
			left = true;
	}
	
	}
	
	void  FixedUpdate (){
	
	
	
 		if (Application.loadedLevelName.Equals ("endlessMode")) {
				start = endlessmodeControl.startGame;
				playerCrashed = player.GetComponent<endlessmodeControl> ().crash;
				skip = player.GetComponent<endlessmodeControl> ().skipClicked;
		}
		if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				start = endlessTallguyControl.startGame;
				playerCrashed = player.GetComponent<endlessTallguyControl> ().crash;
				skip = player.GetComponent<endlessTallguyControl> ().skipClicked;
		}
	
				
	// Pushes 0.1 right per fixed step whenever x is at or left of -1.8, so a left-side rider
	// cannot stay beyond that bound; the right side mirrors this at 7.6.
	if (start && left) {
			if (transform.position.x <= -1.8f) {
				transform.position += new Vector3 (0.1f, 0, 0);
			}
	}
	if (start && right) {
			if (transform.position.x >= 7.6f) {
				transform.position -= new Vector3 (0.1f, 0, 0);
			}
	}
	
	
	// When 2 to 5 units ahead of the player, steps back 1 unit per fixed step: 4 ahead becomes 3,
	// then 2, then 1, where the check stops.
	if (transform.position.z - player.position.z >= 2.0f) {
			if (transform.position.z - player.position.z <= 5.0f && !playerCrashed) {
				transform.position -= new Vector3 (0, 0, 1);
			}
	}
				
			if (!crashed && start && !playerCrashed) {
				transform.gameObject.SetActive (true);
				transform.rigidbody.velocity = new Vector3 (0, 0, 40.0f);
			}
 
 
		// StopAll would cancel any other clip, so the race clip is only restored when no attack,
		// punch or unstable state is running.
		if (!crashed && !isAttacking && !unstability) {
				opponent.animation.Play (race.name, PlayMode.StopAll);
		}
		if (crashed) {
				transform.rigidbody.velocity = Vector3.zero;
 				transform.rigidbody.angularVelocity = Vector3.zero;
 				
		}
 
	}

	void Update (){
	if (!playerCrashed) {
	RaycastHit hit = new RaycastHit ();
	Debug.DrawRay (transform.position + new Vector3 (0.6f, 1, 0), Vector3.right * .15f, Color.cyan);
	Debug.DrawRay (opponent.position + new Vector3 (0.4f, 0.5f, 0), Vector3.right, Color.red);
	
	
	// Ray starts 0.4 right and 0.5 up of the opponent and reaches 1.5 units; the left-side check
	// below mirrors it with reversed facing rules.
	if (Physics.Raycast (opponent.transform.position + new Vector3 (0.4f, 0.5f, 0), Vector3.right, out hit ,1.5f)) {
		Debug.DrawRay (opponent.position, Vector3.right, Color.red);
		if (hit .collider.tag.Contains ("Player")) {
		// Integer Random.Range excludes the max, so blow is 0 (attack) or 1 (punch) with equal
		// odds.
		int blow = Random.Range (0, 2);
		
		
		
		if (blow == 0) {
				isAttacking = true;
				if (attackOnce) {
					attackOnce = false;
					// Attack toward the right needs a positive x scale and punch a negative one;
					// the flip only fires when the magnitude is at least 1.5.
					if (transform.localScale.x <= -1.5f) {
						Vector3 v = transform.localScale;
						v.x *= -1;
						transform.localScale = v;
					}
					Invoke ("attackOn", attack.length);
					opponent.animation.Play (attack.name, PlayMode.StopAll);
			}
		}
		   
		if (blow == 1) {
				isAttacking = true;
			if (punchOnce) {
				punchOnce = false;
				if (transform.localScale.x >= 1.5f) {
					Vector3 v = transform.localScale;
					v.x *= -1;
					transform.localScale = v;
				}
				opponent.animation.Play (punch.name, PlayMode.StopAll);
				Invoke ("punchOn", punch.length);
			}
		}
				
		}
	}
	
	
	
	if (Physics.Raycast (opponent.transform.position + new Vector3 (-0.4f, 0.5f, 0), Vector3.left, out hit ,1.5f)) {
		Debug.DrawRay (opponent.position + new Vector3 (-0.4f, 0.5f, 0), Vector3.left, Color.red);
		if (hit .collider.tag.Contains ("Player")) {
		int blow = Random.Range (0, 2);
		
		if (blow == 0) {
				isAttacking = true;
				if (attackOnce) {
					attackOnce = false;
					if (transform.localScale.x >= 1.5f) {
						Vector3 v = transform.localScale;
						v.x *= -1;
						transform.localScale = v;
					}
					Invoke ("attackOn", attack.length);
					opponent.animation.Play (attack.name, PlayMode.StopAll);
				}
		}
				if (blow == 1) {
				isAttacking = true;
				if (punchOnce) {
					punchOnce = false;
					if (transform.localScale.x <= -1.5f) {
						Vector3 v = transform.localScale;
						v.x *= -1;
						transform.localScale = v;
					}
					opponent.animation.Play (punch.name, PlayMode.StopAll);
					Invoke ("punchOn", punch.length);
				}
		}

		}
	}
	
	
	}
	}
	/// <summary>
	/// Both callbacks clear the shared isAttacking, so whichever fires first ends the attacking
	/// state even while the other move's delay is still pending.
	/// </summary>
	void  attackOn (){
	attackOnce = true;
	isAttacking = false;
	}
	void  punchOn (){
	punchOnce = true;
	isAttacking = false;
	}
	
	
}
