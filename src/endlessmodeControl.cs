/*
 * Drives the player's bike in an endless run: it holds the body at a fixed forward speed, turns
 * touch buttons (or editor GUI buttons and keys) into punches, kicks and a one-wheel stunt, and
 * reacts to collisions with traffic, hurdles and opponents. Touch input is read in FixedUpdate,
 * which only raises flags such as leftPunchbool; Update consumes those flags to play the
 * animation, arm the punch or kick hit collider and schedule a reset with Invoke. Timed callbacks
 * (punchOn, attackOn, attackOnRight, stuntOn, setter, crashOn, gameover) undo each action after
 * its clip length, so the "Once" flags work as cooldown locks. Many fields are static, so they are
 * shared and outlive a scene reload, which is why Start resets them for every run.
 */
using UnityEngine;
using System.Collections;

public class endlessmodeControl : MonoBehaviour
{
	public Transform leftTarget;
	public Transform rightTarget;
	public bool skipClicked = false;
	public static int cash = 0;
	public static float distance = 0;
	int attackCount = 0;
	/// <summary>
	/// Set only when levels is 0: how far the finish object still lies ahead of this object on z.
	/// </summary>
	public static float triggerDistance;
	public static bool scoreOnce = true;
	public static bool soundOnce = true;
	public static string attackedOpponent;
	public Transform raycastpunch;
	public Transform raycastkick;
	public bool leftstuntOnce = false;
	public Texture2D skipTexture;
	bool leftAttackbool = false;
	bool rightAttackbool = false;
	/// <summary>
	/// Button gates: true means the button may fire; a press clears it and a timed callback
	/// restores it after the clip ends.
	/// </summary>
	bool leftAttackOnce = true;
	bool rightAttackOnce = true;
	bool leftPunchOnce = true;
	bool leftPunchbool=false;
	bool stuntbool = false;
	public int count=0;
	public AudioClip surviveSound;
	public GameObject raceSound;
	public AudioClip deathSound;
	public static AudioSource audioSource;
	public AudioClip punchSound;
	public AudioClip kickSound;
	/// <summary>
	/// Graphics component found on the object named "graphics"; its gamebar texture steps down one
	/// image per counted opponent hit.
	/// </summary>
	endlessmodeGraphics script;
	public static bool rivalOnLeft = false;
	public static bool rivalOnRight = false;
   
	
	public AnimationClip idle;
	public AnimationClip race;
	public AnimationClip oneWheeling;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip punch;
	
	public Transform player;

	public AnimationClip attack;
	public AnimationClip unstable;
	public AnimationClip stunt1;
	public bool crash = false;

	public static Vector3 dir;
	public GUIStyle punchstyle;
	public GUIStyle skipstyle;
	public GUIStyle booststyle;
	public GUIStyle stuntstyle;
	public GUIStyle kickstyle;
	
	
	public static float playerPosition;
	public static int high = 0;
	public static int score = 0;
	
	public static bool startGame;
	public bool isAttacking;
	private bool isStunting;
	/// <summary>
	/// Read from the "levels" pref; 0 and 1 choose how distance is measured in FixedUpdate.
	/// </summary>
	int levels;
	public static bool isdead;
	private bool playOnce;
	/// <summary>
	/// Button areas in GUI coordinates (origin top-left); widths and heights both derive from
	/// screen width so buttons stay square on any aspect ratio.
	/// </summary>
	Rect raceRect;
	Rect leftPunchRect;
	 Rect skipRect; 
	 Rect leftAttackRect;
	 Rect rightAttackRect;
	Rect onewheelingRect;
	 Rect stuntRect;

	Vector2 fp;
	Vector2 lp;
	
	Vector3 vel;
	
	
	Rect stuntBtnRect;
	bool audioplayOnce = true;
	
	private bool flyover = false;
	private bool flyoverStart = false;
	
	float vertMovement;
	float steer;
	
	/// <summary>
	/// While true, FixedUpdate stops forcing forward velocity and the race animation; unstablebike
	/// clears it after the unstable clip.
	/// </summary>
	bool unstability = false;
	/// <summary>
	/// Attacking state of the last opponent touched; it is not reset between collisions.
	/// </summary>
	bool oppoattack=false;
	
	// Use this for initialization
	void Start ()
	{
		levels = PlayerPrefs.GetInt ("levels");
		script = GameObject.Find ("graphics").GetComponent<endlessmodeGraphics> ();
		skipClicked = false;
		flyoverStart = false;
		attackCount = 0;
		
		scoreOnce = true;
		soundOnce = true;
		flyover = false;
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		leftAttackbool = false;
		rightAttackbool = false;
		leftPunchbool = false;
		leftAttackOnce = true;
		rightAttackOnce = true;
		leftPunchOnce = true;
		stuntbool = false;
		leftstuntOnce = true;
		unstability = false;
		count=0;
		audioplayOnce= true;
		rivalOnLeft=false;
		rivalOnRight=false;
		crash = false;
		// Rects for the pressed look are rebuilt per touch in FixedUpdate; these are the resting
		// sizes.
		raceRect = new Rect (Screen.width * 0.50f, 0, Screen.width * 0.35f, Screen.height);
		stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
		stuntBtnRect = new Rect (Screen.width * 0.12f, Screen.height * 0.78f, Screen.width * 0.12f, Screen.width * 0.11f);
		leftPunchRect = new Rect (Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
		// Height keeps a 365:59 aspect; e.g. on a 1920-wide screen the button is 576 wide and
		// about 93 tall.
		skipRect = new Rect (Screen.width * 0.65f, Screen.height * 0.78f, Screen.width * 0.3f, Screen.width * 0.3f * 59f / 365);
		leftAttackRect = new Rect (Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
		onewheelingRect = new Rect (Screen.width * 0.15f, Screen.height * 0.74f, Screen.width * 0.1f, Screen.width * 0.1f);
		rightAttackRect = new Rect (Screen.width * 0.015f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);

		playOnce = true;
		dir = Vector3.forward;		
		startGame = false;
		isAttacking = false;
		isStunting = false;
		isdead = false;
		score = 0;
		cash = 0;
		high = PlayerPrefs.GetInt ("high");
		
		cash = PlayerPrefs.GetInt ("cash");
		// Score is seeded from the stored "cash" key, which is what the skip button's score >= 100
		// check in OnGUI tests.
		score = PlayerPrefs.GetInt ("cash");
		
		// Each clip is given its own animation layer before idle is started.
		player.animation [idle.name].layer = 0;
		player.animation [race.name].layer = 1;
		player.animation [oneWheeling.name].layer = 4;
		player.animation [death.name].layer = 5;
		player.animation [punch.name].layer = 7;
		player.animation [attack.name].layer = 8;
		player.animation [stunt1.name].layer = 17;
		player.animation [survive.name].layer = 9;
		player.animation [unstable.name].layer = 20;
		player.animation.Play (idle.name, PlayMode.StopAll);
		
		// Sound is enabled 1.5 s after start through soundOn.
		Invoke ("soundOn", 1.5f);
		
		
		string bikerName = PlayerPrefs.GetString ("bikerMesh");
		string bikeName = PlayerPrefs.GetString ("bikeMesh");
		
	}
	
	/// <summary>
	/// A "SoundOff" pref of 0 means sound on; the AudioSource is then cached in the static
	/// audioSource and played.
	/// </summary>
	void soundOn ()
	{
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioSource = GetComponent (typeof(AudioSource)) as AudioSource;
			audio.playOnAwake = true;
			AudioListener.volume = 1f;
			
			audio.Play ();
		} else {
			audio.Pause ();
		}
	}
	
	/// <summary>
	/// Hides and shows the two named child renderers three times at 0.05 s steps, about 0.25 s in
	/// all, ending visible; started by the skip button.
	/// </summary>
	IEnumerator flashPlayer ()
	{
		player.FindChild ("biker_fat-01").renderer.enabled = false;
		player.FindChild ("bike_body").renderer.enabled = false;
		
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = true;
		player.FindChild ("bike_body").renderer.enabled = true;
		
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = false;
		player.FindChild ("bike_body").renderer.enabled = false;
		
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = true;
		player.FindChild ("bike_body").renderer.enabled = true;
		
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = false;
		player.FindChild ("bike_body").renderer.enabled = false;
		
		yield return new WaitForSeconds (0.05f);
		player.FindChild ("biker_fat-01").renderer.enabled = true;
		player.FindChild ("bike_body").renderer.enabled = true;
	
	}
	
	
	void FixedUpdate ()
	{
	
		if (startGame && !isdead && !crash && !unstability) {
			
			// Overwrites the velocity each physics step, so any other push on this body is
			// discarded while the run is active.
			transform.rigidbody.velocity = new Vector3 (0, 0, 40);
		}
		
		
		if (levels == 0) {
			
			if (startGame && !crash && !isdead) {
				
				// Distance travelled is the z position plus a fixed offset of 1018. The finish
				// object must exist under this exact clone name; otherwise Find returns null and
				// the property access throws.
				distance = (1018) + transform.position.z;
				Vector3 finishVec = GameObject.Find ("TimeFinishTimeMode(Clone)").transform.position;
				triggerDistance = finishVec.z - transform.position.z;
				
			}
		} else {
			if (levels == 1) {
				
				if (startGame && !crash && !isdead) {
					
					Vector3 finishVec = GameObject.Find ("TimeFinishTimeMode(Clone)").transform.position;
					// In level 1 distance counts down to the finish object instead of up.
					distance = finishVec.z - transform.position.z;
				}
			}	
		}
		
		playerPosition = player.position.z;
		
		if (crash) {
			// Keeps the player pinned in place for every step of a crash.
			player.rigidbody.velocity = Vector3.zero;
			player.rigidbody.angularVelocity = Vector3.zero;
		}
		
		// Default state when nothing else runs: race clip, yaw reset to 177.5, the sound source
		// paused and the race sound object on. It runs every step, so attack and stunt clips
		// survive only while their flags are set.
		if (!isAttacking && !isStunting && !crash && !isdead  && !unstability) {
			player.animation.Play (race.name, PlayMode.StopAll);
			player.localEulerAngles = new Vector3(player.localEulerAngles.x,177.5f,player.localEulerAngles.z);
			audio.Pause ();
			raceSound.SetActive(true);
		}
		if (Application.isEditor) {
				
			vertMovement = Input.GetAxisRaw ("Vertical");
					
		}	
		else {
			// On device the run starts once handleArrow.start is set.
			if (handleArrow.start) {
				startGame = true;
			}
				
			if (startGame && !isdead && !crash ) {
					
				for (int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch (i);
				
					if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
						
						// Touch y grows upward but GUI rects grow downward, so y is flipped; on a
						// 1080-high screen a touch at y=100 tests as 980.
						Vector2 coord = new Vector2 (touch.position.x, Screen.height - touch.position.y);
						#region Clicked on PunchButton
						if (leftPunchRect.Contains (coord)) {
							// Pressed look: 0.12 grows to 0.14 of width and the origin moves 0.01
							// so the button grows about its centre.
							leftPunchRect = new Rect (Screen.width * 0.77f, Screen.height * 0.75f, Screen.width * 0.14f, Screen.width * 0.14f);
							if (leftPunchOnce) {
								leftPunchbool = true;
								leftPunchOnce = false;
								Invoke ("setter", punch.length);
							}
						} else {
							leftPunchRect = new Rect (Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
							
						}
						#endregion
						
						#region Clicked on StuntButton
						// Hit testing uses stuntBtnRect while the drawn stuntRect changes size;
						// stunts are refused while flyoverStart is set.
						if (stuntBtnRect.Contains (coord)  && !flyoverStart) {
							stuntRect = new Rect (Screen.width * 0.11f, Screen.height * 0.75f, Screen.width * 0.14f, Screen.width * 0.14f);
							if (leftstuntOnce) {
								stuntbool = true;
								leftstuntOnce = false;
								
							}
						} else {
							stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
							
						}
						
						#endregion
						
						
						#region Clicked on LeftAttackButton
						
						if (leftAttackRect.Contains (coord)) {
							leftAttackRect = new Rect (Screen.width * 0.86f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.width * 0.14f);
							if (leftAttackOnce) {
								leftAttackbool = true;
								
								leftAttackOnce = false;
								
								Invoke ("setter", attack.length);
								
							}
						} else {
							leftAttackRect = new Rect (Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
							
						}
						#endregion
						
						
						#region Clicked on RightAttackButton
						
						if (rightAttackRect.Contains (coord)) {
							rightAttackRect = new Rect (Screen.width * 0.015f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.width * 0.14f);
							if (rightAttackOnce) {
								rightAttackbool = true;
								
								rightAttackOnce = false;
								
								Invoke ("setterRight", attack.length);
								
							}
						} else {
							rightAttackRect = new Rect (Screen.width * 0.015f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
							
						}
						#endregion
						
					} else {
						vertMovement = 0.5f;
						leftPunchRect = new Rect (Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						leftAttackRect = new Rect (Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
						rightAttackRect = new Rect (Screen.width * 0.015f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
						stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						stuntbool = false;
						leftPunchbool = false;
						leftAttackbool = false;
						
					}
					
				}
					
			} 
				
		}
		
	}
	
	
	/// <summary>
	/// Reopens the left kick, punch and stunt gates together, so none of them can fire until the
	/// action in progress ends.
	/// </summary>
	void setter ()
	{
		leftAttackOnce = true;
		leftPunchOnce = true;
		leftstuntOnce = true;
	
	}
	
	
	/// <summary>
	/// Same as setter but reopens the right kick gate instead of the left one.
	/// </summary>
	void setterRight ()
	{
		rightAttackOnce = true;
		leftPunchOnce = true;
		leftstuntOnce = true;
	
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		if (startGame && !isdead && !crash) {
		
			// If the player sinks below -0.05 local y outside a stunt, it is snapped back to a
			// fixed road height.
			if (player.localPosition.y < -0.05 && !isStunting) {
				player.position = new Vector3 (player.position.x, 0.0294692f, player.position.z);
			}
			
			
			
			// Adds a Rigidbody and enables the punch collider so it registers hits for the clip's
			// length; punchOn removes both. The leftPunchOnce gate keeps a second Rigidbody from
			// being added before then.
			if (leftPunchbool) {
				leftPunchbool = false;
				
				raycastpunch.gameObject.AddComponent<Rigidbody> ();
				raycastpunch.collider.enabled = true;
				isAttacking = true;
				
				
				audio.PlayOneShot (punchSound);
				
				player.animation.Play (punch.name, PlayMode.StopAll);
				
				Invoke ("punchOn", punch.length);
			
			}
			
			// Kick from the touch path; attackOnRight ends it after the kick clip.
			if (leftAttackbool) {
				leftAttackbool = false;
				
				raycastkick.gameObject.AddComponent<Rigidbody> ();
				raycastkick.collider.enabled = true;
				isAttacking = true;
				
				audio.PlayOneShot (kickSound);
				
				player.animation.Play (attack.name, PlayMode.StopAll);
				
				Invoke ("attackOnRight", attack.length);
				
			}
			
			
			if (stuntbool) {
				isStunting = true;
				
				// A stunt adds 50 points only once per scoreOnce window; stuntOn re-arms it.
				if (scoreOnce) {
					score += 50;
					scoreOnce = false;
				}
				
				player.animation.Play (oneWheeling.name, PlayMode.StopAll);
					
				Invoke ("stuntOn", oneWheeling.length);
					
				stuntbool = false;
					
			}
		}
			
	}
		
		
		
		
	void OnGUI ()
	{
		
		// Buttons are drawn only while the graphics script reports gameMode "Idle".
		if (startGame  && !crash && !isdead  && endlessmodeGraphics.gameMode=="Idle") {
			
			
			#region leftKick
			// On device this action runs only in the editor, since touches are handled in
			// FixedUpdate. GetKeyDown stays true for the whole frame, so the Repaint check limits
			// X to one of the several OnGUI passes.
			if(GUI.Button(leftAttackRect,string.Empty,kickstyle ) || (Input.GetKeyDown(KeyCode.X) && Event.current.type == EventType.Repaint))
			{
		
				if(Application.isEditor)
				{
					leftAttackbool = true;
					isAttacking = true;
					
					
					raycastkick.gameObject.AddComponent<Rigidbody> ();
					raycastkick.collider.enabled = true;
					
					player.animation.Play (attack.name, PlayMode.StopAll);
				
					audio.PlayOneShot (kickSound);
					
			
					Invoke ("attackOnRight", attack.length);
					
				}
					
			}
			#endregion
			#region rightKick
			// Runs on every platform. Negating x scale mirrors this object so the kick plays to
			// the other side; attackOn negates it again, so the two must stay paired.
			if(GUI.Button(rightAttackRect,string.Empty,kickstyle) || (Input.GetKeyDown(KeyCode.Y) && Event.current.type == EventType.Repaint))
			{
			rightAttackbool = true;
			
			isAttacking=true;
			
			
			raycastkick.gameObject.AddComponent<Rigidbody> ();
					raycastkick.collider.enabled = true;
			
			Vector3 vec = gameObject.transform.localScale;
		vec.x *= -1.0f;
		gameObject.transform.localScale = vec;
			
			
			player.animation.Play (attack.name, PlayMode.StopAll);
			
				audio.PlayOneShot (kickSound);
				
				Invoke ("attackOn", attack.length);
				
			}
			#endregion
			
			#region leftpunch
			
			// Editor-only punch; on device the touch path in FixedUpdate sets leftPunchbool
			// instead.
			if(GUI.Button(leftPunchRect,string.Empty,punchstyle))
			{
				
				if(Application.isEditor)
				{
					raycastpunch.gameObject.AddComponent<Rigidbody> ();
					raycastpunch.collider.enabled = true;
					isAttacking = true;
					
					
					audio.PlayOneShot (punchSound);
					
					player.animation.Play (punch.name, PlayMode.StopAll);
					
					Invoke ("punchOn", punch.length);
						
				}
				
			}
			
			#endregion
				
					#region stunt
			// Drawn for display; stunts are started from the touch handling in FixedUpdate.
			if(GUI.Button(stuntRect,string.Empty,stuntstyle))
			{
				
			}
			#endregion
			
		
		}
		
		// Offered only during a non-fatal crash when score is at least 100. It recovers at once
		// through crashOn, cancels the pending 17.5 s recovery, charges 100 points and flashes the
		// player.
		if (startGame && crash && !isdead && score >= 100 && GUI.Button (skipRect, string.Empty, skipstyle)) {
			
			skipClicked = true;
			opponentMovement.skip=true;
			
			
			crashOn ();
			CancelInvoke("crashOn");
			
			
			score -= 100;
			
			
			StartCoroutine ("flashPlayer");
			
			
		}
		
	}
	
	void skipp ()
	{
		skipClicked = false;
		
		
	}
	
	/// <summary>
	/// Ends a punch: disables the hit collider, destroys the added Rigidbody and re-arms the score,
	/// sound and opponent-crash flags.
	/// </summary>
	void punchOn ()
	{
		scoreOnce = true;
		soundOnce = true;
		raycastpunch.collider.enabled = false;
		
		Destroy(raycastpunch.rigidbody);
		isAttacking = false;
		leftPunchOnce = true;
		scoreOnAttack.opponentCrashedonce=true;
	}
	
	/// <summary>
	/// Ends a left kick the same way punchOn ends a punch.
	/// </summary>
	void attackOnRight ()
	{
		
		scoreOnce = true;
		soundOnce = true;
		raycastkick.collider.enabled=false;
		Destroy(raycastkick.rigidbody);
		isAttacking = false;
		leftAttackOnce = true;
		scoreOnAttack.opponentCrashedonce=true;
	}
	
	/// <summary>
	/// Ends a right kick, first undoing the scale flip made when it started.
	/// </summary>
	void attackOn ()
	{
		
		Vector3 vec = gameObject.transform.localScale;
		vec.x *= -1.0f;
		gameObject.transform.localScale = vec;
		
		
		scoreOnce = true;
		soundOnce = true;
		raycastkick.collider.enabled=false;
		Destroy(raycastkick.rigidbody);
		isAttacking = false;
		leftAttackOnce = true;
		scoreOnAttack.opponentCrashedonce=true;
	}
	
	
	void stuntOn ()
	{
		isStunting = false;
		scoreOnce = true;
		leftstuntOnce = true;
		
	}
	
	void unstablebike ()
	{
		unstability = false;
	}
	
	/// <summary>
	/// Leaving an opponent drops the Y lock set on impact, keeping only the rotation freeze.
	/// </summary>
	void OnCollisionExit (Collision col)
	{
		
		if (col.gameObject.tag.Equals ("Opponent") || col.gameObject.tag.Equals ("attack")) {
			
			player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}
	}
	
	/// <summary>
	/// Scheduled 0.25 s after an opponent hit to release the Y position lock.
	/// </summary>
	void constraints ()
	{
		player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
	
	
	}
	
	/// <summary>
	/// Traffic and hurdles kill at once; opponents count hits toward crashes and death.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		
		if (col.transform.tag == "Traffic") {

			player.animation.Play (death.name, PlayMode.StopAll);
			Invoke ("gameover", death.length);
			isdead = true;
            raceSound.SetActive(false);
			crash = true;
			// audioplayOnce stops the sound repeating until crashOn re-arms it.
			if (audioplayOnce) {
				audio.PlayOneShot (deathSound);
				audioplayOnce = false;
			}
			
		}
		
		// Matches opponents by name and reads their attacking state; the named component must be
		// present.
		if (col.gameObject.name.Contains ("Fatguy")) {
			oppoattack = col.transform.GetComponent<controls> ().isAttacking;
		}
		
		if (col.gameObject.name.Contains ("Tallguys")) {
			oppoattack = col.transform.GetComponent<Opponentendless> ().isAttacking;
		}
		
			
		
		if (col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent") {
			

			// A hit counts only when the player is not attacking and the opponent is.
			if (!isAttacking && oppoattack) {
					
					player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
					
					Invoke ("constraints", 0.25f);
					
					if (!crash && !isdead) {
						
						attackCount++;
						
						// Hit sequence: 1 and 2 make the bike unstable, 3 crashes, 4 and 5
						// unstable, 6 crashes, 7 and 8 unstable, 9 kills. Hits while crashed are
						// not counted.
						if (attackCount == 3 || attackCount == 6) {
							
							TrafficManager.gameStatus = false;
							crash = true;
							opponentMovement.playerCrashed = true;
							// Nudges the player 0.5 inward when it is at or beyond either lane
							// edge (5.3 or 0.6 on x).
							if(transform.position.x>=5.3f)
				{
					transform.position-=new Vector3(0.5f,0,0);
				}
				
				if(transform.position.x<=0.6f)
				{
					transform.position+=new Vector3(0.5f,0,0);
				}
							
							leftTarget.position = new Vector3 (leftTarget.position.x, leftTarget.position.y, player.position.z);
							rightTarget.position = new Vector3 (rightTarget.position.x, rightTarget.position.y, player.position.z);
							
							
							
							player.rigidbody.velocity = Vector3.zero;
							player.rigidbody.angularVelocity = Vector3.zero;
							
							player.animation.Play (survive.name, PlayMode.StopAll);
							raceSound.SetActive(false);
							
							if (audioplayOnce) {
								audio.PlayOneShot (surviveSound);
								audioplayOnce = false;
							}
							
							// Recovery after 17.5 s unless the skip button calls crashOn first.
							Invoke ("crashOn", 17.5f);
							
							
						} 
						
						else if (attackCount != 3 && attackCount != 6 && attackCount != 9 && !crash) {
							unstability = true;
							player.animation.Play (unstable.name, PlayMode.StopAll);
							Invoke ("unstablebike", unstable.length);
						
						}
						
						
						// Nine steps, one per counted hit, going from gameplaybar10 down to
						// Gameplay_br2, with no gameplaybar5 step; the ninth, fatal hit reaches
						// Gameplay_br2.
						if (script.gamebar.name.Equals ("gameplaybar10")) {
							script.gamebar = Resources.Load ("gameplaybar9") as Texture2D;
						} else if (script.gamebar.name.Equals ("gameplaybar9")) {
							script.gamebar = Resources.Load ("gameplaybar8") as Texture2D;
						} else if (script.gamebar.name.Equals ("gameplaybar8")) {
							script.gamebar = Resources.Load ("gameplaybar7") as Texture2D;
						} else if (script.gamebar.name.Equals ("gameplaybar7")) {
							script.gamebar = Resources.Load ("gameplaybar6") as Texture2D;
						} else if (script.gamebar.name.Equals ("gameplaybar6")) {
							script.gamebar = Resources.Load ("gameplaybar4") as Texture2D;
						} else if (script.gamebar.name.Equals ("gameplaybar4")) {
							script.gamebar = Resources.Load ("gameplaybar3") as Texture2D;
						} else if (script.gamebar.name.Equals ("gameplaybar3")) {
							script.gamebar = Resources.Load ("gameplaybar2") as Texture2D;
						} else if (script.gamebar.name.Equals ("gameplaybar2")) {
							script.gamebar = Resources.Load ("gameplaybar1") as Texture2D;
						} else if (script.gamebar.name.Equals ("gameplaybar1")) {
							script.gamebar = Resources.Load ("Gameplay_br2") as Texture2D;
						}
						
						
						// The ninth counted hit skips both branches above and ends the run here.
						if (attackCount >= 9) {

							player.animation.Play (death.name, PlayMode.StopAll);
							Invoke ("gameover", death.length);
							isdead = true;
                            raceSound.SetActive(false);
							crash = true;
							if (audioplayOnce) {
								audio.PlayOneShot (deathSound);
								audioplayOnce = false;
							}
						}
						
					}
				}
		}
		
		// Hurdles end the run the same way traffic does.
		if (col.gameObject.tag.Equals ("hurdle")) {

			player.animation.Play (death.name, PlayMode.StopAll);
			Invoke ("gameover", death.length);
			isdead = true;
			crash = true;
            raceSound.SetActive(false);
			if (audioplayOnce) {
				audio.PlayOneShot (deathSound);
				audioplayOnce = false;
			}
			
		}
		
	}
	
	/// <summary>
	/// Switches the graphics script to its game-over mode; invoked after the death clip length.
	/// </summary>
	void gameover ()
	{
		endlessmodeGraphics.gameMode = "GameOver";
		
	}
	
	
	/// <summary>
	/// Ends a non-fatal crash: traffic resumes, the Y lock is released, the race clip and race
	/// sound return, and death or survive sounds can play again.
	/// </summary>
	void crashOn ()
	{
		TrafficManager.gameStatus = true;
		player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		crash = false;
		vertMovement = 0.5f;
		audioplayOnce = true;
		player.animation.Play (race.name, PlayMode.StopAll);
		raceSound.SetActive (true);
	}
		
}
