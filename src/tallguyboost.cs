/*
 * Runs a ten-step boost meter for the rider in the heavyBikeEnvoirment scene, and the meter's only
 * state is which texture is set as booststyle's background. Update fills the meter one step for
 * each 150 units travelled along z. While a boost is active, Update instead drains one step per
 * second and sets tallguyControls.boostbool. FixedUpdate reads touches on the on-screen button to
 * start or stop the boost, and empty ends a boost and rearms the distance threshold. OnGUI only
 * draws the button, whose rect grows while pressed, and the rider's start, dead and crash flags
 * gate all of this.
 */
using UnityEngine;

public class tallguyboost : MonoBehaviour {

	private float totalDistance;
	/// <summary>
	/// The z position the rider must reach for the next meter step; wherever it is set, it becomes
	/// the current z plus 150.
	/// </summary>
	private float boostDistance;
	private float currentDistance;
	/// <summary>
	/// Button area in GUI coordinates with the origin at the top left; width and height both scale
	/// with Screen.width, so the button stays square.
	/// </summary>
	private Rect boostRect;

	/// <summary>
	/// True while a boost is running; it switches Update from filling the meter to draining it.
	/// </summary>
	private bool startboost;

	/// <summary>
	/// Meter frames: whichever one is booststyle's background is the meter level, with boostempty
	/// as zero and boost10 as full.
	/// </summary>
	public Texture2D boost10;
	public Texture2D boost9;
	public Texture2D boost8;
	public Texture2D boost7;
	public Texture2D boost6;
	public Texture2D boost5;
	public Texture2D boost4;
	public Texture2D boost3;
	public Texture2D boost2;
	public Texture2D boost1;
	public Texture2D boostempty;

	public GUIStyle booststyle;

	public static bool runBoost = false;
	/// <summary>
	/// When Update finds this true, it raises the meter two steps and clears the flag.
	/// </summary>
	public static bool booster = false;

	private tallguyControls script;
	/// <summary>
	/// Seconds gathered toward the next one-second drain step; neither empty() nor a release resets
	/// it, so a new boost can lose its first step in under a second.
	/// </summary>
	private float timer = 0;
	
	// Use this for initialization
	void Start () {
		// Example at 1920x1080: x 42.24, y 604.8 and a side of 230.4 pixels.
		boostRect = new Rect(Screen.width*0.022f,Screen.height*0.56f,Screen.width*0.120f,Screen.width*0.120f);
		// Needs a tallguyControls on the same object; its oneWheel flag and both shiftParticle
		// objects are switched off whenever the boost stops.
		script = transform.GetComponent<tallguyControls>();
		currentDistance = transform.position.z;
		// The first meter step comes after 150 units of forward travel from the spawn z.
		boostDistance = currentDistance + 150f;
		booster = false;
		startboost = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
			if (tallguyControls.startGame && !tallguyControls.isdead) {
				// Two steps per flag: boostempty becomes boost2, boost1 becomes boost3 and so on;
				// boost8 and boost9 both end at boost10, and boost10 stays unchanged.
				if (booster) {
					if (booststyle.normal.background == boostempty) {
						booststyle.normal.background = boost2;
					} else if (booststyle.normal.background == boost1) {
						booststyle.normal.background = boost3;
					} else if (booststyle.normal.background == boost2) {
						booststyle.normal.background = boost4;
					} else if (booststyle.normal.background == boost3) {
						booststyle.normal.background = boost5;
					} else if (booststyle.normal.background == boost4) {
						booststyle.normal.background = boost6;
					} else if (booststyle.normal.background == boost5) {
						booststyle.normal.background = boost7;
					} else if (booststyle.normal.background == boost6) {
						booststyle.normal.background = boost8;
					} else if (booststyle.normal.background == boost7) {
						booststyle.normal.background = boost9;
					} else if (booststyle.normal.background == boost8) {
						booststyle.normal.background = boost10;	
					} else if (booststyle.normal.background == boost9) {
						booststyle.normal.background = boost10;
					}
					booster = false;
				}
				currentDistance = transform.position.z;
				// While not boosting, the boost effects are kept off every frame and distance is
				// counted.
				if (!startboost) { 
					tallguyControls.boostbool = false;
					script.oneWheel = false;
					script.shiftParticle.SetActive (false);
					script.shiftParticle2.SetActive (false);
					// Only a z inside the 10-unit window counts. Example: with the threshold at
					// 150, a rider at 152 steps the meter and moves the threshold to 302. A z past
					// 160 neither steps the meter nor moves the threshold.
					if (currentDistance >= boostDistance && currentDistance <= (boostDistance + 10)) {
						currentDistance = transform.position.z;
						boostDistance = currentDistance + 150f;
						if (booststyle.normal.background == boostempty) {
							booststyle.normal.background = boost1;
							print("inside if " + booststyle.normal.background.name);
						} else if (booststyle.normal.background == boost1) {
							booststyle.normal.background = boost2;
						} else if (booststyle.normal.background == boost2) {
							booststyle.normal.background = boost3;
						} else if (booststyle.normal.background == boost3) {
							booststyle.normal.background = boost4;
						} else if (booststyle.normal.background == boost4) {
							booststyle.normal.background = boost5;
						} else if (booststyle.normal.background == boost5) {
							booststyle.normal.background = boost6;
						} else if (booststyle.normal.background == boost6) {
							booststyle.normal.background = boost7;
						} else if (booststyle.normal.background == boost7) {
							booststyle.normal.background = boost8;	
						} else if (booststyle.normal.background == boost8) {
							booststyle.normal.background = boost9;	
						} else if (booststyle.normal.background == boost9) {
							booststyle.normal.background = boost10;	
						}
					}
				}
				// Draining: each full second drops one step and keeps boostbool true, so a meter
				// at boost3 gives about three seconds. This code first sets boostbool at the first
				// one-second tick, and at boostempty it turns the effects off.
				if (startboost) {
					timer += Time.deltaTime;
					if (timer >= 1) {
						timer = 0;
						if (booststyle.normal.background == boostempty) {
							tallguyControls.boostbool = false;
							script.oneWheel = false;
							script.shiftParticle.SetActive (false);
							script.shiftParticle2.SetActive (false);
						} else if (booststyle.normal.background == boost1) {
							// On the last step the boost stays on a quarter second more, then
							// empty() stops it and rearms the threshold.
							booststyle.normal.background = boostempty;
							tallguyControls.boostbool = true;	
							Invoke("empty",0.25f);
						} else if (booststyle.normal.background == boost2) {
							booststyle.normal.background = boost1;
							tallguyControls.boostbool = true;
						} else if (booststyle.normal.background == boost3) {
							booststyle.normal.background = boost2;
							tallguyControls.boostbool = true;
						} else if (booststyle.normal.background == boost4) {
							booststyle.normal.background = boost3;
							tallguyControls.boostbool = true;
						} else if (booststyle.normal.background == boost5) {
							booststyle.normal.background = boost4;
							tallguyControls.boostbool = true;
						} else if (booststyle.normal.background == boost6) {
							booststyle.normal.background = boost5;
							tallguyControls.boostbool = true;
						} else if (booststyle.normal.background == boost7) {
							booststyle.normal.background = boost6;
							tallguyControls.boostbool = true;	
						} else if (booststyle.normal.background == boost8) {
							booststyle.normal.background = boost7;
							tallguyControls.boostbool = true;
						} else if (booststyle.normal.background == boost9) {
							booststyle.normal.background = boost8;
							tallguyControls.boostbool = true;	
						} else if (booststyle.normal.background == boost10) {
							booststyle.normal.background = boost9;
							tallguyControls.boostbool = true;
						}
					}
				}
			}
		}
	}
	void FixedUpdate(){
		if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
			if(tallguyControls.startGame && !tallguyControls.isdead && !transform.GetComponent<tallguyControls>().crash){
				// a finger on the boost button keeps the boost whatever the other fingers do; with none on it
				// the boost ends, also when the finger was lifted between fixed steps and left no Ended touch
				bool boostHeld = boostControl.heldOn(boostRect);
				if(!boostHeld && startboost)
					empty();
				for(int i = 0; i < Input.touchCount; i++){
					Touch t = Input.GetTouch(i);
					if(t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
					{
						// Touch positions count y upward from the bottom of the screen, while GUI
						// rects count from the top, so y is flipped before the button test.
						Vector2 touchInverted = new Vector2(t.position.x, Screen.height - t.position.y);
						if(boostRect.Contains(touchInverted)){
							// Compares texture names here, unlike the reference checks in Update.
							// A non-empty meter starts the boost and swaps in the larger pressed
							// rect, with a side of 14% instead of 12% of screen width.
							if(!booststyle.normal.background.name.Equals(boostempty.name)){
								startboost = true;
								boostRect = new Rect(Screen.width*0.012f,Screen.height*0.550f,Screen.width*0.140f,Screen.width*0.140f);
							}else{
								tallguyControls.boostbool = false;
								script.oneWheel = false;
								script.shiftParticle.SetActive (false);
								script.shiftParticle2.SetActive (false);
								startboost = false;
								boostRect = new Rect(Screen.width*0.022f,Screen.height*0.56f,Screen.width*0.120f,Screen.width*0.120f);
							}
						}else if(!boostHeld){
							tallguyControls.boostbool = false;
							script.oneWheel = false;
							script.shiftParticle.SetActive (false);
							script.shiftParticle2.SetActive (false);
							startboost = false;
							currentDistance = transform.position.z;
							boostDistance = currentDistance + 150f;
							boostRect = new Rect(Screen.width*0.022f,Screen.height*0.56f,Screen.width*0.120f,Screen.width*0.120f);
						}
					}
					else if(!boostHeld)
					{
						tallguyControls.boostbool = false;
						script.oneWheel = false;
						script.shiftParticle.SetActive (false);
						script.shiftParticle2.SetActive (false);
						startboost = false;
						currentDistance = transform.position.z;
						boostDistance = currentDistance + 150f;
						boostRect = new Rect(Screen.width*0.022f,Screen.height*0.56f,Screen.width*0.120f,Screen.width*0.120f);
					}
					// Tests the raw touch position against boostRect; an ended or canceled touch
					// there also ends the boost and rearms the threshold.
					if (boostRect.Contains(t.position)) {
						if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
							currentDistance = transform.position.z;
							boostDistance = currentDistance + 150f;
							tallguyControls.boostbool = false;
							script.oneWheel = false;
							script.shiftParticle.SetActive (false);
							script.shiftParticle2.SetActive (false);
							startboost = false;
							boostRect = new Rect(Screen.width*0.022f,Screen.height*0.56f,Screen.width*0.120f,Screen.width*0.120f);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Ends a boost. The effects are cleared only in heavyBikeEnvoirment, but startboost and the
	/// distance threshold are reset in any scene. FixedUpdate calls it directly, and Update calls
	/// it by Invoke after the last meter step.
	/// </summary>
	void empty(){
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			tallguyControls.boostbool = false;
			script.oneWheel = false;
			script.shiftParticle.SetActive (false);
			script.shiftParticle2.SetActive (false);
		}
		startboost = false; 
		currentDistance = transform.position.z;
		boostDistance = currentDistance + 150f;

	}

	void OnGUI(){
		GUI.depth = 0;
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			// Draws the button with the current meter frame and ignores the click result, because
			// boosting is driven by touches in FixedUpdate.
			if (tallguyControls.startGame && !tallguyControls.isdead && !transform.GetComponent<tallguyControls>().crash && graphicsStyle.gameMode == "Idle") {
				if (GUI.Button (boostRect, string.Empty, booststyle)) {
					
				};
			}
		}else if(Application.loadedLevelName.Equals ("heavybikeGame")){
			// In heavybikeGame the drawing is gated by endlessTallguyControl and
			// endlessmodeGraphics, while Update and FixedUpdate act only in heavyBikeEnvoirment.
			if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !transform.GetComponent<endlessTallguyControl>().crash && endlessmodeGraphics.gameMode == "Idle") {
				if (GUI.Button (boostRect, string.Empty, booststyle)) {
					
				};
			}
		}
	}
}
