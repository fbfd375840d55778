/*
 * Draws the in-game HUD and the pause and game-over dialogs for the "endlessMode" and
 * "heavybikeGame" scenes, using Unity's immediate-mode GUI. The static string gameMode acts as a
 * small state machine: OnGUI reads it on every GUI event and draws the Idle HUD, the Pause dialog
 * or the GameOver dialog, while the HUD pause button, the Escape key in Update and gameoverstatus
 * switch it. Run state such as started, dead, score and distance comes from the static fields of
 * endlessmodeControl or endlessTallguyControl, depending on the loaded scene name. Pausing sets
 * Time.timeScale to 0 and mutes AudioListener when sound is on. Dialog buttons copy the score into
 * the "cash" PlayerPrefs key before reloading the scene or loading "mainMenu3".
 */
using UnityEngine;

public class endlessmodeGraphics : MonoBehaviour
{
		private int klevel = 1;
		private bool scoreOnce;
		private int cashDifference;
		private int checkpoints = 0;
		private Rect levelclearMenu;
		private Rect levelclearRestart;
		public	GUIStyle labels;
		public	GUIStyle pauseStyle;
		public  GUIStyle nextStyle;
		public	GUIStyle resumeStyle;
		public	GUIStyle newGameStyle;
		public	GUIStyle retryStyle;
		public	GUIStyle replayStyle;
		public	GUIStyle menuStyle = new GUIStyle();
		public  Texture2D pauseaddtexture;
		public  Texture2D gameoveraddtexture;
		public  Texture2D leveladdtexture;

		public  Texture2D timeBg;
		public GUIStyle pauseaddbutton;
		public GUIStyle gameoveraddbutton;
		public GUIStyle leveladdbutton;
		private bool blinking;
		/// <summary>
		/// Set to true on every GUI event while the Pause or GameOver dialog is drawn. Update uses
		/// it to decide whether to run its real-time pulse timer.
		/// </summary>
		public static bool ispaused;
		private Rect addtextureRect;
		public	Texture2D scoreDisplay;
		public	Texture2D positionDisplay;
		public Texture2D checkPointDisplay;
		private Rect pauseaddbuttonRect;
		private Rect smallerRect;
		private Rect biggerRect;
		
		public Texture2D pauseDialogue;
		public Texture2D gamebar;
		public Texture2D overDialogue;
		
		private bool playonce;
		private bool pauseadd;
		private bool charboostonce;
		private Rect dpGrp;
		/// <summary>
		/// Static and public. Update swaps it between a 0.1-width rect at x 0.87 and a 0.12-width
		/// rect at x 0.86, depending on whether a touch lies inside it.
		/// </summary>
		public static Rect pausePos ;
		private Rect pausePosBtn;
		private Rect grpRect;
		private Rect pauseDialoguePos;
		private Rect resumePos;
		private Rect menuPos;
		private Rect pausenewGamePos;
		private Rect pausemenuPos;
		private Rect newGamePos;
		private bool gameoveronce;

		private float myTimer;
		private float w;
		private float h;
		/// <summary>
		/// Selects what OnGUI draws: "Idle", "Pause" or "GameOver". Any other value is turned back
		/// into "Idle" on the next GUI event.
		/// </summary>
		public static  string gameMode;
		
		AudioSource audioSource;
		private bool gameOverAd;
		private bool levelCompleteAdd;
		private int levels;
		private int distance;
		private bool showPauseAd = false;
		private bool showGameoverAd = false;
		private bool showLevelcompleteAd = false;
		private bool started = false;
		private bool death = false;
		/// <summary>
		/// Real seconds since the previous paused frame. Time.deltaTime is 0 while timeScale is 0,
		/// so this value is measured from realtimeSinceStartup instead.
		/// </summary>
		public static float deltaTime;
		/// <summary>
		/// Advanced only while ispaused is true, so the first paused frame's delta spans the whole
		/// unpaused stretch before it; for example, 30 s after Start pushes adder past 0.5 at once.
		/// </summary>
		private static float _lastframetime;
	
	/// <summary>
	/// Statics such as ispaused and gameMode keep their values across a scene reload, so Start
	/// resets every flag before caching the screen-proportional rects.
	/// </summary>
	void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key. With 0, the game-over dialog shows
		// distance; with 1, the HUD shows a timer and the dialog shows checkpoints.
		levels = PlayerPrefs.GetInt("levels");
		showPauseAd = false;
		showGameoverAd = false;
		showLevelcompleteAd = false;
		blinking = true;
		checkpoints = 0;
		pauseadd = true;
		ispaused = false;
		scoreOnce = true;
		myTimer = 2f;
		_lastframetime = Time.realtimeSinceStartup;
		gameoveronce = true;



		playonce = true;
		gameOverAd = true;
		levelCompleteAdd = true;
	    charboostonce = true;
		// A SoundOff value of 0 means sound is on. Any other value pauses this object's audio here
		// and again in every Update.
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
			audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		 	audio.playOnAwake = true;
		}
		else
		{
			audio.Pause();
		}
		
		// The game-over buttons reload the scene without restoring timeScale, so this line is what
		// unfreezes the new run.
		Time.timeScale=1;
		gameMode = "Idle";
		
		w = Screen.width;
		h = Screen.height;
		
		labels.normal.textColor = new Color(200.0f/255.0f,230.0f/255.0f,255.0f/255.0f,1.0f);
		// GetFontSize(24) divides the smaller screen side by 24. For 1280x720 that gives 720/24 =
		// 30, but OnGUI overwrites the size before drawing.
		labels.fontSize = GetFontSize(24);
		labels.fontStyle = FontStyle.Bold;
	
		// A band 75% of the screen width, leaving 12.5% on each side, with height at a 1024:80
		// ratio. For a width of 1280 this gives 960 x 75.
		addtextureRect = new Rect(Screen.width*0.125f,0,Screen.width*0.75f,Screen.width*0.75f*80/1024);

		// Only the width of this rect is used, to size the HUD labels. For a width of 1280,
		// dpGrp.width is 640, so a 0.1 label box is 64 px.
		dpGrp = new Rect(w*0.02f, h*0.02f, w*0.5f, w*0.5f);

		// Update replaces this rect with one at x 0.87 on the first frame that has a touch.
		pausePos = new Rect(Screen.width*0.78f, 10, Screen.width*0.1f, Screen.width*0.1f);
		pausePosBtn = new Rect(Screen.width*0.93f, Screen.height*0.04f, Screen.width*0.05f, Screen.width*0.05f);
		grpRect = new Rect(0,0,w,h);
		// The dialog is sized from the width alone, with height 0.517 of the width, so its aspect
		// ratio is the same on every screen.
		pauseDialoguePos = new Rect(Screen.width*0.305f, Screen.width*0.05f, Screen.width*0.375f, Screen.width*0.517f);
		// All dialog buttons share x 0.33 and width 0.325 and are stacked at 0.2, 0.43 and 0.6 of
		// the height. Update rebuilds resumePos at 0.4 on touch frames.
		resumePos = new Rect(Screen.width*0.33f ,Screen.height*0.43f ,Screen.width*0.325f ,Screen.height*0.1f);
		pausenewGamePos = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
		pausemenuPos = new Rect(Screen.width*0.33f ,Screen.height*0.6f ,Screen.width*0.325f ,Screen.height*0.1f);
		menuPos = new Rect(Screen.width*0.33f ,Screen.height*0.6f ,Screen.width*0.325f ,Screen.height*0.1f);
		newGamePos = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
		
		// reset1 alternates pauseaddbuttonRect between these two rects. Both are centred on x 0.78
		// (0.71+0.07 and 0.72+0.06), so the rect pulses about its centre, with height at a 200:67
		// ratio.
		pauseaddbuttonRect = new Rect(Screen.width*0.72f, Screen.height*0.016f,Screen.width*0.12f,Screen.width*0.12f*67/200);
		biggerRect = new Rect(Screen.width*0.71f, Screen.height*0.008f,Screen.width*0.14f,Screen.width*0.14f*67/200);
		smallerRect = new Rect(Screen.width*0.72f, Screen.height*0.016f,Screen.width*0.12f,Screen.width*0.12f*67/200);
		
		
		
		levelclearRestart = new Rect(Screen.width*0.33f, Screen.height*0.4f, Screen.width*0.325f ,Screen.height*0.1f);
		levelclearMenu = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);

		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
			AudioListener.volume = 1.0f;
		}
		else
		{
			AudioListener.volume = 0.0f;
		}

	}

	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event, and still runs at timeScale 0.
	/// That is why the dialogs stay usable while the game is frozen.
	/// </summary>
	void OnGUI()
	{
        switch(gameMode)
        {
            case "Idle":
				// The scene name picks which controller's statics to read. In any other scene,
				// started and death keep their previous values.
				if(Application.loadedLevelName.Equals("endlessMode"))
				{
					started = endlessmodeControl.startGame;
					death = endlessmodeControl.isdead;
				}
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					started = endlessTallguyControl.startGame;
					death = endlessTallguyControl.isdead;
				}

				// Once the controller reports death, the HUD stops drawing; gameoverstatus is what
				// moves the state to "GameOver".
				if(!death)
                {

					GUI.BeginGroup(new Rect(0,0,Screen.width,Screen.height));
					GUI.DrawTexture(new Rect(Screen.width*0.15f, 0,Screen.width*0.7f, Screen.width*0.07f), gamebar);

					// The font size is 2.5% of the screen width, for example 32 for a width of
					// 1280. labels is a shared style, so each later change persists into the next
					// GUI event.
					labels.fontSize = System.Convert.ToInt32(Screen.width*.025f);
					int speed = 0;
					
					// score stays null until the run has started, and the score label below is
					// passed that null.
					string score = null;


					if(started)
					{
						if(GUI.Button(pausePosBtn, "" , pauseStyle))
						{
							// pauseadd lets the "Pause" PlayerPrefs flag be written once per pause
							// cycle. Every resume path sets it back to true.
							if(pauseadd)
							{
								PlayerPrefs.SetInt("Pause",1);
								pauseadd = false;
							}

							Time.timeScale = 0;
							gameMode = "Pause";
							if(PlayerPrefs.GetInt("SoundOff") == 0)
							{
								AudioListener.volume = 0.0f;
							}
						}
						
						if(Application.loadedLevelName.Equals("heavybikeGame"))
						{
						
							
	
							// The displayed speed is the rigidbody's velocity magnitude times 2.5,
							// truncated, so 12.3 gives 30. Find looks the object up by name on
							// each GUI event.
							speed = (int) (GameObject.Find("Player").transform.rigidbody.velocity.magnitude*2.5f);
							distance = (int) (endlessTallguyControl.distance)  ;
							score = endlessTallguyControl.score.ToString();
							
							// With levels 1, the elapsed timer is read from trackEndless on the
							// player and rounded to 2 decimals, so 12.3456 is shown as 12.35.
							if(levels == 1)
							{
								float timerr = GameObject.Find("Player").GetComponent<trackEndless>().timer;
								double Seconds = System.Math.Round(timerr, 2);
								
								GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.04f, Screen.width*0.14f, Screen.width*0.14f*38/145) , timeBg);
								GUI.Label(new Rect(Screen.width*0.065f, Screen.height*0.05f, dpGrp.width*0.1f, dpGrp.width*0.1f) , Seconds.ToString(), labels);
							}
						}
						else if(Application.loadedLevelName.Equals("endlessMode"))
						{
							speed = (int) (GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.rigidbody.velocity.magnitude*2.5f);
							distance = (int)(endlessmodeControl.distance) ;
							score = endlessmodeControl.score.ToString();

							if(levels == 1)
							{
								float timerr = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<trackEndless>().timer;
								double Seconds = System.Math.Round(timerr, 2);
							 	// This larger font applies to the timer in endlessMode only. It
							 	// stays in effect for the speed and distance labels until the
							 	// reset below.
							 	labels.fontSize = System.Convert.ToInt32(Screen.width*.028f);
								
								GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.04f, Screen.width*0.14f, Screen.width*0.14f*38/145) , timeBg);
								GUI.Label(new Rect(Screen.width*0.065f, Screen.height*0.05f, dpGrp.width*0.1f, dpGrp.width*0.1f) , Seconds.ToString(), labels);
							}
						}
						
						
						
						// distance is kept in a field, so the game-over dialog can show the last
						// value written here.
						GUI.Label(new Rect(Screen.width*0.48f, Screen.height*0.047f, dpGrp.width*0.13f, dpGrp.width*0.13f) , speed + "", labels);
					 	string d = distance + " m";
						GUI.Label(new Rect(Screen.width*0.59f, Screen.height*0.048f, dpGrp.width*0.1f, dpGrp.width*0.1f) , d, labels);
						
					}
					


					// Restores 2.5% because the endlessMode timer branch may have raised the
					// shared style to 2.8%.
					labels.fontSize = System.Convert.ToInt32(Screen.width*.025f);
						GUI.Label(new Rect(Screen.width*0.38f, Screen.height*0.048f, dpGrp.width*0.1f, dpGrp.width*0.1f) , score, labels);

					
					GUI.EndGroup();

				}
                break;

            case "Pause":
				// Freeze and ispaused are reapplied on every GUI event, so a timeScale changed
				// elsewhere is forced back to 0 while the dialog is up.
				Time.timeScale = 0;
				ispaused = true;
				showPauseAd = true;
				GUI.BeginGroup(grpRect);
				
				GUI.DrawTexture(pauseDialoguePos, pauseDialogue);
				
				
				if(GUI.Button(resumePos ,"" ,resumeStyle))
				{
					gameMode = "Idle";
					Time.timeScale=1;
					ispaused = false;
					pauseadd = true;
					showPauseAd = false;
					// Volume is restored only when sound is on, matching the conditional mute
					// applied when pausing.
					if(PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1.0f;
					}
				}
				
				
				
				
				if(GUI.Button(pausemenuPos , "" , menuStyle))
				{
					if(Application.loadedLevelName.Equals("heavybikeGame"))
					{
						// The cash value is replaced by the current score rather than added to it,
						// then saved before leaving the scene.
						endlessTallguyControl.cash = endlessTallguyControl.score;
						PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
						PlayerPrefs.Save();
					}
					else if(Application.loadedLevelName.Equals("endlessMode"))
					{
						endlessmodeControl.cash = endlessmodeControl.score;
						PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
						PlayerPrefs.Save();
					}
					ispaused = false;
					showPauseAd = false;
					pauseadd = true;
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("score", 0);
					// LoadLevel takes effect at the end of the frame, so the lines after it still
					// run. Here they restore timeScale and volume.
					Application.LoadLevel ("mainMenu3");
					Time.timeScale = 1;
					if(PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1.0f;
					}
				}
				if(GUI.Button(pausenewGamePos ,"", newGameStyle))
				{
					pauseadd = true;
					ispaused = false;
					showPauseAd = false;
		
					
					if(Application.loadedLevelName.Equals("heavybikeGame"))
					{
						endlessTallguyControl.cash = endlessTallguyControl.score;
						PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
						PlayerPrefs.Save();
					}
					else if(Application.loadedLevelName.Equals("endlessMode"))
					{
						endlessmodeControl.cash = endlessmodeControl.score;
						PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
						PlayerPrefs.Save();
					}
					// Reloads the current scene by index; Start then resets the statics for the
					// new run.
					Application.LoadLevel(Application.loadedLevel);
					PlayerPrefs.SetInt("score", 0);
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					
					Time.timeScale = 1;
					if(PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1.0f;
					}
				}
				
				GUI.EndGroup();
                break;
			
			case "GameOver":
				showGameoverAd = true;
				ispaused = true;
				// gameOverAd makes the "GameOver" flag write once per scene load. Start is the
				// only place in this class that sets it back to true.
				if(gameOverAd)
				{
					PlayerPrefs.SetInt("GameOver",1);
					gameOverAd = false;
				}
				Time.timeScale = 0;
				if(PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 0.0f;
				}
				GUI.BeginGroup(grpRect);
				
				
				GUI.DrawTexture(pauseDialoguePos, overDialogue);
				
				
				// Stays null in any scene other than the two named ones.
				string score1 = null;
				
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					score1 = endlessTallguyControl.score.ToString();
					
				}
				else if(Application.loadedLevelName.Equals("endlessMode"))
				{
					score1 = endlessmodeControl.score.ToString();		
				}
				// The score label uses whatever font size the shared style last had. The first
				// GameOver event uses the HUD size, and later events use the 3% size set just
				// below.
				labels.fontStyle = FontStyle.Bold;
				
				
				GUI.DrawTexture(new Rect(Screen.width*0.32f, Screen.height*0.395f, Screen.width*0.1f, Screen.width*.1f*32/122), scoreDisplay);
				
				GUI.Label(new Rect(Screen.width*0.44f, Screen.height*0.4f, Screen.width*0.1f, Screen.width*0.1f) , score1, labels);
				
				
				
 				labels.fontSize = System.Convert.ToInt32(Screen.width*0.030f);
				// distance is the value last set by the HUD on an Idle frame, because this state
				// does not refresh it.
				if(levels == 0)
				{
					GUI.DrawTexture(new Rect(Screen.width*0.48f, Screen.height*0.4f, Screen.width*0.13f, Screen.width*.13f*33/191), positionDisplay);
				 	GUI.Label(new Rect(Screen.width*0.63f, Screen.height*0.4f, Screen.width*0.1f, Screen.width*0.1f) , distance.ToString(), labels);
				}

				if(levels == 1)
				{
					GUI.DrawTexture(new Rect(Screen.width*0.55f, Screen.height*0.4f, Screen.width*0.18f, Screen.width*.18f*36/256), checkPointDisplay);
					// The checkpoint count comes from a static on trackEndless, not from a
					// specific player object.
					GUI.Label(new Rect(Screen.width*0.75f, Screen.height*0.4f, Screen.width*0.1f, Screen.width*0.1f) , trackEndless.checkPoints.ToString(), labels);
				}



				// Neither game-over button restores timeScale; the reloaded scene's Start sets it
				// to 1.
				if(GUI.Button(menuPos , "" , menuStyle))
				{
					PlayerPrefs.SetInt("GameOver", 1);
					showGameoverAd = false;
					ispaused = false;
					if(Application.loadedLevelName.Equals("heavybikeGame"))
					{
						endlessTallguyControl.cash = endlessTallguyControl.score;
						PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
						PlayerPrefs.Save();
					}
					else if(Application.loadedLevelName.Equals("endlessMode"))
					{
						endlessmodeControl.cash = endlessmodeControl.score;
						PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
						PlayerPrefs.Save();
					}
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("score", 0);
					// Only the menu path clears cashDifference; retry leaves it unchanged.
					PlayerPrefs.SetInt("cashDifference",0);
					Application.LoadLevel ("mainMenu3");
					if(PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1.0f;
					}
				}
				if(GUI.Button(newGamePos ,"" ,retryStyle))
				{
					PlayerPrefs.SetInt("GameOver", 1);
					showGameoverAd = false;
					ispaused = false;
					if(Application.loadedLevelName.Equals("heavybikeGame"))
					{
						endlessTallguyControl.cash = endlessTallguyControl.score;
						PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
						PlayerPrefs.Save();
					}
					else if(Application.loadedLevelName.Equals("endlessMode"))
					{
						endlessmodeControl.cash = endlessmodeControl.score;
						PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
						PlayerPrefs.Save();
					}
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("score", 0);
					Application.LoadLevel(Application.loadedLevel);
					if(PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1.0f;
					}
				}
				
				
				GUI.EndGroup();
                break;

            default:
                gameMode = "Idle";
                break;
        }
	
		

	
	}
		/// <summary>
		/// Flips between the bigger and smaller rect on each call. The first call, with resize
		/// false, picks smallerRect and sets resize to true.
		/// </summary>
		private void reset1()
		{
			if(resize)
			{
				pauseaddbuttonRect = biggerRect;
				resize = false;
			}
			else
			{
				pauseaddbuttonRect = smallerRect;
				resize = true;
			}
		}
		private float adder;
		private bool invoking = false;
		private bool resize;
	/// <summary>
	/// Update still runs at timeScale 0, which lets the real-time timer and the Escape toggle work
	/// while paused.
	/// </summary>
	void Update()
	{
		if(ispaused)
		{
			deltaTime = Time.realtimeSinceStartup - _lastframetime;
			_lastframetime = Time.realtimeSinceStartup;
			adder += deltaTime;
			// adder sums real seconds, and reset1 runs once it exceeds 0.5. At 60 fps that takes
			// 31 frames, since 30 frames sum to exactly 0.5, which is not greater.
			if(adder > 0.5f)
			{
				Invoke("reset1" , 0f);
				adder = 0;
			}
		}
		// Only touches still in progress count as presses; an ended or canceled touch resets every
		// rect in the else branch.
		foreach(Touch touch in Input.touches)
		{
			if(TouchPhase.Ended != touch.phase && TouchPhase.Canceled != touch.phase) {
				// Input measures y upward from the bottom, while GUI rects measure it downward
				// from the top. On a 720 px screen, a touch at y 700 becomes 20, near the top.
				Vector2 onscreenpos = new Vector2(touch.position.x, Screen.height - touch.position.y);
				if(resumePos.Contains(onscreenpos))
				{
					resumePos = new Rect(Screen.width*0.33f ,Screen.height*0.4f ,Screen.width*0.325f ,Screen.height*0.1f);
				}
				else
				{
					resumePos = new Rect(Screen.width*0.33f ,Screen.height*0.4f ,Screen.width*0.325f ,Screen.height*0.1f);
				}
				if(addtextureRect.Contains(onscreenpos))
				{
					if(showPauseAd && showGameoverAd && showLevelcompleteAd)
					{

					}
				}
				if(pausemenuPos.Contains(onscreenpos))
				{
					pausemenuPos = new Rect(Screen.width*0.33f ,Screen.height*0.6f ,Screen.width*0.325f ,Screen.height*0.1f);
				}
				else
				{
					pausemenuPos = new Rect(Screen.width*0.33f ,Screen.height*0.6f ,Screen.width*0.325f ,Screen.height*0.1f);
				}
				if(levelclearMenu.Contains(onscreenpos))
				{
					levelclearMenu = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				}
				else
				{
					levelclearMenu = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				}
				if(pausenewGamePos.Contains(onscreenpos))
				{
					pausenewGamePos = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				}
				else
				{
					pausenewGamePos = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				}
				if(levelclearRestart.Contains(onscreenpos))
				{
					levelclearRestart = new Rect(Screen.width*0.33f, Screen.height*0.4f, Screen.width*0.325f ,Screen.height*0.1f);
				}
				else
				{
					levelclearRestart = new Rect(Screen.width*0.33f, Screen.height*0.4f, Screen.width*0.325f ,Screen.height*0.1f);
				}
				if(menuPos.Contains(onscreenpos))
				{
					menuPos = new Rect(Screen.width*0.33f ,Screen.height*0.6f ,Screen.width*0.325f ,Screen.height*0.1f);
				}
				else
				{
					menuPos = new Rect(Screen.width*0.33f ,Screen.height*0.6f ,Screen.width*0.325f ,Screen.height*0.1f);
				}
				if(newGamePos.Contains(onscreenpos))
				{
					newGamePos = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				}
				else
				{
					newGamePos = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				}
				
				
				// Enlarges pausePos to 0.12 of the width while it is pressed, and otherwise keeps
				// it at 0.1.
				if(pausePos.Contains(onscreenpos))
				{
					pausePos = new Rect(Screen.width*0.86f, 9, Screen.width*0.12f, Screen.width*0.12f);
				}
				else
				{
					pausePos = new Rect(Screen.width*0.87f, 10, Screen.width*0.1f, Screen.width*0.1f);
				}
			}
			else
			{
				pausenewGamePos = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				levelclearRestart = new Rect(Screen.width*0.33f, Screen.height*0.4f, Screen.width*0.325f ,Screen.height*0.1f);
				levelclearMenu = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				
				menuPos = new Rect(Screen.width*0.33f ,Screen.height*0.6f ,Screen.width*0.325f ,Screen.height*0.1f);
				newGamePos = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.325f ,Screen.height*0.1f);
				resumePos = new Rect(Screen.width*0.33f ,Screen.height*0.4f ,Screen.width*0.325f ,Screen.height*0.1f);
				
				pausemenuPos = new Rect(Screen.width*0.33f ,Screen.height*0.6f ,Screen.width*0.325f ,Screen.height*0.1f);
				pausePos = new Rect(Screen.width*0.87f, 10, Screen.width*0.1f, Screen.width*0.1f);
			}
		}
		// When sound is off, audio is paused again every frame, so anything that starts playback
		// is stopped on the next Update.
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
		}
		else
		{
			audio.Pause();
		}
			
		// Escape, which is also the Android back key, toggles pause only while the rider is alive
		// and the run has started. It mirrors the pause button and resume paths in OnGUI.
		if(Application.loadedLevelName.Equals("endlessMode"))
		{
			if(!endlessmodeControl.isdead)
			{
				// The GameOver state is not handled here, because a dead rider skips this block
				// entirely.
				if (Input.GetKeyDown (KeyCode.Escape) && (endlessmodeControl.startGame == true)) 
				{
						if(gameMode == "Idle")
						{
							Time.timeScale = 0;
							gameMode = "Pause";
							
							
							if(pauseadd)
							{
								PlayerPrefs.SetInt("Pause",1);
								pauseadd = false;
							}
							if(PlayerPrefs.GetInt("SoundOff") == 0)
							{
								AudioListener.volume = 0.0f;
							}
						}
						else if(gameMode.Equals("Pause"))
						{
											
							showPauseAd = false;
							ispaused = false;
							gameMode = "Idle";
							Time.timeScale = 1;
							if(PlayerPrefs.GetInt("SoundOff") == 0)
							{
								AudioListener.volume = 1.0f;
							}
							pauseadd = true;
						}
						
				}
			}
		}
		
		// Same toggle for heavybikeGame, reading endlessTallguyControl instead.
		if(Application.loadedLevelName.Equals("heavybikeGame"))
		{
			if(!endlessTallguyControl.isdead)
			{
				if (Input.GetKeyDown (KeyCode.Escape) && (endlessTallguyControl.startGame == true)) 
				{
						if(gameMode == "Idle")
						{
							Time.timeScale = 0;
							gameMode = "Pause";
							
							
							if(pauseadd)
							{
								PlayerPrefs.SetInt("Pause",1);
								pauseadd = false;
							}
							if(PlayerPrefs.GetInt("SoundOff") == 0)
							{
								AudioListener.volume = 0.0f;
							}
						}
						else if(gameMode.Equals("Pause"))
						{
							showPauseAd = false;
							ispaused = false;
							gameMode = "Idle";
							Time.timeScale = 1;
							if(PlayerPrefs.GetInt("SoundOff") == 0)
							{
								AudioListener.volume = 1.0f;
							}
							pauseadd = true;
						}
					
				}
			}
		}

	}
	

		
	
	/// <summary>
	/// Integer division, so the result is truncated; 750/24 gives 31.
	/// </summary>
	int GetFontSize(int Ratio)
	{
    	return Mathf.Min(Screen.width, Screen.height)/Ratio;
	}

	
	
	/// <summary>
	/// Enters the GameOver state. The mute here is unconditional, unlike the pause path, which
	/// checks SoundOff.
	/// </summary>
	void gameoverstatus()
	{
		AudioListener.volume = 0.0f;
    	gameMode = "GameOver";
    	
    	Time.timeScale = 0;
	}

}
