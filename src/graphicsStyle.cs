/*
 * Draws the racing HUD and the pause, game-over and level-complete dialogs with Unity's
 * immediate-mode GUI, switching on the static string gameMode. Start sizes every button rectangle
 * as a fraction of the screen and reads the knockout level from PlayerPrefs to set the opponent
 * count. OnGUI draws the screen for the current mode on each GUI event, and its buttons change the
 * mode, Time.timeScale and AudioListener.volume, or save cash and load a scene. Update keeps a
 * real-time clock while paused to pulse the banner button, adjusts rectangles on touch and toggles
 * pause on Escape.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class graphicsStyle : MonoBehaviour
{


    /// <summary>
    /// Guards the 1000-point bonus on the final level-clear screen; OnGUI runs several times per
    /// frame, so without this flag the bonus would be added on every pass.
    /// </summary>
    private bool scoreOnce;
    private int cashDifference;

    /// <summary>
    /// Menu and restart buttons of the final-level dialog (klevel above 4); lower levels use
    /// pausemenuPos, pausenewGamePos and resumePos instead.
    /// </summary>
    private Rect levelclearMenu;
    private Rect levelclearRestart;
    public GUIStyle labels;

    public GUIStyle pauseStyle;
    public GUIStyle nextStyle;
    public GUIStyle resumeStyle;
    public GUIStyle newGameStyle;
    public GUIStyle retryStyle;
    public GUIStyle replayStyle;
    public Texture2D lapclearDialog;
    public GUIStyle menuStyle = new GUIStyle();


    /// <summary>
    /// Set while the matching dialog is drawn and cleared when one of its buttons is pressed;
    /// Update checks them when a touch lands on the banner rectangle.
    /// </summary>
    private bool showPauseAd;
    private bool showGameoverAd;
    private bool showLevelcompleteAd;



    public Texture2D levelclearDialog;
    public Texture2D scoreDisplay;
    public Texture2D positionDisplay;
    public AudioClip deathSound;




    public Texture2D pauseDialogue;
    public Texture2D gamebar;
    public Texture2D overDialogue;

    /// <summary>
    /// Lets the death sound play once, even though OnGUI sees isdead as true on every pass.
    /// </summary>
    private bool playonce;

  

    /// <summary>
    /// True until the first pause of a run; that pause writes the Pause pref and clears it, and
    /// each resume or exit sets it back, so the pref is written once per pause.
    /// </summary>
    private bool pauseadd;
	
    private bool charboostonce;


	
    private Rect dpGrp;

    private Rect timePos;

    private Rect coinGPos;
    /// <summary>
    /// Public static, so other scripts can read it; Update rewrites it on each touch, while the
    /// drawn pause button uses pausePosBtn.
    /// </summary>
    public static Rect pausePos;


    private Rect pausePosBtn;



	
    private Rect grpRect;
    private Rect pauseDialoguePos;

    private Rect resumePos;

    private Rect menuPos;

    private Rect pausenewGamePos;

    private Rect pausemenuPos;

	
    private Rect newGamePos;
    private bool gameoveronce = false;

	
    private Rect addtextureRect;

    /// <summary>
    /// Screen size cached in Start; dpGrp and grpRect are built from it and keep the size seen at
    /// that moment.
    /// </summary>
    private float w, h;

    /// <summary>
    /// Current screen: Idle, Pause, GameOver or LevelComplete. Start sets Idle, and any other value
    /// falls into OnGUI's default branch and becomes Idle. Nothing in this class sets
    /// LevelComplete; being static, it can be set from outside.
    /// </summary>
    public static string gameMode;

    private AudioSource audioSource;


    public Texture2D pauseaddtexture;
    public Texture2D gameoveraddtexture;
    public Texture2D leveladdtexture;
    public GUIStyle pauseaddbutton;
    public GUIStyle gameoveraddbutton;
    public GUIStyle leveladdbutton;
    /// <summary>
    /// Knockout level read from the KnockOutLevel pref in Start; the level-complete Next button
    /// stores klevel + 1 and reloads the scene to advance.
    /// </summary>
    private int klevel = 1;

    private bool gameOverAd;
    private bool levelCompleteAdd;
    private bool isDeathAds = true;

    private AudioClip click;
    private bool ispaused = false;
    private int timeLeft;

    private int counter = 0;

	
    /// <summary>
    /// Opponent count shown after the slash in the position text; Start sets 6 for level 1 down to
    /// 2 for level 5 and leaves it unchanged for any other level.
    /// </summary>
    public int totalOpp;



    /// <summary>
    /// Real seconds between two paused Update calls, measured with Time.realtimeSinceStartup
    /// because Time.deltaTime is zero while timeScale is 0.
    /// </summary>
    public static float deltaTime;
    /// <summary>
    /// Static, so it keeps its value across scene reloads until Start sets it again.
    /// </summary>
    private static float _lastframetime = 0;
    /// <summary>
    /// Accumulates paused real time; each time it passes 0.5 s the banner button switches size and
    /// the sum restarts at zero.
    /// </summary>
    private float adder = 0;
    private bool invoking = false;
    /// <summary>
    /// Which size reset1 applies next; it flips on every call.
    /// </summary>
    private bool resize = false;
    private Rect pauseaddbuttonRect;

    private Rect smallerRect;
    private Rect biggerRect;

    private static Dictionary<string, int> gz;

    void Start()
    {
        showPauseAd = false;
        showGameoverAd = false;
        showLevelcompleteAd = false;
        pauseadd = true;
        scoreOnce = true;


        ispaused = false;

        // GetInt returns 0 when the key is missing, and then none of the level cases below match.
        klevel = PlayerPrefs.GetInt("KnockOutLevel");
        // Each level has one fewer opponent: level 1 gets 6, level 3 gets 4, level 5 gets 2.
        if (klevel == 1) {
            totalOpp = 6;
        }
        if (klevel == 2) {
            totalOpp = 5;
        }
        if (klevel == 3) {
            totalOpp = 4;
        }
        if (klevel == 4) {
            totalOpp = 3;
        }
        if (klevel == 5) {
            totalOpp = 2;
        }


        gameoveronce = true;
        playonce = true;

        gameOverAd = true;
        levelCompleteAdd = true;
        charboostonce = true;


        // Seeds the paused-time clock. Update only advances it while ispaused, so the first paused
        // frame sees the whole unpaused span and usually pulses the button at once.
        _lastframetime = Time.realtimeSinceStartup;

        // A SoundOff of 0 means sound is on; audio is the component's AudioSource shortcut
        // property.
        if (PlayerPrefs.GetInt("SoundOff") == 0) {
            audioSource = GetComponent(typeof(AudioSource)) as AudioSource;
            audio.playOnAwake = true;
        } else {
            audio.Pause(); 
        }

        // timeScale is global and survives scene loads, so dialogs that reload this scene with
        // timeScale still 0 rely on this line to restart time.
        Time.timeScale = 1;
        gameMode = "Idle";

        w = Screen.width;
        h = Screen.height;

        // Pale blue text (200, 230, 255). GetFontSize(24) on a 1280x720 screen gives 720 / 24 =
        // 30, but the Idle HUD overwrites fontSize with 2.5% of the width on each pass.
        labels.normal.textColor = new UnityEngine.Color(200f / 255f, 230f / 255f, 1f, 1);
        labels.fontSize = this.GetFontSize(24);
        labels.fontStyle = FontStyle.Bold;

        // Banner button kept at a 200:67 aspect; on a 1280-wide screen it is 153.6 by about 51.5
        // pixels. biggerRect is 2% of the width wider, starts 1% further left and sits higher, so
        // both share a centre at 78% across and alternating them makes the button pulse in place.
        pauseaddbuttonRect = new Rect(Screen.width * (0.72f), Screen.height * 0.016f, Screen.width * 0.12f, Screen.width * 0.12f * 67 / 200);
        biggerRect = new Rect(Screen.width * (0.71f), Screen.height * 0.008f, Screen.width * 0.14f, Screen.width * 0.14f * 67 / 200);

        smallerRect = new Rect(Screen.width * (0.72f), Screen.height * 0.016f, Screen.width * 0.12f, Screen.width * 0.12f * 67 / 200);



        //Rectangles for GUI grpain screens
		

        dpGrp = new Rect(w * (0.02f), h * (0.02f), w * (0.5f), w * (0.5f));

        pausePos = new Rect(Screen.width * (0.78f), 10, Screen.width * 0.1f, Screen.width * 0.1f);

        // The pause button actually drawn in the Idle HUD: a square 5% of the width, near the
        // top-right corner.
        pausePosBtn = new Rect(Screen.width * (0.93f), Screen.height * 0.04f, Screen.width * 0.05f, Screen.width * 0.05f);

        grpRect = new Rect(0, 0, w, h);

        // Uses the width for y and height, so the dialog keeps its proportions on any aspect
        // ratio: 0.375 by 0.517 of the width.
        pauseDialoguePos = new Rect(Screen.width * (0.305f), (Screen.width * (0.05f)), Screen.width * (0.375f), Screen.width * (0.517f));

        // All dialog buttons share x at 33% and a size of 32.5% by 10% of the screen; they differ
        // only in height, e.g. 20% for new game, 43% for resume and 60% for menu.
        resumePos = new Rect(Screen.width * (0.33f), (Screen.height * (0.43f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));


        pausenewGamePos = new Rect(Screen.width * (0.33f), (Screen.height * (0.2f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));

        pausemenuPos = new Rect((Screen.width * (0.33f)), (Screen.height * (0.6f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));

        menuPos = new Rect((Screen.width * (0.33f)), (Screen.height * (0.6f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));

        newGamePos = new Rect((Screen.width * (0.33f)), (Screen.height * 0.2f), (Screen.width * (0.325f)), (Screen.height * (0.1f)));

        // Top banner strip centred with a 12.5% margin on each side and a 1024:80 aspect; at 1280
        // wide it is 960 by 75 pixels.
        addtextureRect = new Rect((Screen.width * (0.125f)), 0, (Screen.width * 0.75f), Screen.width * 0.75f * 80 / 1024);

        levelclearRestart = new Rect((Screen.width * (0.33f)), (Screen.height * (0.4f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
        levelclearMenu = new Rect((Screen.width * (0.33f)), (Screen.height * (0.2f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));


        // Mutes everything through the listener when sound is off; the dialogs later change this
        // volume only when SoundOff is 0.
        if (PlayerPrefs.GetInt("SoundOff") == 0) {
            AudioListener.volume = 1;
        } else {
            AudioListener.volume = 0;
        }
    }
	
    void OnGUI()
    {
        // Each OnGUI pass while dead schedules gameoverstatus two seconds out; its body only
        // assigns fixed values, so repeated calls lead to the same end state.
        if (tallguyControls.isdead) {
            if (playonce) {
                audio.PlayOneShot(deathSound);
                playonce = false;
            }

            Invoke("gameoverstatus", 2.0f);
        }

        switch (gameMode) {
		case "Idle":

            // The HUD stays hidden once the player is dead, including the delay before GameOver.
            if (!tallguyControls.isdead) {
                GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
                GUI.DrawTexture(new Rect((Screen.width * 0.15f), (0), (Screen.width * 0.7f), (Screen.width * 0.07f)), gamebar); 



                // Font size as 2.5% of the width, e.g. 32 on a 1280-wide screen.
                labels.fontSize = Convert.ToInt32((Screen.width * 0.025f));

                if (tallguyControls.startGame) {
                    // Pausing freezes time and mutes the listener; the Pause case then keeps
                    // drawing until a dialog button or Escape changes gameMode.
                    if (GUI.Button(pausePosBtn, string.Empty, pauseStyle)) {
                        if (pauseadd) {
                            PlayerPrefs.SetInt("Pause", 1);
                            pauseadd = false;
                        }

                        Time.timeScale = 0;
                        gameMode = "Pause";

                        if (PlayerPrefs.GetInt("SoundOff") == 0) {
                            AudioListener.volume = 0;
                        }
								
                    }
                    // Speed is the rigidbody's speed times 1.5, truncated to an int, so 12.9 m/s
                    // shows 19. The scene name picks which object to read; if it contains neither
                    // substring, vel stays 0.
                    float vel=0;

                    if (Application.loadedLevelName.Contains("heavyBike")) {

                        vel = GameObject.Find("Player").transform.rigidbody.velocity.magnitude * 1.5f;

                    } else if (Application.loadedLevelName.Contains("scene")) {

                        vel = GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.rigidbody.velocity.magnitude * 1.5f;
                    }
                    GUI.Label(new Rect ((Screen.width * (0.48f)), (Screen.height * 0.047f), dpGrp.width * (0.13f), dpGrp.width * (0.13f)), ((int)vel).ToString() + "", labels);

                    // Distance from tallguyControls, truncated to whole metres and suffixed with
                    // m.
                    int dist =(int)tallguyControls.distance;
                    string distanceString = dist + " m";
							
                    GUI.Label(new Rect((Screen.width * (0.59f)), (Screen.height * 0.048f), dpGrp.width * (0.1f), dpGrp.width * (0.1f)), distanceString, labels);	
                }
					
						
                // The score label is drawn even before startGame is set, unlike speed and
                // distance.
                string score = tallguyControls.score.ToString();

                labels.fontSize = Convert.ToInt32((Screen.width * 0.025f));
                GUI.Label(new Rect((Screen.width * (0.38f)), (Screen.height * 0.048f), dpGrp.width * (0.1f), dpGrp.width * (0.1f)), score, labels);


					GUI.EndGroup ();
            }
		
                break;


		case "Pause":

            // Banner and its button are drawn outside the dialog group; pressing the button has no
            // action.
            GUI.DrawTexture (addtextureRect, pauseaddtexture);

            if (GUI.Button(pauseaddbuttonRect, string.Empty, pauseaddbutton)) {
            }
            // Setting ispaused on every pass lets Update run the real-time pulse timer while the
            // dialog is up.
            ispaused = true;
            showPauseAd = false;
            Time.timeScale = 0;


            GUI.BeginGroup (grpRect);
            GUI.DrawTexture (pauseDialoguePos, pauseDialogue);

            // Resume undoes the pause step: time back to 1, listener back on when sound is
            // enabled, and pauseadd re-armed.
            if (GUI.Button(resumePos, string.Empty, resumeStyle)) {
                ispaused = false;
                showPauseAd = false;
                gameMode = "Idle";
						
                Time.timeScale = 1;

                pauseadd = true;
                if (PlayerPrefs.GetInt("SoundOff") == 0) {
                    AudioListener.volume = 1;
                }
						
            }

            // Leaving to the menu banks the current score as cash, saves it, and resets the run to
            // level 1 with zero score; the statements after LoadLevel still run in this pass.
            if (GUI.Button(pausemenuPos, string.Empty, menuStyle)) {
                ispaused = false;
					

                tallguyControls.cash = tallguyControls.score;
					
                PlayerPrefs.SetInt("cash", tallguyControls.cash);
                PlayerPrefs.Save();
                showPauseAd = false;
                pauseadd = true;
                PlayerPrefs.SetInt("KnockOutLevel", 1);
                PlayerPrefs.SetInt("score", 0);
                Application.LoadLevel("mainMenu3");

                Time.timeScale = 1;
					
                if (PlayerPrefs.GetInt("SoundOff") == 0) {
                    AudioListener.volume = 1;
                }
            }

            // Same banking and reset as the menu button, but reloads the current scene, whose
            // Start then reads KnockOutLevel 1.
            if (GUI.Button(pausenewGamePos, string.Empty, newGameStyle)) {
                ispaused = false;
                showPauseAd = false;
                pauseadd = true;

                tallguyControls.cash = tallguyControls.score;
                PlayerPrefs.SetInt("cash", tallguyControls.cash);
                PlayerPrefs.Save();
						
                Application.LoadLevel(Application.loadedLevel);
					
                PlayerPrefs.SetInt("score", 0);
					
                PlayerPrefs.SetInt("KnockOutLevel", 1);
					


                Time.timeScale = 1;
					
                if (PlayerPrefs.GetInt("SoundOff") == 0) {
                    AudioListener.volume = 1;
                }
            }
            GUI.EndGroup();
                break;
		// Reached through gameoverstatus. Time is frozen and the listener muted on every pass, so
		// only a button press leaves this state.
		case "GameOver":
            ispaused = true;

            showGameoverAd = true;
					

            GUI.DrawTexture(addtextureRect, gameoveraddtexture);
			
            if (GUI.Button(pauseaddbuttonRect, string.Empty, gameoveraddbutton)) {
            }
					
					
					
					
            if (gameOverAd) {
                gameOverAd = false;
            }
					
						
            Time.timeScale = 0;
            
            if (PlayerPrefs.GetInt ("SoundOff") == 0) {
                AudioListener.volume = 0;
            }

            GUI.BeginGroup (grpRect);
            GUI.DrawTexture (pauseDialoguePos, overDialogue);
					
					
            labels.fontStyle = FontStyle.Bold;

            GUI.DrawTexture (new Rect (Screen.width * 0.32f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 32 / 122), scoreDisplay);
            GUI.Label (new Rect (Screen.width * 0.44f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), tallguyControls.score.ToString (), labels);
					
            // Finishing place as Common.position over totalOpp, e.g. 3/5; it stays null when the
            // scene name matches neither substring.
            string position=null;
					
            if (Application.loadedLevelName.Contains("scene")) {

                position = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position + "/" + totalOpp;

            } else if (Application.loadedLevelName.Contains("heavyBike")) {

                position = GameObject.Find("Player").GetComponent<Common>().position + "/" + totalOpp;

            } 
	

            labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
            GUI.DrawTexture (new Rect (Screen.width * 0.48f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 32 / 150), positionDisplay);
            GUI.Label (new Rect (Screen.width * 0.63f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), position, labels);

	
            // Both game-over buttons set the GameOver pref, bank score as cash, reset level and
            // score, and load a scene; the menu button also clears cashDifference.
            if (GUI.Button (menuPos, string.Empty, menuStyle)) {

                PlayerPrefs.SetInt("GameOver", 1);
                ispaused = false;
                showGameoverAd = false;
                tallguyControls.cash = tallguyControls.score;
                PlayerPrefs.SetInt("cash", tallguyControls.cash);
                PlayerPrefs.Save();
					
                PlayerPrefs.SetInt("KnockOutLevel", 1);
                PlayerPrefs.SetInt("score", 0);
                PlayerPrefs.SetInt("cashDifference", 0);
					
					
                    Application.LoadLevel("mainMenu3");
					


                if (PlayerPrefs.GetInt("SoundOff") == 0) {
                    AudioListener.volume = 1;
                }
            }

            if (GUI.Button (newGamePos, string.Empty, retryStyle)) {
                PlayerPrefs.SetInt("GameOver", 1);
                ispaused = false;
                showGameoverAd = false;
                tallguyControls.cash = tallguyControls.score;
                PlayerPrefs.SetInt("cash", tallguyControls.cash);
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("KnockOutLevel", 1);
					
                PlayerPrefs.SetInt("score", 0);
					
                Application.LoadLevel(Application.loadedLevel);

					
                if (PlayerPrefs.GetInt("SoundOff") == 0) {
                    AudioListener.volume = 1;
                }
            }
					
            GUI.EndGroup();
                break;


		case "LevelComplete":
            ispaused = true;

            showLevelcompleteAd = true;

            GUI.DrawTexture(addtextureRect, leveladdtexture);
            if (GUI.Button(pauseaddbuttonRect, string.Empty, leveladdbutton)) {
            }
					

					
            if (levelCompleteAdd) {
                levelCompleteAdd = false;
            }
					
            Time.timeScale = 0;

            if (PlayerPrefs.GetInt ("SoundOff") == 0) {
                AudioListener.volume = 0;
            }
            GUI.BeginGroup (grpRect);
            // Levels 1 to 4 show the lap-clear dialog with Menu, Replay and Next; higher levels
            // show the final dialog with only Menu and Restart.
            if (klevel <= 4) {
                GUI.DrawTexture (pauseDialoguePos, lapclearDialog);
                labels.fontStyle = FontStyle.Bold;

                GUI.DrawTexture (new Rect (Screen.width * 0.27f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 30 / 105), scoreDisplay);
                GUI.Label (new Rect (Screen.width * 0.39f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), tallguyControls.score.ToString (), labels);
                position=null;
                if (Application.loadedLevelName.Contains("scene")) {

                    position = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position + "/" + totalOpp;

                } else if (Application.loadedLevelName.Contains("heavyBike")) {

                    position = GameObject.Find("Player").GetComponent<Common>().position + "/" + totalOpp;

                } 


                labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
                GUI.DrawTexture (new Rect (Screen.width * 0.55f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 32 / 150), positionDisplay);
                GUI.Label (new Rect (Screen.width * 0.68f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), position, labels);
						


                // Like the other menu exits, this resets progress to level 1 and zero score before
                // loading mainMenu3.
                if (GUI.Button (pausemenuPos, string.Empty, menuStyle)) {
                    PlayerPrefs.SetInt("GameOver", 1);
                    showLevelcompleteAd = false;
                    ispaused = false;
                    tallguyControls.cash = tallguyControls.score;
                    PlayerPrefs.SetInt("cash", tallguyControls.cash);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("score", 0);
                    Time.timeScale = 0;
                    PlayerPrefs.SetInt("KnockOutLevel", 1);

                    Application.LoadLevel("mainMenu3");
                    if (PlayerPrefs.GetInt("SoundOff") == 0) {
                        AudioListener.volume = 1;
                    }
                }

                if (GUI.Button (pausenewGamePos, string.Empty, replayStyle)) {
                    PlayerPrefs.SetInt("GameOver", 1);
                    ispaused = false;
                    showLevelcompleteAd = false;
                    tallguyControls.cash = tallguyControls.score;
                    PlayerPrefs.SetInt("cash", tallguyControls.cash);
                    PlayerPrefs.Save();

                    PlayerPrefs.SetInt("KnockOutLevel", 1);
                    PlayerPrefs.SetInt("score", 0);
                    Application.LoadLevel(Application.loadedLevel);
                    Time.timeScale = 1;
					
                    if (PlayerPrefs.GetInt("SoundOff") == 0) {
                        AudioListener.volume = 1;
                    }
                }

                // Next keeps the progression: it stores klevel + 1 with the reload, so from level
                // 2 the reloaded Start reads 3 and sets totalOpp to 4. Time stays 0 here until
                // that Start restores it.
                if (GUI.Button (resumePos, string.Empty, nextStyle)) {

                    PlayerPrefs.SetInt("GameOver", 1);

                    showLevelcompleteAd = false;

                    tallguyControls.cash = tallguyControls.score;
                    PlayerPrefs.SetInt("cash", tallguyControls.cash);
                    ispaused = false;
					
					
					
                    Time.timeScale = 0;

					
                    Application.LoadLevel(Application.loadedLevel);
					
                    PlayerPrefs.SetInt("KnockOutLevel", klevel + 1);
					
                    if (PlayerPrefs.GetInt("SoundOff") == 0) {
                        AudioListener.volume = 1;
                    }
                }

            } else {
                // Final level, reached for klevel 5 or any higher value.
                GUI.DrawTexture (pauseDialoguePos, levelclearDialog);
                labels.fontStyle = FontStyle.Bold;

		labels.fontStyle = FontStyle.Bold;

	
		GUI.DrawTexture (new Rect (Screen.width * 0.27f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.width * 0.1f * 30 / 105), scoreDisplay);
		GUI.Label (new Rect (Screen.width * 0.39f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.width * 0.1f), tallguyControls.score.ToString (), labels);
		position=null;
		
		if (Application.loadedLevelName.Contains("scene")) {
						
						position = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position + "/" + totalOpp;
						
		} else if (Application.loadedLevelName.Contains("heavyBike")) {
						
			position = GameObject.Find("Player").GetComponent<Common>().position + "/" + totalOpp;
						
		} 
		
		
		labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
		GUI.DrawTexture (new Rect (Screen.width * 0.55f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 32 / 150), positionDisplay);
		GUI.Label (new Rect (Screen.width * 0.68f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), position, labels);
		
		
		// The bonus is added on the first pass only; scoreOnce is set back only by Start, so a
		// scene reload re-arms it.
		Time.timeScale = 0;
		if (scoreOnce) {
			tallguyControls.score += 1000;

			scoreOnce = false;
		}
		//caching score
		if (tallguyControls.score > tallguyControls.high) {
			// Writes the high pref whenever score exceeds tallguyControls.high, which this class
			// reads but does not change.
			PlayerPrefs.SetInt ("high", tallguyControls.score);
			PlayerPrefs.Save();
						
		}
		
		
		if (GUI.Button (levelclearMenu, string.Empty, menuStyle)) {
			PlayerPrefs.SetInt("GameOver", 1);
			ispaused = false;
			showLevelcompleteAd = false;
			tallguyControls.cash = tallguyControls.score;
			PlayerPrefs.SetInt("cash", tallguyControls.cash);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("score", 0);
			Time.timeScale = 0;
			
			
			PlayerPrefs.SetInt("KnockOutLevel", 1);
						
						
						
			Application.LoadLevel("mainMenu3");
			if (PlayerPrefs.GetInt("SoundOff") == 0) {
				AudioListener.volume = 1;
			}
		}
		
		if (GUI.Button (levelclearRestart, string.Empty, replayStyle)) {
			
			
			
			PlayerPrefs.SetInt("GameOver", 1);
			ispaused = false;
			showLevelcompleteAd = false;
			tallguyControls.cash = tallguyControls.score;
			PlayerPrefs.SetInt("cash", tallguyControls.cash);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("KnockOutLevel", 1);
			PlayerPrefs.SetInt("score", 0);
			Application.LoadLevel(Application.loadedLevel);
			Time.timeScale = 1;
			if (PlayerPrefs.GetInt("SoundOff") == 0) {
				AudioListener.volume = 1;
			}
		}
}
		
		GUI.EndGroup();
		break;
		
		
	// Any unrecognised value, null included, falls back to Idle, and the HUD is drawn from the
	// next pass.
	default:
		gameMode = "Idle";
		break;
			
	}

}
	
	
	
	/// <summary>
	/// Alternates the banner button between biggerRect and smallerRect, giving a pulse at the rate
	/// Update calls it.
	/// </summary>
	void reset1 ()
	{
		if (resize) {
			pauseaddbuttonRect = biggerRect;
			resize = false;
        } else {
			pauseaddbuttonRect = smallerRect;
			resize = true;
        }
			
	}
	
	void Update ()
	{
			
			
			
			
		if (ispaused) {
				
			// Measured in real time because timeScale is 0 while paused; at 60 fps each call adds
			// about 0.017 s, so the sum passes 0.5 s about every 31 frames.
			deltaTime = Time.realtimeSinceStartup - _lastframetime;
				
			_lastframetime = Time.realtimeSinceStartup;
				
			adder += deltaTime;
				
			if (adder > 0.5f) {
					
				Invoke ("reset1", 0.0f);
					
				adder = 0;
				
			}
				
		}
			
			
		// Touch positions have their origin at the bottom left while GUI rects use the top left,
		// so y is flipped before testing containment.
		foreach (Touch touch in Input.touches) {

				
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {

				Vector2 pos = new Vector2 (touch.position.x, Screen.height - touch.position.y);

				
				// For every rect except pausePos both branches assign the same value, so an active
				// touch re-applies the resting layout; resumePos ends at 40% height here rather
				// than the 43% Start gave it.
				if (resumePos.Contains (pos)) {
					
					resumePos = new Rect (Screen.width * (0.33f), (Screen.height * (0.4f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
				} else {
					
					resumePos = new Rect (Screen.width * (0.33f), (Screen.height * (0.4f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				}

				
				if (addtextureRect.Contains (pos)) {
					if (showPauseAd) {
					}
					
					if (showGameoverAd) {
					}
					
					if (showLevelcompleteAd) {
					}
				}
					
					
				if (pausemenuPos.Contains (pos)) {
					
					pausemenuPos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.6f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				} else {
					
					pausemenuPos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.6f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				}
				
				if (levelclearMenu.Contains(pos))	
				{
					levelclearMenu = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.2f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				} else {
					
					levelclearMenu = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.2f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				}
				
				if (pausenewGamePos.Contains (pos)) {
					pausenewGamePos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.2f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				} else {
					pausenewGamePos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.2f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				}
				
				if (levelclearRestart.Contains(pos))	
				{
					levelclearRestart = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.4f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				} else {
					
					levelclearRestart = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.4f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				}
				
				
				
				if (menuPos.Contains (pos)) {
					
					menuPos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.6f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				} else {
					
					menuPos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.6f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				}
				
				if (newGamePos.Contains (pos)) {
					newGamePos = new Rect ((Screen.width * (0.33f)), (Screen.height * 0.2f), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				} else {
					newGamePos = new Rect ((Screen.width * (0.33f)), (Screen.height * 0.2f), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				}
				
				// Touching pausePos enlarges it from 10% to 12% of the width and moves its start
				// from 87% to 86%.
				if (pausePos.Contains (pos)) {
					pausePos = new Rect ((Screen.width * (0.86f)), 9, (Screen.width * (0.12f)), (Screen.width * (0.12f)));
				} else {
					pausePos = new Rect ((Screen.width * (0.87f)), 10, (Screen.width * (0.1f)), (Screen.width * (0.1f)));
				}
			
			
			} else {

				// When a touch ends or is cancelled, every rect returns to its resting layout.
				pausenewGamePos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.2f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
				levelclearRestart = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.4f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
				levelclearMenu = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.2f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));

				menuPos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.6f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
				newGamePos = new Rect ((Screen.width * (0.33f)), (Screen.height * 0.2f), (Screen.width * (0.325f)), (Screen.height * (0.1f)));

				resumePos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.4f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				pausemenuPos = new Rect ((Screen.width * (0.33f)), (Screen.height * (0.6f)), (Screen.width * (0.325f)), (Screen.height * (0.1f)));
					
				pausePos = new Rect ((Screen.width * (0.87f)), 10, (Screen.width * (0.1f)), (Screen.width * (0.1f)));
						
			}
		}
	
		// With sound off, the AudioSource is paused again on every frame.
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
		
		} else {
			audio.Pause ();
		}
	
		// Escape, which is also the Android back button, toggles pause only during a started run
		// with a living player, mirroring the on-screen pause and resume buttons.
		if (!tallguyControls.isdead && Input.GetKeyDown(KeyCode.Escape) && tallguyControls.startGame) {


				if (gameMode == "Idle") {

					Time.timeScale = 0;
					gameMode = "Pause";

					if (pauseadd) {
						PlayerPrefs.SetInt("Pause", 1);
						pauseadd = false;
					}
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 0;
					}
				} else if (gameMode.Equals ("Pause")) {

					ispaused = false;
					gameMode = "Idle";
					Time.timeScale = 1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
					pauseadd = true;

				}
				
		}

	
}




/// <summary>
/// Mathf.Min on two ints returns an int, so this is integer division: 720 / 24 gives 30 and any
/// fraction is dropped.
/// </summary>
private int GetFontSize (int Ratio)
	{
		return Mathf.Min (Screen.width, Screen.height) / Ratio;
	}

	

	
	
	/// <summary>
	/// Runs through Invoke two seconds after death. It mutes the listener without checking
	/// SoundOff, and the GameOver buttons turn it back on only when sound is enabled.
	/// </summary>
	private void gameoverstatus ()
	{
		AudioListener.volume = 0;
	
		gameMode = "GameOver";
	
		Time.timeScale = 0;
	}
	

	
}
