/*
 * The light bike's rider in the knockout race (sceneNewEnv). Once handleArrow starts the race it
 * rides forward, faster and on one wheel with the boost fire while boostControl sets boostbool;
 * turn steers it. Punch and kick work as in endlessmodeControl. Blows of attacking rivals wobble
 * the bike, crash it at the third and sixth and kill the rider at the ninth; styleGui shows the
 * game over once isdead is set. The lap-complete marker ends the race with styleGui's
 * level-complete screen.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can read them without a reference; Start resets each one, because
	/// static values outlive a reload of the scene.
	/// </summary>
	public static bool startGame;
	public static bool isdead;
	public static int score = 0;
	public static int cash = 0;
	public static int high = 0;
	public static float distance = 0;
	public static bool scoreOnce = true;
	public static bool soundOnce = true;
	public static bool rivalOnLeft = false;
	public static bool rivalOnRight = false;
	public static AudioSource audioSource;

	/// <summary>
	/// Set while the rider is down after the third or sixth blow, and also set by dead. While it is
	/// set, FixedUpdate holds the body still, input is ignored, and opponentControls stops
	/// striking.
	/// </summary>
	public bool crash = false;
	public bool isAttacking;
	public bool lapCompletebool;
	public bool lapcompleted;
	public bool boostbool;
	public bool oneWheel;
	public GameObject shiftParticle;
	public GameObject shiftParticle2;
	public GameObject raceSound;

	public float speed = 40f;
	public float boostSpeed = 70f;
	public Transform player;
	public Transform raycastpunch;
	public Transform raycastkick;
	public AudioClip surviveSound;
	public AudioClip punchSound;
	public AudioClip kickSound;

	public AnimationClip idle;
	public AnimationClip race;
	public AnimationClip oneWheeling;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip punch;
	public AnimationClip attack;
	public AnimationClip unstable;

	public GUIStyle punchstyle;
	public GUIStyle kickstyle;
	public GUIStyle stuntstyle;

	/// <summary>
	/// Blows taken from attacking rivals in this race. Only Start sets it back to 0, so it only
	/// climbs, and OnCollisionEnter picks a wobble, a crash or death from its value.
	/// </summary>
	int attackCount = 0;
	float startPosition;
	bool leftAttackbool = false;
	/// <summary>
	/// Each Once flag drops when its move starts and is raised again by the Invoke that ends the
	/// move, so a held touch or repeated press starts the move only once.
	/// </summary>
	bool leftAttackOnce = true;
	bool leftPunchOnce = true;
	bool leftPunchbool = false;
	bool stuntbool = false;
	bool leftstuntOnce = true;
	bool isStunting;
	bool unstability = false;
	bool oppoattack = false;
	bool audioplayOnce = true;
	/// <summary>
	/// GUI rects measure y down from the top, and their sides come from the screen width so the
	/// buttons stay square.
	/// </summary>
	Rect leftPunchRect;
	Rect leftAttackRect;
	Rect stuntRect;
	Rect stuntBtnRect;

	// Use this for initialization
	void Start ()
	{
		startGame = false;
		isdead = false;
		crash = false;
		isAttacking = false;
		isStunting = false;
		lapCompletebool = false;
		lapcompleted = false;
		boostbool = false;
		oneWheel = false;
		unstability = false;
		attackCount = 0;
		scoreOnce = true;
		soundOnce = true;
		rivalOnLeft = false;
		rivalOnRight = false;
		audioplayOnce = true;
		distance = 0;
		// distance is measured from this z, so it counts only what has been ridden since the scene
		// started.
		startPosition = transform.position.z;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// stuntRect draws the editor button and stuntBtnRect is the touch area. At 1280 by 720
		// they span y 547.2 to 700.8 and 561.6 to 702.4.
		stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
		stuntBtnRect = new Rect (Screen.width * 0.12f, Screen.height * 0.78f, Screen.width * 0.12f, Screen.width * 0.11f);
		leftPunchRect = new Rect (Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
		leftAttackRect = new Rect (Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);

		high = PlayerPrefs.GetInt ("high");
		cash = PlayerPrefs.GetInt ("cash");
		score = PlayerPrefs.GetInt ("cash");

		player.animation [idle.name].layer = 0;
		player.animation [race.name].layer = 1;
		player.animation [oneWheeling.name].layer = 4;
		player.animation [death.name].layer = 5;
		player.animation [punch.name].layer = 7;
		player.animation [attack.name].layer = 8;
		player.animation [survive.name].layer = 9;
		player.animation [unstable.name].layer = 20;
		player.animation.Play (idle.name, PlayMode.StopAll);

		// The SoundOff preference is read 1.5 s after start; a nonzero value pauses the race music
		// instead of playing it.
		Invoke ("soundOn", 1.5f);
	}

	void soundOn ()
	{
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioSource = GetComponent (typeof(AudioSource)) as AudioSource;
			audio.Play ();
		} else {
			audio.Pause ();
		}
	}

	/// <summary>
	/// Velocity is written every physics step, so a change of boostbool shows on the next step.
	/// During a wobble the velocity is left to the physics.
	/// </summary>
	void FixedUpdate ()
	{
		if (startGame && !isdead && !crash && !lapCompletebool) {
			if (!unstability) {
				if (boostbool) {
					transform.rigidbody.velocity = new Vector3 (0, 0, boostSpeed);
				} else {
					transform.rigidbody.velocity = new Vector3 (0, 0, speed);
				}
			}
			distance = transform.position.z - startPosition;

			// oneWheel and the boost fire are not turned off here, so once boosted the bike keeps
			// the one-wheel clip; only dead hides the fire.
			if (boostbool) {
				oneWheel = true;
				shiftParticle.SetActive (true);
				shiftParticle2.SetActive (true);
			}

			// Attack, stunt and wobble clips are not overridden; when their flag drops, the next
			// step returns to the ride clip.
			if (!isAttacking && !isStunting && !unstability) {
				if (oneWheel) {
					player.animation.Play (oneWheeling.name, PlayMode.StopAll);
				} else {
					player.animation.Play (race.name, PlayMode.StopAll);
				}
				raceSound.SetActive (true);
			}
		}

		// This sits outside the race branch, so a crashed, dead or finished bike is held still
		// every step.
		if (crash || lapCompletebool) {
			transform.rigidbody.velocity = Vector3.zero;
			transform.rigidbody.angularVelocity = Vector3.zero;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Touch is read only on devices. Any touch that has not ended counts every frame, so a
		// finger resting on a button fires again as soon as that move's Once flag is raised.
		if (!Application.isEditor && startGame && !isdead && !crash) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch (i);
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
					// Touch y counts up from the bottom. On a 720-pixel screen a touch at y 100
					// becomes 620, which is inside leftPunchRect's 547.2 to 700.8 band.
					Vector2 coord = new Vector2 (touch.position.x, Screen.height - touch.position.y);
					// The tests are separate ifs, so at 1280 by 720 a touch where the punch and
					// kick rects overlap (x 1113.6 to 1152, y 547.2 to 556.8) starts both moves.
					if (leftPunchRect.Contains (coord) && leftPunchOnce) {
						leftPunchbool = true;
						leftPunchOnce = false;
					}
					if (stuntBtnRect.Contains (coord) && leftstuntOnce) {
						stuntbool = true;
						leftstuntOnce = false;
					}
					if (leftAttackRect.Contains (coord) && leftAttackOnce) {
						leftAttackbool = true;
						leftAttackOnce = false;
					}
				}
			}
		}

		if (startGame && !isdead && !crash && !lapCompletebool) {
			if (leftPunchbool) {
				leftPunchbool = false;
				punchOut ();
			}
			if (leftAttackbool) {
				leftAttackbool = false;
				kickOut ();
			}
			if (stuntbool) {
				stuntbool = false;
				isStunting = true;
				// scoreOnce is shared with punchOn, attackOnRight and stuntOn, which each set it
				// back, so a stunt pays 50 only if one of them has run since the last payment.
				if (scoreOnce) {
					score += 50;
					scoreOnce = false;
				}
				player.animation.Play (oneWheeling.name, PlayMode.StopAll);
				// stuntOn clears isStunting after one length of the clip and hands the bike back
				// to the ride clip.
				Invoke ("stuntOn", oneWheeling.length);
			}
		}
	}

	void OnGUI ()
	{
		// Presses are acted on only in the editor; on a device these buttons are only drawn, and
		// Update reads the touches.
		if (startGame && !crash && !isdead && !lapCompletebool && styleGui.gameMode == "Idle") {
			if (GUI.Button (leftAttackRect, string.Empty, kickstyle) || Input.GetKeyDown (KeyCode.X)) {
				if (Application.isEditor && leftAttackOnce) {
					leftAttackOnce = false;
					kickOut ();
				}
			}
			if (GUI.Button (leftPunchRect, string.Empty, punchstyle)) {
				if (Application.isEditor && leftPunchOnce) {
					leftPunchOnce = false;
					punchOut ();
				}
			}
			if (GUI.Button (stuntRect, string.Empty, stuntstyle)) {
				if (Application.isEditor && leftstuntOnce) {
					leftstuntOnce = false;
					stuntbool = true;
				}
			}
		}
	}

	/// <summary>
	/// While the punch lasts, its collider is enabled and given a Rigidbody; punchOn disables the
	/// collider and destroys the Rigidbody after the clip's length.
	/// </summary>
	void punchOut ()
	{
		raycastpunch.gameObject.AddComponent<Rigidbody> ();
		raycastpunch.collider.enabled = true;
		isAttacking = true;
		audio.PlayOneShot (punchSound);
		player.animation.Play (punch.name, PlayMode.StopAll);
		Invoke ("punchOn", punch.length);
	}

	// The kick strikes the bike's left side; with a rival on the right (attackRivals) it mirrors the
	// bike to strike that side until attackOn mirrors it back.
	void kickOut ()
	{
		raycastkick.gameObject.AddComponent<Rigidbody> ();
		raycastkick.collider.enabled = true;
		isAttacking = true;
		audio.PlayOneShot (kickSound);
		player.animation.Play (attack.name, PlayMode.StopAll);
		if (rivalOnRight) {
			Vector3 vec = gameObject.transform.localScale;
			vec.x *= -1.0f;
			gameObject.transform.localScale = vec;
			Invoke ("attackOn", attack.length);
		} else {
			Invoke ("attackOnRight", attack.length);
		}
	}

	/// <summary>
	/// Besides re-arming the punch, this resets the shared scoreOnce, soundOnce and
	/// scoreOnAttack.opponentCrashedonce, so the next hit can score and sound again.
	/// </summary>
	void punchOn ()
	{
		scoreOnce = true;
		soundOnce = true;
		raycastpunch.collider.enabled = false;
		Destroy (raycastpunch.rigidbody);
		isAttacking = false;
		leftPunchOnce = true;
		scoreOnAttack.opponentCrashedonce = true;
	}

	void attackOnRight ()
	{
		scoreOnce = true;
		soundOnce = true;
		raycastkick.collider.enabled = false;
		Destroy (raycastkick.rigidbody);
		isAttacking = false;
		leftAttackOnce = true;
		scoreOnAttack.opponentCrashedonce = true;
	}

	/// <summary>
	/// Invoked only after kickOut has mirrored the bike, so the two flips cancel before the shared
	/// clean-up.
	/// </summary>
	void attackOn ()
	{
		Vector3 vec = gameObject.transform.localScale;
		vec.x *= -1.0f;
		gameObject.transform.localScale = vec;
		attackOnRight ();
	}

	void stuntOn ()
	{
		isStunting = false;
		scoreOnce = true;
		leftstuntOnce = true;
	}

	/// <summary>
	/// Ends a wobble after the unstable clip; until then FixedUpdate does not set the velocity.
	/// </summary>
	void unstablebike ()
	{
		unstability = false;
	}

	/// <summary>
	/// Removes the FreezePositionY added at a blow and keeps only FreezeRotation.
	/// </summary>
	void constraints ()
	{
		player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
	}

	void OnTriggerEnter (Collider col)
	{
		// lapCompletebool stops the race logic at once; the screen changes one second later in
		// levelComplete.
		if (col.name.Contains ("lapComplete") && !lapCompletebool && !isdead) {
			lapCompletebool = true;
			lapcompleted = true;
			transform.rigidbody.velocity = Vector3.zero;
			raceSound.SetActive (false);
			player.animation.Play (idle.name, PlayMode.StopAll);
			Invoke ("levelComplete", 1f);
		}
	}

	void levelComplete ()
	{
		styleGui.gameMode = "LevelComplete";
	}

	void OnCollisionEnter (Collision col)
	{
		// oppoattack is updated only on contact with an object whose name contains opponent, so a
		// blow from an attack-tagged object is judged by the last rival touched.
		if (col.gameObject.name.Contains ("opponent")) {
			opponentControls rival = col.transform.GetComponent<opponentControls> ();
			oppoattack = rival != null && rival.isAttacking;
		}

		if ((col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent") && !isAttacking && oppoattack && !crash && !isdead) {
			// Y is frozen for 0.25 s at a blow; constraints then goes back to freezing rotation
			// only.
			player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
			Invoke ("constraints", 0.25f);
			attackCount++;

			// The count traces as follows: 1 and 2 wobble, 3 crashes, 4 and 5 wobble, 6 crashes, 7
			// and 8 wobble, and 9 calls dead, whose isdead blocks any later blow.
			if (attackCount == 3 || attackCount == 6) {
				crash = true;
				player.rigidbody.velocity = Vector3.zero;
				player.rigidbody.angularVelocity = Vector3.zero;
				player.animation.Play (survive.name, PlayMode.StopAll);
				raceSound.SetActive (false);
				// crashOn raises audioplayOnce again, so the survive sound plays once per crash.
				if (audioplayOnce) {
					audio.PlayOneShot (surviveSound);
					audioplayOnce = false;
				}
				Invoke ("crashOn", survive.length);
			} else if (attackCount < 9) {
				unstability = true;
				player.animation.Play (unstable.name, PlayMode.StopAll);
				Invoke ("unstablebike", unstable.length);
			}

			if (attackCount >= 9) {
				dead ();
			}
		}

		// A hurdle kills whatever the blow count is, even during the rider's own attack.
		if (col.gameObject.tag.Equals ("hurdle") && !isdead) {
			dead ();
		}
	}

	/// <summary>
	/// crash is set as well, so FixedUpdate keeps the body still and rivals stop striking.
	/// </summary>
	void dead ()
	{
		player.animation.Play (death.name, PlayMode.StopAll);
		isdead = true;
		crash = true;
		raceSound.SetActive (false);
		shiftParticle.SetActive (false);
		shiftParticle2.SetActive (false);
	}

	/// <summary>
	/// After the survive clip, this clears crash and the extra constraint, resumes racing and makes
	/// the models blink.
	/// </summary>
	void crashOn ()
	{
		player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		crash = false;
		audioplayOnce = true;
		player.animation.Play (race.name, PlayMode.StopAll);
		raceSound.SetActive (true);
		StartCoroutine ("flashPlayer");
	}

	/// <summary>
	/// Three hide-and-show cycles of 0.05 s each, about 0.3 s in all; FindChild gives null if a
	/// child name does not match.
	/// </summary>
	IEnumerator flashPlayer ()
	{
		for (int i = 0; i < 3; i++) {
			player.FindChild ("biker_fat-01").renderer.enabled = false;
			player.FindChild ("bike_body").renderer.enabled = false;
			yield return new WaitForSeconds (0.05f);
			player.FindChild ("biker_fat-01").renderer.enabled = true;
			player.FindChild ("bike_body").renderer.enabled = true;
			yield return new WaitForSeconds (0.05f);
		}
	}
}
