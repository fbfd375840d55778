/*
 * Controls the player rider in an endless race. Start reads saved values, lays out the touch
 * button rectangles and sets up animation layers. FixedUpdate tracks distance to a finish trigger
 * and turns touches into request flags. Update consumes those flags to play punch, kick or stunt
 * clips and to enable hit colliders, and Invoke callbacks reset that state once each clip's length
 * has passed. Collisions with traffic or hurdles kill the rider, while hits from attacking
 * opponents step down the health bar texture and lead to a wobble, a recoverable crash or death;
 * static fields expose this state to other scripts.
 */
using UnityEngine;
using System.Collections;

public class endlessTallguyControl : MonoBehaviour {

	
	/// <summary>
	/// GUI-space rectangle (origin top-left). Its height is a fraction of Screen.width, so the
	/// button stays square; touching it swaps in a larger rectangle.
	/// </summary>
	private Rect leftKickRect ;
	
	
	public  Transform player;
	public static float speed;
	public static float triggerDistance;
	/// <summary>
	/// Gates the +50 stunt bonus to one award until stuntOn, punchOn or attackOn sets it again.
	/// </summary>
	public static bool scoreOnce;
	public static float distance;
	public GameObject raceSound;
	/// <summary>
	/// Hits taken from attacking opponents while not attacking; selects the bar texture and the
	/// wobble, crash or death outcome.
	/// </summary>
	public static int attackCount;
	public AnimationClip race;
	public AnimationClip idle;
	public AnimationClip kick;
	public AnimationClip punch;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip oneWheeling;
	public AnimationClip unstable;
	public AnimationClip stunt2;
	public AnimationClip stunt3;
	public AnimationClip stunt1;
	public WheelCollider rearWheel1;
	
	
	
	private Rect BrakeRect;
	
	private Rect stuntRect;
	
	private Rect stuntBtnRect;
	private Rect rightPunchRect;

	private Rect rightKickRect ;
	
	private Rect rightKickBtnRect;
	
	
	
	private Rect skipRect;
	
	
	/// <summary>
	/// Lets the death or survive sound play only once; crashOn sets it back to true.
	/// </summary>
	private bool audioplayOnce;
	
	/// <summary>
	/// Debounce flag: a touch held across physics steps starts only one kick until setter or
	/// attackOn re-arms it.
	/// </summary>
	private bool attackOnce ;
	
	/// <summary>
	/// Request flag set by the punch touch and consumed by Update.
	/// </summary>
	private bool leftPunchbool;
	
	private bool leftAttackbool  ;
	
	private bool stuntbool ;
	
	private bool flyoverStart ;
	private bool stuntOnce ;
	private bool punchOnce ;
	
	public AudioClip brakeSound;
	
	public AudioClip surviveSound;
	
	public AudioClip deathSound;
	
	private bool cameraScripton;
	
	/// <summary>
	/// While true, Update does not replay the race clip over the running stunt clip.
	/// </summary>
	private bool isStunting;
	
	private bool wrongway;
	
	public static bool rivalOnLeft;
	
	public static bool rivalOnRight;
	
	public  static bool isdead ;
	public static bool startGame;
	
	public Transform raycastpunch;
	public Transform raycastkick;
	public GUIStyle stuntstyle ;
	
	public GUIStyle punchstyle ;
	
	public GUIStyle kickstyle ;
	
	public GUIStyle skipstyle ;
	public static bool   playAnimationOnce;
	
	public Texture2D wrongwayTexture;
	
	public Texture2D skipTexture;
	
	public bool skipClicked;
	
	public bool isAttacking;
	
	public bool crash;
	
	public bool oneWheel;
	
	private endlessmodeGraphics script;
	
	/// <summary>
	/// Cycles through 1 to 4 and selects which stunt clip plays.
	/// </summary>
	private int stuntCount;
	
	public static AudioSource audioSource;
	
	
	public static bool hitOnce;
	
	public static int cash;
	
	public static int high;
	
	public static int score;
	
	/// <summary>
	/// Saved mode that picks which distance formula FixedUpdate uses (0 or 1).
	/// </summary>
	private int levels;
	

	
	private bool playOnce;

	/// <summary>
	/// True while the unstable clip plays; it keeps Update from replaying the race clip over it.
	/// </summary>
	private bool unstability;

	/// <summary>
	/// The isAttacking value of the last opponent touched; it keeps that value until a collision
	/// with another named opponent overwrites it.
	/// </summary>
	private bool oppoattack;

		
	/// <summary>
	/// Invoked 1.5 s after Start. It plays this object's audio when the "SoundOff" preference is 0
	/// and otherwise pauses it.
	/// </summary>
	void soundOn(){
	
		if(PlayerPrefs.GetInt("SoundOff") ==0){
			audioSource = (AudioSource)GetComponent(typeof(AudioSource));
			audio.playOnAwake = true;
			AudioListener.volume = 1;
			audio.Play();
			}else{
			audio.Pause();
			}
	}
	
	void Start () {
		
		levels = PlayerPrefs.GetInt("levels");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		
		skipClicked = false;
		startGame = false;
		stuntCount =0;
		
		isAttacking = false;
		crash = false;
		isdead = false;
		attackCount = 0;
		audioplayOnce = true;
			attackOnce = true;
		punchOnce = true;
		stuntOnce = true;
		// Example on 1280x720: x = 1280*0.015 = 19.2, y = 720*0.56 = 403.2, and the size is
		// 1280*0.12 = 153.6 on both sides.
		leftKickRect = new Rect(Screen.width*0.015f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
		
			
			
			hitOnce = true;
			
		score = 0;
		cash =0;
			
		 high = PlayerPrefs.GetInt("high");
		 cash = PlayerPrefs.GetInt("cash");
		 score = PlayerPrefs.GetInt("cash");
			
	
		speed =1000f;
		
		BrakeRect = new Rect(Screen.width*0.34f,10,Screen.width*0.35f,Screen.height);
		
		stuntRect = new Rect(Screen.width*0.12f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
		
		stuntBtnRect = new Rect(Screen.width*0.12f,Screen.height*0.78f,Screen.width*0.12f,Screen.width*0.11f);
		
		rightKickRect = new Rect(Screen.width*0.87f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
		
		rightPunchRect = new Rect(Screen.width*0.78f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
		
		// The height is width*59/365, which fixes a 365:59 ratio; at 1280 wide the size is 384 by
		// about 62.07.
		skipRect = new Rect(Screen.width*0.65f,Screen.height*0.78f, Screen.width*0.3f,  Screen.width*0.3f*59/365);
		
		
		
		
		 // Needs an object named "graphics"; its gamebar texture is stepped down on each counted
		 // hit in OnCollisionEnter.
		 script = GameObject.Find("graphics").GetComponent<endlessmodeGraphics>();
		
		
		
		// Idle is on layer 0, race on 1, and the attack, death and survive clips on 3.
		player.animation[idle.name].layer =0;
		player.animation[race.name].layer = 1;
		
		player.animation[kick.name].layer = 3;
		player.animation[punch.name].layer = 3;
		player.animation[death.name].layer = 3;
		player.animation[survive.name].layer = 3;
		
		player.animation.Play(race.name,PlayMode.StopAll);
		
		
		
		// The delay gives the scene 1.5 s before soundOn runs.
		Invoke("soundOn",1.5f);
		string bikerMesh = PlayerPrefs.GetString("bikerMesh");
	 	Debug.Log(bikerMesh);
	}
	
	/// <summary>
	/// Hides and shows both child meshes three times at 0.05 s steps, about 0.25 s in total, and
	/// ends with them visible.
	/// </summary>
	IEnumerator flashPlayer() {        
		
		player.FindChild("biker-v3").renderer.enabled = false;
		player.FindChild("bike_crb").renderer.enabled = false;
		
      	yield return new WaitForSeconds (0.05f);        
      
      	player.FindChild("biker-v3").renderer.enabled = true;
      	player.FindChild("bike_crb").renderer.enabled = true;
      
      	yield return new WaitForSeconds (0.05f);        
     
      	player.FindChild("biker-v3").renderer.enabled = false;
      	player.FindChild("bike_crb").renderer.enabled = false;
      
      	yield return new WaitForSeconds (0.05f);        
      
      	player.FindChild("biker-v3").renderer.enabled = true;
      	player.FindChild("bike_crb").renderer.enabled = true;
      
      	yield return new WaitForSeconds (0.05f);        
     
      	player.FindChild("biker-v3").renderer.enabled = false;
      	player.FindChild("bike_crb").renderer.enabled = false;
      
      	yield return new WaitForSeconds (0.05f);        
      
      	player.FindChild("biker-v3").renderer.enabled = true;
      	player.FindChild("bike_crb").renderer.enabled = true;
      			
      
	}

	/// <summary>
	/// When wrongway is set, it lays the player on its side (z angle 90) and flashes it.
	/// </summary>
	void wrongwayOn(){
		if(wrongway){
			player.localEulerAngles =  new Vector3(359.4005f,0f,90f);
			
			StartCoroutine("flashPlayer");
			
		}
		
		
	}
	
	void FixedUpdate(){
		
		
		
		
		
		
			// In level 0, distance is an offset plus z, and triggerDistance is what remains.
			// Example: z = -1000 and trigger z = 500 give distance 16 and triggerDistance 1500. In
			// level 1, distance itself is the remaining gap. Both require
			// "TimeFinishTimeMode(Clone)" to exist while racing; otherwise Find returns null and
			// the access throws.
			if(levels == 0){
		if(startGame && !crash && !isdead){
			distance =  1016 +  transform.position.z;
			Vector3 triggerPosition = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position;
			
			triggerDistance = triggerPosition.z -  transform.position.z;
			
			}
	
			}else if (levels == 1){
				if(startGame && !crash && !isdead){
			Vector3 triggerPosition = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position;
		distance=	triggerPosition.z -  transform.position.z;
					
			}
				}
		// Zeroes velocity every physics step while crashed so the rider stays put.
		if(crash){
		player.rigidbody.velocity = Vector3.zero;
		player.rigidbody.angularVelocity = Vector3.zero;
			
		}	
		
		
		
		
		// In the editor, touch handling is skipped and OnGUI buttons drive attacks instead.
		if(Application.isEditor){
			
								
						}else{
						
		
		
		if(handleArrow.start){
			startGame =true;
			
			}
		

		
		if(startGame &&  ! isdead && !crash){
		
		// Each active touch is tested against every button. A hit enlarges that button from 0.12
		// to 0.14 of the width and shifts it up-left to look pressed.
		for(int i=0;i<Input.touchCount;i++){
		
		
	Touch t = Input.GetTouch(i);
		 
		 if((t.phase != TouchPhase.Ended) && (t.phase != TouchPhase.Canceled)){
		// Touch y runs from the bottom but GUI y runs from the top. On a 720-high screen, touch y
		// 100 becomes 620.
		Vector2 touchPos = new Vector2(t.position.x,Screen.height - t.position.y);
		
		
		if(rightPunchRect.Contains(touchPos)){
			
			
			rightPunchRect = new Rect(Screen.width*0.77f,Screen.height*0.75f,Screen.width*0.14f,Screen.width*0.14f);
			// setter re-arms punchOnce after punch.length, so a held touch gives one punch per
			// clip.
			if(punchOnce){
			leftPunchbool = true;
				punchOnce =false;
			Invoke("setter",punch.length);
			}
			
			}else{
				rightPunchRect = new Rect(Screen.width*0.78f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
				}
		
			
			// The hit test uses stuntBtnRect, but it is the drawn stuntRect that gets resized.
			if(stuntBtnRect.Contains(touchPos)){
			
			
			stuntRect = new Rect(Screen.width*0.11f,Screen.height*0.75f,Screen.width*0.14f,Screen.width*0.14f);
			if(stuntOnce){
			stuntbool = true;
				stuntOnce =false;
			}
			
			}else{
				stuntRect = new Rect(Screen.width*0.12f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
				}
					
					
					
			// Both kick buttons set the same leftAttackbool request.
			if(rightKickRect.Contains(touchPos)){
			       
			       rightKickRect = new Rect(Screen.width*0.86f,Screen.height*0.55f,Screen.width*0.14f,Screen.width*0.14f);
			       if(attackOnce){
			leftAttackbool = true;
				attackOnce =false;
					Invoke("setter",kick.length);
			}
			
			}else{
				rightKickRect = new Rect(Screen.width*0.87f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
				}
				
				
				if(leftKickRect.Contains(touchPos)){
			       
			       leftKickRect = new Rect(Screen.width*0.015f,Screen.height*0.55f,Screen.width*0.14f,Screen.width*0.14f);
			       if(attackOnce){
			leftAttackbool = true;
				attackOnce =false;
					Invoke("setter",kick.length);
			
			
			}
			
			}else{
				leftKickRect = new Rect(Screen.width*0.015f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
				}

		}else{		
					rightPunchRect = new Rect(Screen.width*0.78f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
				rightKickRect = new Rect(Screen.width*0.87f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
				leftKickRect = new Rect(Screen.width*0.015f,Screen.height*0.56f,Screen.width*0.12f,Screen.width*0.12f);
				stuntRect = new Rect(Screen.width*0.12f,Screen.height*0.76f,Screen.width*0.12f,Screen.width*0.12f);
				
			
				
				stuntbool = false;
				
				
				leftPunchbool = false;
				
				leftAttackbool =false;
	
	}
	
}

		}
		
		
		}
	}
	
	/// <summary>
	/// Re-arms all three debounce flags; it is invoked after the punch or kick clip length.
	/// </summary>
	void setter(){
	attackOnce = true;
		punchOnce = true;
		stuntOnce = true;
		}
	
	
	// Update is called once per frame
	void Update () {
	
	
	if(!isAttacking){
	if(startGame && !crash && !isdead && !unstability && !isStunting){
	
			player.animation.Play(race.name,PlayMode.StopAll);
			raceSound.SetActive(true);
			
			}
			
			}
	
	
	if(startGame &&  ! isdead && !crash){
	
	// Adding a Rigidbody and enabling the collider makes the punch hitbox collide; punchOn removes
	// both when the clip ends.
	if(leftPunchbool){
	
		isAttacking = true;
		
		raycastpunch.gameObject.AddComponent<Rigidbody>();
		raycastpunch.collider.enabled = true;
		
		player.animation.Play(punch.name,PlayMode.StopAll);
			
		
		Invoke("punchOn",punch.length);
		
		leftPunchbool =false;
		
		}
	
	
	if(leftAttackbool){
		leftAttackbool =false;
		
		isAttacking = true;
		
		raycastkick.gameObject.AddComponent<Rigidbody>();
		raycastkick.collider.enabled = true;
		
		player.animation.Play(kick.name,PlayMode.StopAll);
			
		Invoke("attackOn",kick.length);
		
		
		
		}
		
		
		
		// stuntCount increases and wraps from 5 back to 1, so presses cycle through 1, 2, 3, 4, 1.
		// The first press plays oneWheeling.
		if(stuntbool){
		isStunting = true;
		
		 stuntCount++;
	 	
	 	if(scoreOnce){
	 	
	 	score += 50;
	 	
	 	scoreOnce = false;
	 	
	 	}
	 	
	 	print(stuntCount);
	 	
	 	if(stuntCount>=5){
			stuntCount = 1;
			
	 	}
	 
		
		if(stuntCount== 1){
		player.animation.Play(oneWheeling.name,PlayMode.StopAll);
		Invoke("stuntOn",oneWheeling.length);
		}else if(stuntCount == 2){
	 		// Stunt 2 sets the sign of x scale by height band. Example: at y = 10 with scale.x =
	 		// -2, it becomes 2. At y = 15 with scale.x = 2, it becomes -2.
	 		if(transform.position.y  > -5.495418f && transform.position.y < 14.03454f){
	 			if(transform.localScale.x <=-1.5){
	 				Vector3 scale = transform.localScale;
	 				scale.x *=-1f;
	 				transform.localScale = scale;

	 			}

	 		}
	 			if(transform.position.y >= 14.03454 && transform.position.y < 17.64518){
	 			if(transform.localScale.x >=1.5){
	 				Vector3 scale = transform.localScale;
	 				scale.x *=-1f;
	 				transform.localScale = scale;

	 			}

	 		}

	 		player.animation.Play(stunt1.name,PlayMode.StopAll);
		
		Invoke("stuntOn",stunt1.length);
		
		
		}else if(stuntCount == 3){
		
		
			player.animation.Play(stunt2.name,PlayMode.StopAll);
		
		Invoke("stuntOn",stunt2.length);
		
		
		}else if(stuntCount == 4){
		
			player.animation.Play(stunt3.name,PlayMode.StopAll);
		
		Invoke("stuntOn",stunt3.length);
		
		
		}
	
		
		// Cleared so that each request plays exactly one stunt.
		stuntbool = false;
	
	
		}
		
		
			}
			
			
			}
	
	
	
	
	/// <summary>
	/// Runs after the stunt clip. It ends the stunt and re-arms both the stunt request and the
	/// score bonus.
	/// </summary>
	void stuntOn(){
		
		isStunting =false;
		stuntOnce = true;
		scoreOnce = true;
	}
		
		
	
	/// <summary>
	/// Destroying the added Rigidbody lets the next punch add one again. It also re-arms the hit,
	/// score and animation flags.
	/// </summary>
	void punchOn(){
	scoreOnce  = true;
	
	
	raycastpunch.collider.enabled = false;
	Destroy(raycastpunch.rigidbody);
			hitOnce = true;
		isAttacking =false;
		punchOnce =true;
		global::score.opponentCrashedonce =true;
		
		
		playAnimationOnce = true;
		}
	
	
	void attackOn(){
			
			
			scoreOnce  = true;
			 hitOnce = true;
			 
			
			raycastkick.collider.enabled = false;
	Destroy(raycastkick.rigidbody);
	
		isAttacking =false;
		
		global::score.opponentCrashedonce =true;
		
		
		
		attackOnce = true;
		playAnimationOnce = true;
		}
		
		
		
		
		/// <summary>
		/// Same steps as attackOn; used by the left kick path in OnGUI.
		/// </summary>
		void attackOn1(){
			scoreOnce  = true;
		hitOnce = true;
			
			
			raycastkick.collider.enabled = false;
	Destroy(raycastkick.rigidbody);
	
		isAttacking =false;
		
		global::score.opponentCrashedonce =true;
		
		
		attackOnce =true;
		playAnimationOnce = true;
		}
		
	
	
	
	
	/// <summary>
	/// Buttons are drawn only while racing, alive, uncrashed and in "Idle" graphics mode, so
	/// gameover hides them.
	/// </summary>
	void OnGUI(){
	
	
	
	
		if(startGame && !crash && !isdead){
		GUI.depth =1;
		
		
		if(endlessmodeGraphics.gameMode == "Idle"){
		
		
	
		
	if( wrongway){
		GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f *90/740), wrongwayTexture);
		}
		
	
	if(GUI.Button(rightKickRect,"",kickstyle)){
		if(Application.isEditor){
		isAttacking = true;
		
		raycastkick.gameObject.AddComponent<Rigidbody>();
		raycastkick.collider.enabled = true;
		
		player.animation.Play(kick.name,PlayMode.StopAll);
			
		Invoke("attackOn",kick.length);
		leftAttackbool=false;
		}
	}
	
	// OnGUI runs several events per frame; checking Repaint makes a Y keypress trigger the kick
	// once per frame.
	if(GUI.Button(leftKickRect,"",kickstyle) || (Input.GetKeyDown(KeyCode.Y) && Event.current.type == EventType.Repaint)){
		isAttacking = true;
		
		raycastkick.gameObject.AddComponent<Rigidbody>();
		raycastkick.collider.enabled = true;
		
		// Each left kick mirrors the rider's x scale, so two left kicks restore the original
		// facing.
		Vector3 scale = gameObject.transform.localScale;
		scale.x = scale.x*(-1);
		
		gameObject.transform.localScale = scale;
		player.animation.Play(kick.name,PlayMode.StopAll);
			
		Invoke("attackOn1",kick.length);
	
		}
	
	if(GUI.Button(rightPunchRect,"",punchstyle)){
		
		if(Application.isEditor){
		leftPunchbool = true;
			}
			
		
		}
		
		
		// Stunts are driven only by touch; this click has no effect.
		if(GUI.Button(stuntRect,"",stuntstyle)){
		
		}
		
		}
		
		
		
		
	}
		
	
	// While crashed but alive with score 100 or more, skip ends the crash at once and cancels the
	// scheduled crashOn. Example: a score of 130 drops to 30.
	if(startGame && crash && ! isdead){
	if(score >=100){	
	if(GUI.Button(skipRect,"",skipstyle)){
	
	skipClicked = true;
	
	opponentMovement.skip = true;
	
	crashOn();
	CancelInvoke("crashOn");
			
			score -=100;
			
			StartCoroutine("flashPlayer");
		}
		}
		
		
		}
		
		
		
		
	}
	
	
	void skipp(){
		skipClicked =false;
			}
			
			
	void unstablebike(){
	unstability =false;
	}
	
	/// <summary>
	/// Traffic, hurdles and nine counted hits each play death, stop the race sound and switch to
	/// GameOver after the death clip.
	/// </summary>
	void OnCollisionEnter(Collision col){
	
	
	if(col.transform.tag == "Traffic"){
	
		 player.animation.Play(death.name,PlayMode.StopAll);
			
			Invoke("gameover",death.length);
			isdead = true;
			crash = true;
			raceSound.SetActive(false);
		
		if(audioplayOnce){
		audio.PlayOneShot(deathSound);
			audioplayOnce = false;
		}
		
		}
		
		
	
		if(col.gameObject.name.Contains("Fatguy")){
		
		oppoattack = col.transform.GetComponent<controls>().isAttacking;
		
		}
		
		
		if(col.gameObject.name.Contains("Tallguys")){
		
		oppoattack = col.transform.GetComponent<Opponentendless>().isAttacking;
		
		}
	
	
	// A hit counts only if the player was not attacking and the opponent was.
	if(col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent"){
	
	if(!isAttacking && oppoattack && ! crash && ! isdead){
	
	attackCount++;
	
	
	// Steps the bar down one texture per counted hit; from gameplaybar6 it goes straight to
	// gameplaybar4.
	if( script.gamebar.name.Equals("gameplaybar10")){
	
		script.gamebar  = Resources.Load("gameplaybar9") as Texture2D  ;
		
		}else if(script.gamebar.name.Equals("gameplaybar9")){
		
		script.gamebar  = Resources.Load("gameplaybar8") as Texture2D  ;
		
		}else if(script.gamebar.name.Equals("gameplaybar8")){
		
		script.gamebar  = Resources.Load("gameplaybar7") as Texture2D  ;
		
		}else if(script.gamebar.name.Equals("gameplaybar7")){
		
		script.gamebar  = Resources.Load("gameplaybar6") as Texture2D  ;
		
		}else if(script.gamebar.name.Equals("gameplaybar6")){
		
		script.gamebar  = Resources.Load("gameplaybar4") as Texture2D  ;
		
		}else if(script.gamebar.name.Equals("gameplaybar4")){
		
		script.gamebar  = Resources.Load("gameplaybar3") as Texture2D  ;
		
		}else if(script.gamebar.name.Equals("gameplaybar3")){
		
		script.gamebar  = Resources.Load("gameplaybar2") as Texture2D  ;
		
		}else if(script.gamebar.name.Equals("gameplaybar2")){
		
		script.gamebar  = Resources.Load("gameplaybar1") as Texture2D  ;
		
		}else if(script.gamebar.name.Equals("gameplaybar1")){
		
		script.gamebar  = Resources.Load("Gameplay_br2") as Texture2D  ;
		
		}
	
	
	
	
	if(attackCount>=9){
	
		 player.animation.Play(death.name,PlayMode.StopAll);
			
			Invoke("gameover",death.length);
			isdead = true;
			crash = true;
			raceSound.SetActive(false);
		
		if(audioplayOnce){
		audio.PlayOneShot(deathSound);
			audioplayOnce = false;
		}
	
	}
	
	
	// On the 3rd or 6th hit, traffic stops and the rider freezes and plays survive. A rider past
	// an edge is nudged 0.5 inward. Example: x = -3 with scale.x = 2 becomes x = -2.5 with scale.x
	// = -2. crashOn undoes this after the survive clip.
	if(attackCount == 3 || attackCount == 6 || attackCount ==12){
	
	print("inside crash");
	
	crash = true;
	
	TrafficManager.gameStatus = false;
						opponentMovement.playerCrashed =true;
						
						
						if(transform.position.x <= -2.8f){
							if(transform.localScale.x >= 1.5f){
								Vector3 scale = transform.localScale;
								scale.x *=-1f;
								transform.localScale = scale;
								
							}
							
							print("insidee" + transform.position);
							transform.position += new Vector3(0.5f,0,0);
							
							
							
							}
							if(transform.position.x > 7f){
							if(transform.localScale.x <= -1.5f){
								Vector3 scale = transform.localScale;
								scale.x *=-1f;
								transform.localScale = scale;
								
							}
							
							print("insidee" + transform.position);
							transform.position -= new Vector3(0.5f,0,0);
							
							
							
							}
							
							
							player.rigidbody.velocity = Vector3.zero;
		player.rigidbody.angularVelocity = Vector3.zero;
						player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		 player.animation.Play(survive.name,PlayMode.StopAll);
		 
		 raceSound.SetActive(false);
		 
		 
		 if(audioplayOnce){
		audio.PlayOneShot(surviveSound);
			audioplayOnce = false;
		}
		
		
		BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
		// Shifts the collider centre while crashed; crashOn sets it back to 0.02.
		boxCollider.center = new Vector3(0.46f,boxCollider.center.y,boxCollider.center.z);
		
						Invoke("crashOn",survive.length);
						
						}else if(attackCount !=3 && attackCount != 6 && attackCount !=9 && attackCount !=10 &&! crash){
						
						unstability =true;
						player.animation.Play(unstable.name,PlayMode.StopAll);
		
		Invoke("unstablebike",unstable.length);
				
				}
	
	
	
	
	}
	
	
	}
	
	
	if(col.gameObject.tag.Equals("hurdle")){
	
	
	player.animation.Play(death.name,PlayMode.StopAll);
			
			Invoke("gameover",death.length);
			isdead = true;
			crash = true;
			raceSound.SetActive(false);
		
		if(audioplayOnce){
		audio.PlayOneShot(deathSound);
			audioplayOnce = false;
		}
	}
	
	
	}
	
	/// <summary>
	/// Changing gameMode also stops OnGUI from drawing the attack buttons.
	/// </summary>
	void gameover(){
			endlessmodeGraphics.gameMode = "GameOver";
			}
	
	
	/// <summary>
	/// Ends a crash: it restarts traffic, frees movement except rotation and Y, re-arms the sounds
	/// and resumes the race clip.
	/// </summary>
	void crashOn(){
	TrafficManager.gameStatus = true;
	player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation |  RigidbodyConstraints.FreezePositionY;
	
	
	
	audioplayOnce = true;
	 	crash = false;
	 	
	 	player.animation.Play(race.name,PlayMode.StopAll);
			raceSound.SetActive(true);
	 	
	 	
	 	BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
		boxCollider.center = new Vector3(0.02f,boxCollider.center.y,boxCollider.center.z);
					
	}
	
	
}
