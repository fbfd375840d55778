/*
 * The heavy bike's rider in the knockout race (heavyBikeEnvoirment). translate drives and steers
 * the bike with speed; this class brakes and sets isReversing while the brake is held and shows the boost
 * fire and the one-wheel ride while tallguyboost sets boostbool. Kick, punch and stunts work as in
 * endlessTallguyControl, and blows of attacking rivals are counted as there. graphicsStyle shows
 * the game over once isdead is set, and the level-complete screen at the lap-complete marker.
 */
using UnityEngine;
using System.Collections;

public class tallguyControls : MonoBehaviour {

	/// <summary>
	/// Static so that translate, tallguyboost, opponentControls and others can read or set them
	/// without a reference; Start resets them, because statics outlive a scene reload.
	/// </summary>
	public static bool startGame;
	public static bool isdead;
	public static bool lapCompletebool;
	public static bool isReversing;
	public static bool boostbool;
	public static float speed;
	public static int score;
	public static int cash;
	public static int high;
	public static float distance;
	public static bool scoreOnce;
	public static bool hitOnce;
	public static bool playAnimationOnce;
	public static bool rivalOnLeft;
	public static bool rivalOnRight;
	public static AudioSource audioSource;

	public bool crash;
	public bool isAttacking;
	public bool oneWheel;
	public GameObject shiftParticle;
	public GameObject shiftParticle2;
	public GameObject raceSound;

	public Transform player;
	public Transform raycastpunch;
	public Transform raycastkick;
	public WheelCollider rearWheel1;
	public AnimationClip race;
	public AnimationClip idle;
	public AnimationClip kick;
	public AnimationClip punch;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip oneWheeling;
	public AnimationClip unstable;
	public AnimationClip stunt1;
	public AnimationClip stunt2;
	public AnimationClip stunt3;
	public AudioClip surviveSound;

	public GUIStyle stuntstyle;
	public GUIStyle punchstyle;
	public GUIStyle kickstyle;

	private Rect rightKickRect;
	private Rect rightPunchRect;
	private Rect stuntRect;
	private Rect BrakeRect;
	private bool attackOnce;
	private bool punchOnce;
	private bool stuntOnce;
	private bool leftPunchbool;
	private bool leftAttackbool;
	private bool stuntbool;
	private bool isStunting;
	private bool unstability;
	private bool oppoattack;
	private bool audioplayOnce;
	/// <summary>
	/// Picks the stunt clip; Update keeps it in the range 1 to 4.
	/// </summary>
	private int stuntCount;
	private int attackCount;
	private float startPosition;
	private float brake_max = 100.0f;

	void soundOn(){
		if(PlayerPrefs.GetInt("SoundOff") ==0){
			audioSource = (AudioSource)GetComponent(typeof(AudioSource));
			audio.Play();
		}else{
			audio.Pause();
		}
	}

	/// <summary>
	/// Like PlayerControl, keeps the screen awake, resets the race state and loads the saved values
	/// before the race.
	/// </summary>
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		startGame = false;
		isdead = false;
		lapCompletebool = false;
		isReversing = false;
		boostbool = false;
		crash = false;
		isAttacking = false;
		oneWheel = false;
		attackOnce = true;
		punchOnce = true;
		stuntOnce = true;
		scoreOnce = true;
		hitOnce = true;
		playAnimationOnce = true;
		rivalOnLeft = false;
		rivalOnRight = false;
		audioplayOnce = true;
		stuntCount = 0;
		attackCount = 0;
		distance = 0;
		startPosition = transform.position.z;

		high = PlayerPrefs.GetInt("high");
		cash = PlayerPrefs.GetInt("cash");
		score = PlayerPrefs.GetInt("cash");

		// The static speed is set here each time the scene starts, for translate to read.
		speed = 1000f;

		// The brake area is the middle strip, the full height from y 10. At 1280 wide it covers x
		// 435.2 to 883.2, clear of the button rects.
		BrakeRect = new Rect(Screen.width*0.34f,10,Screen.width*0.35f,Screen.height);
		stuntRect = new Rect(Screen.width*0.12f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
		rightKickRect = new Rect(Screen.width*0.87f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
		rightPunchRect = new Rect(Screen.width*0.78f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);

		// Only these six clips get a layer set here; oneWheeling, unstable and the stunt clips
		// keep their default layer.
		player.animation[idle.name].layer =0;
		player.animation[race.name].layer = 1;
		player.animation[kick.name].layer = 3;
		player.animation[punch.name].layer = 3;
		player.animation[death.name].layer = 3;
		player.animation[survive.name].layer = 3;
		player.animation.Play(idle.name,PlayMode.StopAll);

		Invoke("soundOn",1.5f);
	}

	void FixedUpdate(){
		if(startGame && !crash && !isdead && !lapCompletebool){
			distance = transform.position.z - startPosition;
		}
		// The brake stops the bike, then translate backs it up slowly while the camera looks from
		// the front.
		if(isReversing){
			rearWheel1.brakeTorque = brake_max;
		}else{
			rearWheel1.brakeTorque = 0;
		}
		// camFollow.reverse follows isReversing on every physics step.
		camFollow.reverse = isReversing;
		// Outside the race check, so a crashed, dead or finished bike is pinned each step.
		if(crash || lapCompletebool){
			player.rigidbody.velocity = Vector3.zero;
			player.rigidbody.angularVelocity = Vector3.zero;
		}
	}

	// Update is called once per frame
	void Update () {
		// isReversing is worked out again each frame. On a device it is cleared here and set again
		// only by a touch in BrakeRect while racing, so the brake lasts only while the finger
		// stays.
		if(Application.isEditor){
			isReversing = Input.GetAxis("Vertical") < 0;
		}else{
			isReversing = false;
		}

		if(startGame && !isdead && !crash && !lapCompletebool){
			// oneWheel and the boost fire are not turned off in this class once boost has been on.
			if(boostbool){
				oneWheel = true;
				shiftParticle.SetActive(true);
				shiftParticle2.SetActive(true);
			}
			if(!isAttacking && !unstability && !isStunting){
				if(oneWheel){
					player.animation.Play(oneWheeling.name,PlayMode.StopAll);
				}else{
					player.animation.Play(race.name,PlayMode.StopAll);
				}
				raceSound.SetActive(true);
			}

			if(!Application.isEditor){
				for(int i=0;i<Input.touchCount;i++){
					Touch t = Input.GetTouch(i);
					// The tests form an else-if chain, so one touch takes one action. At 1280 by
					// 720, a touch at x 1120, y 550 lies in both the punch and the kick rect and
					// only punches.
					if((t.phase != TouchPhase.Ended) && (t.phase != TouchPhase.Canceled)){
						Vector2 touchPos = new Vector2(t.position.x,Screen.height - t.position.y);
						if(rightPunchRect.Contains(touchPos) && punchOnce){
							leftPunchbool = true;
							punchOnce = false;
						}else if(stuntRect.Contains(touchPos) && stuntOnce){
							stuntbool = true;
							stuntOnce = false;
						}else if(rightKickRect.Contains(touchPos) && attackOnce){
							leftAttackbool = true;
							attackOnce = false;
						}else if(BrakeRect.Contains(touchPos)){
							isReversing = true;
						}
					}
				}
			}

			// Editor and touch requests both start their moves here. The punch collider gets a
			// Rigidbody and is enabled until punchOn undoes both.
			if(leftPunchbool){
				leftPunchbool = false;
				isAttacking = true;
				raycastpunch.gameObject.AddComponent<Rigidbody>();
				raycastpunch.collider.enabled = true;
				player.animation.Play(punch.name,PlayMode.StopAll);
				Invoke("punchOn",punch.length);
			}

			if(leftAttackbool){
				leftAttackbool = false;
				isAttacking = true;
				raycastkick.gameObject.AddComponent<Rigidbody>();
				raycastkick.collider.enabled = true;
				player.animation.Play(kick.name,PlayMode.StopAll);
				// The kick strikes the bike's right side; with a rival on the left (attackingRival)
				// the bike is mirrored to strike that side until attackOn1 mirrors it back.
				if(rivalOnLeft){
					Vector3 scale = transform.localScale;
					scale.x *= -1f;
					transform.localScale = scale;
					Invoke("attackOn1",kick.length);
				}else{
					Invoke("attackOn",kick.length);
				}
			}

			// stuntCount runs 1, 2, 3, 4, and the fifth stunt sets it back to 1, so the clips go
			// oneWheeling, stunt1, stunt2, stunt3, oneWheeling and on.
			if(stuntbool){
				stuntbool = false;
				isStunting = true;
				stuntCount++;
				if(scoreOnce){
					score += 50;
					scoreOnce = false;
				}
				if(stuntCount >= 5){
					stuntCount = 1;
				}
				AnimationClip stunt = stunt3;
				if(stuntCount == 1){
					stunt = oneWheeling;
				}else if(stuntCount == 2){
					stunt = stunt1;
				}else if(stuntCount == 3){
					stunt = stunt2;
				}
				player.animation.Play(stunt.name,PlayMode.StopAll);
				Invoke("stuntOn",stunt.length);
			}
		}
	}

	void OnGUI(){
		if(startGame && !crash && !isdead && !lapCompletebool && graphicsStyle.gameMode == "Idle"){
			// Buttons here only raise the request flags, and only in the editor; Update then acts
			// on them.
			GUI.depth = 1;
			if(GUI.Button(rightKickRect,"",kickstyle) || Input.GetKeyDown(KeyCode.X)){
				if(Application.isEditor && attackOnce){
					attackOnce = false;
					leftAttackbool = true;
				}
			}
			if(GUI.Button(rightPunchRect,"",punchstyle)){
				if(Application.isEditor && punchOnce){
					punchOnce = false;
					leftPunchbool = true;
				}
			}
			if(GUI.Button(stuntRect,"",stuntstyle)){
				if(Application.isEditor && stuntOnce){
					stuntOnce = false;
					stuntbool = true;
				}
			}
		}
	}

	void stuntOn(){
		isStunting = false;
		stuntOnce = true;
		scoreOnce = true;
	}

	/// <summary>
	/// global:: is needed because the static int field score would otherwise hide the score class.
	/// </summary>
	void punchOn(){
		scoreOnce = true;
		raycastpunch.collider.enabled = false;
		Destroy(raycastpunch.rigidbody);
		hitOnce = true;
		isAttacking = false;
		punchOnce = true;
		global::score.opponentCrashedonce = true;
		playAnimationOnce = true;
	}

	void attackOn(){
		scoreOnce = true;
		hitOnce = true;
		raycastkick.collider.enabled = false;
		Destroy(raycastkick.rigidbody);
		isAttacking = false;
		attackOnce = true;
		global::score.opponentCrashedonce = true;
		playAnimationOnce = true;
	}

	/// <summary>
	/// Runs only after the kick mirrored the bike toward a rival on the left; it flips the bike
	/// back, then does the shared clean-up.
	/// </summary>
	void attackOn1(){
		Vector3 scale = transform.localScale;
		scale.x *= -1f;
		transform.localScale = scale;
		attackOn();
	}

	void unstablebike(){
		unstability = false;
	}

	void OnTriggerEnter(Collider col){
		if(col.name.Contains("lapComplete") && !lapCompletebool && !isdead){
			lapCompletebool = true;
			player.rigidbody.velocity = Vector3.zero;
			raceSound.SetActive(false);
			player.animation.Play(idle.name,PlayMode.StopAll);
			Invoke("levelComplete",1f);
		}
	}

	void levelComplete(){
		graphicsStyle.gameMode = "LevelComplete";
	}

	/// <summary>
	/// GetComponent&lt;opponentControl&gt; finds only that subclass, so a rival with a plain
	/// opponentControls gives null and counts as not attacking.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if(col.gameObject.name.Contains("opponent")){
			opponentControl rival = col.transform.GetComponent<opponentControl>();
			oppoattack = rival != null && rival.isAttacking;
		}

		if((col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent") && !isAttacking && oppoattack && !crash && !isdead){
			// The count traces as follows: 1 and 2 wobble, 3 crashes, 4 and 5 wobble, 6 crashes, 7
			// and 8 wobble, and 9 calls dead, after which isdead blocks further blows.
			attackCount++;

			// dead runs before the crash-or-wobble choice, and it sets crash, so at the ninth blow
			// only the death clip plays.
			if(attackCount>=9){
				dead();
			}

			if(attackCount == 3 || attackCount == 6 || attackCount == 12){
				crash = true;
				player.rigidbody.velocity = Vector3.zero;
				player.rigidbody.angularVelocity = Vector3.zero;
				player.animation.Play(survive.name,PlayMode.StopAll);
				raceSound.SetActive(false);
				if(audioplayOnce){
					audio.PlayOneShot(surviveSound);
					audioplayOnce = false;
				}
				Invoke("crashOn",survive.length);
			}else if(attackCount != 9 && attackCount != 10 && !crash){
				unstability = true;
				player.animation.Play(unstable.name,PlayMode.StopAll);
				Invoke("unstablebike",unstable.length);
			}
		}

		// A hurdle kills whatever the blow count is, even during the rider's own attack.
		if(col.gameObject.tag.Equals("hurdle") && !isdead){
			dead();
		}
	}

	/// <summary>
	/// Unlike the light bike, the boost fire is not turned off here.
	/// </summary>
	void dead(){
		player.animation.Play(death.name,PlayMode.StopAll);
		isdead = true;
		crash = true;
		raceSound.SetActive(false);
	}

	/// <summary>
	/// No constraints were changed at the blow, so this only clears crash and resumes the ride clip
	/// and sound.
	/// </summary>
	void crashOn(){
		audioplayOnce = true;
		crash = false;
		player.animation.Play(race.name,PlayMode.StopAll);
		raceSound.SetActive(true);
	}
}
