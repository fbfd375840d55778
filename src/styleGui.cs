/*
 * Draws the in-game heads-up display and the pause, game-over and level-complete dialogs with
 * Unity's immediate-mode GUI, driven by the static gameMode string. Start reads the saved level
 * and sound setting from PlayerPrefs and lays out the HUD and dialog rectangles as fractions of
 * the screen size. OnGUI then switches on gameMode on every GUI event, and every dialog freezes
 * Time.timeScale. Mode changes come from the on-screen pause button, the Escape key in Update, and
 * a delayed gameoverstatus call once PlayerControl.isdead is set. Dialog buttons write cash, score
 * and KnockOutLevel to PlayerPrefs, then load the main menu or reload the current scene, so the
 * next run's Start sees the new level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class styleGui : MonoBehaviour
{
	private bool scoreOnce;

	private int cashDifference;

	private int klevel;

	private Rect levelclearMenu;

	private Rect levelclearRestart;

	public GUIStyle menuStyle = new GUIStyle();

	public GUIStyle labels;

	public GUIStyle pauseStyle;

	public GUIStyle nextStyle;

	public GUIStyle resumeStyle;

	public GUIStyle newGameStyle;

	public GUIStyle retryStyle;

	public GUIStyle replayStyle;

	public Texture2D lapclearDialog;

	public Texture2D pauseaddtexture;

	public Texture2D gameoveraddtexture;

	public Texture2D leveladdtexture;

	public GUIStyle pauseaddbutton;

	public GUIStyle gameoveraddbutton;

	public GUIStyle leveladdbutton;

	/// <summary>
	/// Shared static flag, set while any of the three dialogs is shown. Update uses it to run a
	/// real-time timer, because Time.deltaTime is zero while timeScale is 0.
	/// </summary>
	public static bool ispaused;

	private Rect addtextureRect;

	public Texture2D levelclearDialog;

	public Texture2D scoreDisplay;

	public Texture2D positionDisplay;

	public AudioClip deathSound;

	private bool isDeathAds;

	private Rect pauseaddbuttonRect;

	private Rect smallerRect;

	private Rect biggerRect;

	public Texture2D pauseDialogue;

	public Texture2D gamebar;

	public Texture2D overDialogue;

	private bool playonce;

	private bool pauseadd;

	private Rect dpGrp;

	private Rect timePos;

	private Rect coinGPos;

	public static Rect pausePos;

	private Rect pausePosBtn;

	private Rect grpRect;

	private Rect pauseDialoguePos;

	private Rect resumePos;

	private Rect menuPos;

	private Rect pausenewGamePos;

	private Rect pausemenuPos;

	private Rect newGamePos;

	private float w;

	private float h;

	/// <summary>
	/// Screen state read by the OnGUI switch: "Idle", "Pause", "GameOver" or "LevelComplete". Any
	/// other value is reset to "Idle" on the next GUI call. This class never assigns
	/// "LevelComplete" itself.
	/// </summary>
	public static string gameMode;

	private AudioSource audioSource;

	private bool gameOverAd;

	private bool levelCompleteAdd;

	private AudioClip click;

	private int timeLeft;

	private int a;

	public int totalOpp;

	private bool showPauseAd;

	private bool showGameoverAd;

	private bool showLevelcompleteAd;

	/// <summary>
	/// Real seconds between consecutive paused Update frames, measured with
	/// Time.realtimeSinceStartup so that it keeps counting while timeScale is 0.
	/// </summary>
	public static float deltaTime;

	/// <summary>
	/// Stamp of the previous paused Update. Start sets it, but it is not advanced while the game is
	/// unpaused. After more than half a second of play, the first paused frame's deltaTime spans
	/// that whole stretch and pushes adder past 0.5 at once.
	/// </summary>
	private static float _lastframetime;

	/// <summary>
	/// Paused real time accumulated since the last toggle. Each time it passes 0.5 seconds, reset1
	/// runs and adder restarts at zero.
	/// </summary>
	private float adder;

	private bool invoking;

	private bool resize;

	private static Dictionary<string, int> ha;

	/// <summary>
	/// Defaults before Start; Start overwrites klevel from PlayerPrefs.
	/// </summary>
	public styleGui()
	{
		klevel = 1;
		isDeathAds = true;
	}

	private void Start()
	{
		showPauseAd = false;
		showGameoverAd = false;
		showLevelcompleteAd = false;
		pauseadd = true;
		ispaused = false;
		scoreOnce = true;
		_lastframetime = Time.realtimeSinceStartup;
		// PlayerPrefs.GetInt returns 0 when the key is missing. In that case no branch below
		// matches and totalOpp keeps its serialized value. For levels 1 to 5, totalOpp is 7 minus
		// klevel, so level 3 gives 4.
		klevel = PlayerPrefs.GetInt("KnockOutLevel");
		if (klevel == 1)
		{
			totalOpp = 6;
		}
		if (klevel == 2)
		{
			totalOpp = 5;
		}
		if (klevel == 3)
		{
			totalOpp = 4;
		}
		if (klevel == 4)
		{
			totalOpp = 3;
		}
		if (klevel == 5)
		{
			totalOpp = 2;
		}
		playonce = true;
		gameOverAd = true;
		levelCompleteAdd = true;
		// A SoundOff value of 0 means sound is on, here and throughout. Any other value pauses
		// this object's audio and mutes the listener further down.
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			audioSource = (AudioSource)GetComponent(typeof(AudioSource));
			audio.playOnAwake = true;
		}
		else
		{
			audio.Pause();
		}
		// Several dialog buttons load a scene while timeScale is still 0, so it is reset to 1
		// here.
		Time.timeScale = 1f;
		gameMode = "Idle";
		w = Screen.width;
		h = Screen.height;
		labels.normal.textColor = new Color(0.78431374f, 0.9019608f, 1f, 1f);
		// GetFontSize(24) divides the smaller screen side by 24, giving 45 on a 1920x1080 screen.
		// OnGUI later replaces this with sizes based on screen width.
		labels.fontSize = GetFontSize(24);
		labels.fontStyle = FontStyle.Bold;
		// The height keeps a 1024:80 aspect of the width, so on a 1280-wide screen the rect is 960
		// by 75.
		addtextureRect = new Rect(Screen.width * 0.125f, 0f, Screen.width * 0.75f, Screen.width * 0.75f * 80f / 1024f);
		dpGrp = new Rect(w * 0.02f, h * 0.02f, w * 0.5f, w * 0.5f);
		pausePos = new Rect(Screen.width * 0.78f, 10f, Screen.width * 0.1f, Screen.width * 0.1f);
		pausePosBtn = new Rect(Screen.width * 0.93f, Screen.height * 0.04f, Screen.width * 0.05f, Screen.width * 0.05f);
		grpRect = new Rect(0f, 0f, w, h);
		// One frame is shared by all dialog textures. Its sizes come from screen width only, so on
		// 1280x720 it is 480 wide and about 662 tall.
		pauseDialoguePos = new Rect(Screen.width * 0.305f, Screen.width * 0.05f, Screen.width * 0.375f, Screen.width * 0.517f);
		// Dialog buttons sit in one column at 33% of the width. Once any touch is seen, Update
		// rebuilds resumePos at 0.4 of the screen height instead of 0.43, so this button moves up
		// slightly after the first touch.
		resumePos = new Rect(Screen.width * 0.33f, Screen.height * 0.43f, Screen.width * 0.325f, Screen.height * 0.1f);
		pausenewGamePos = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
		pausemenuPos = new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.325f, Screen.height * 0.1f);
		menuPos = new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.325f, Screen.height * 0.1f);
		newGamePos = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
		addtextureRect = new Rect(Screen.width * 0.125f, 0f, Screen.width * 0.75f, Screen.width * 0.75f * 80f / 1024f);
		levelclearRestart = new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.325f, Screen.height * 0.1f);
		levelclearMenu = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			AudioListener.volume = 1f;
		}
		else
		{
			AudioListener.volume = 0f;
		}
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, for layout, repaint and input events, so
	/// one-shot work below is guarded by flags.
	/// </summary>
	private void OnGUI()
	{
		// playonce stops the death sound from replaying on each call. The Invoke of gameoverstatus
		// two seconds out is repeated on every call while PlayerControl.isdead stays true.
		if (PlayerControl.isdead)
		{
			if (playonce)
			{
				audio.PlayOneShot(deathSound);
				playonce = false;
			}
			Invoke("gameoverstatus", 2f);
		}
		switch (gameMode)
		{
		case "Idle":
			// Once the player is dead the HUD is hidden, and the screen stays empty until
			// gameoverstatus switches the mode to GameOver.
			if (!PlayerControl.isdead)
			{
				GUI.BeginGroup(new Rect(0f, 0f, Screen.width, Screen.height));
				GUI.DrawTexture(new Rect(Screen.width * 0.15f, 0f, Screen.width * 0.7f, Screen.width * 0.07f), gamebar);
				labels.fontSize = Convert.ToInt32(Screen.width * 0.025f);
				// The pause button, speed and distance appear only after PlayerControl.startGame.
				// The score label below is drawn even before that.
				if (PlayerControl.startGame)
				{
					if (GUI.Button(pausePosBtn, string.Empty, pauseStyle))
					{
						// pauseadd makes the "Pause" preference write happen once per pause;
						// resuming sets the flag back to true.
						if (pauseadd)
						{
							PlayerPrefs.SetInt("Pause", 1);
							pauseadd = false;
						}
						Time.timeScale = 0f;
						gameMode = "Pause";
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 0f;
						}
					}
					// Speed is the rigidbody speed times 1.5, truncated to an int, so 20 units per
					// second shows as 30. The body is looked up by name on each call, chosen by
					// scene name. In any other scene the speed stays 0.
					float speed = 0f;
					if (Application.loadedLevelName.Equals("heavyBike"))
					{
						speed = GameObject.Find("Player").transform.rigidbody.velocity.magnitude * 1.5f;
					}
					else if (Application.loadedLevelName.Contains("scene"))
					{
						speed = GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.rigidbody.velocity.magnitude * 1.5f;
					}
					string speedText = (int)speed + string.Empty;
					GUI.Label(new Rect(Screen.width * 0.48f, Screen.height * 0.047f, dpGrp.width * 0.13f, dpGrp.width * 0.13f), speedText, labels);
					// The distance is truncated, so 123.9 shows as "123 m".
					int meters = (int)PlayerControl.distance;
					string distanceText = meters + " m";
					GUI.Label(new Rect(Screen.width * 0.59f, Screen.height * 0.048f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), distanceText, labels);
				}
				string scoreText = PlayerControl.score.ToString();
				labels.fontSize = Convert.ToInt32(Screen.width * 0.025f);
				GUI.Label(new Rect(Screen.width * 0.38f, Screen.height * 0.048f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), scoreText, labels);
				GUI.EndGroup();
			}
			break;
		// Setting timeScale and ispaused again on every call keeps the game frozen, whether Pause
		// was entered by the button or by Escape.
		case "Pause":
			Time.timeScale = 0f;
			ispaused = true;
			showPauseAd = true;
			GUI.BeginGroup(grpRect);
			GUI.DrawTexture(pauseDialoguePos, pauseDialogue);
			// Resume undoes the pause: time returns to 1, the flags are cleared, and volume is
			// restored only if sound was on.
			if (GUI.Button(resumePos, string.Empty, resumeStyle))
			{
				gameMode = "Idle";
				Time.timeScale = 1f;
				ispaused = false;
				pauseadd = true;
				showPauseAd = false;
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			// Menu carries the run's score over as cash, sets the level back to 1 and the score to
			// 0, then loads mainMenu3.
			if (GUI.Button(pausemenuPos, string.Empty, menuStyle))
			{
				PlayerControl.cash = PlayerControl.score;
				PlayerPrefs.SetInt("cash", PlayerControl.cash);
				PlayerPrefs.Save();
				ispaused = false;
				showPauseAd = false;
				pauseadd = true;
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				PlayerPrefs.SetInt("score", 0);
				Application.LoadLevel("mainMenu3");
				Time.timeScale = 1f;
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			// New game saves cash the same way and reloads the current scene by index, with score
			// and KnockOutLevel reset.
			if (GUI.Button(pausenewGamePos, string.Empty, newGameStyle))
			{
				pauseadd = true;
				ispaused = false;
				showPauseAd = false;
				PlayerControl.cash = PlayerControl.score;
				PlayerPrefs.SetInt("cash", PlayerControl.cash);
				PlayerPrefs.Save();
				Application.LoadLevel(Application.loadedLevel);
				PlayerPrefs.SetInt("score", 0);
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				Time.timeScale = 1f;
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			GUI.EndGroup();
			break;
		// This mode is reached through gameoverstatus. The dialog is redrawn and the sound muted
		// again on every call while the mode lasts; gameOverAd only flips once.
		case "GameOver":
			showGameoverAd = true;
			ispaused = true;
			if (gameOverAd)
			{
				gameOverAd = false;
			}
			Time.timeScale = 0f;
			if (PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 0f;
			}
			GUI.BeginGroup(grpRect);
			GUI.DrawTexture(pauseDialoguePos, overDialogue);
			labels.fontStyle = FontStyle.Bold;
			GUI.DrawTexture(new Rect(Screen.width * 0.32f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 32f / 122f), scoreDisplay);
			GUI.Label(new Rect(Screen.width * 0.44f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), PlayerControl.score.ToString(), labels);
			// The position text has the form position, slash, totalOpp, for example "3/6". It
			// stays null in scenes that match neither name. totalOpp is read from the styleGui on
			// the object named "graphics", not from this instance.
			string gameOverPosition = null;
			if (Application.loadedLevelName.Contains("scene"))
			{
				gameOverPosition = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position + "/" + GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
			}
			else if (Application.loadedLevelName.Equals("heavyBike"))
			{
				gameOverPosition = GameObject.Find("Player").GetComponent<Common>().position + "/" + GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
			}
			labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
			GUI.DrawTexture(new Rect(Screen.width * 0.48f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 32f / 150f), positionDisplay);
			GUI.Label(new Rect(Screen.width * 0.63f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), gameOverPosition, labels);
			if (GUI.Button(menuPos, string.Empty, menuStyle))
			{
				PlayerPrefs.SetInt("GameOver", 1);
				showGameoverAd = false;
				ispaused = false;
				PlayerControl.cash = PlayerControl.score;
				PlayerPrefs.SetInt("cash", PlayerControl.cash);
				PlayerPrefs.Save();
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				PlayerPrefs.SetInt("score", 0);
				PlayerPrefs.SetInt("cashDifference", 0);
				Application.LoadLevel("mainMenu3");
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			// Retry writes the same prefs as Menu but reloads the current scene. Neither button
			// here resets timeScale; Start does that when this component loads again.
			if (GUI.Button(newGamePos, string.Empty, retryStyle))
			{
				PlayerPrefs.SetInt("GameOver", 1);
				showGameoverAd = false;
				ispaused = false;
				PlayerControl.cash = PlayerControl.score;
				PlayerPrefs.SetInt("cash", PlayerControl.cash);
				PlayerPrefs.Save();
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				PlayerPrefs.SetInt("score", 0);
				Application.LoadLevel(Application.loadedLevel);
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			GUI.EndGroup();
			break;
		// A klevel of 4 or less shows the lap-clear dialog with a Next button. A klevel of 5 or
		// more shows the final dialog, which adds a bonus and offers only Menu and Replay.
		case "LevelComplete":
			showLevelcompleteAd = true;
			Time.timeScale = 0f;
			ispaused = true;
			if (levelCompleteAdd)
			{
				levelCompleteAdd = false;
			}
			if (PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 0f;
			}
			GUI.BeginGroup(grpRect);
			labels.fontStyle = FontStyle.Bold;
			if (klevel <= 4)
			{
				GUI.DrawTexture(pauseDialoguePos, lapclearDialog);
				GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 30f / 105f), scoreDisplay);
				GUI.Label(new Rect(Screen.width * 0.39f, Screen.height * 0.408f, Screen.width * 0.1f, Screen.width * 0.1f), PlayerControl.score.ToString(), labels);
				string lapPosition = null;
				if (Application.loadedLevelName.Contains("scene"))
				{
					lapPosition = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position + "/" + totalOpp;
				}
				else if (Application.loadedLevelName.Equals("heavyBike"))
				{
					lapPosition = GameObject.Find("Player").GetComponent<Common>().position + "/" + totalOpp;
				}
				labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
				GUI.DrawTexture(new Rect(Screen.width * 0.55f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f * 32f / 150f), positionDisplay);
				GUI.Label(new Rect(Screen.width * 0.68f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), lapPosition, labels);
				if (GUI.Button(pausemenuPos, string.Empty, menuStyle))
				{
					PlayerPrefs.SetInt("GameOver", 1);
					showLevelcompleteAd = false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("score", 0);
					Time.timeScale = 0f;
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					Application.LoadLevel("mainMenu3");
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
				}
				if (GUI.Button(pausenewGamePos, string.Empty, replayStyle))
				{
					PlayerPrefs.SetInt("GameOver", 1);
					showLevelcompleteAd = false;
					ispaused = false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("score", 0);
					Application.LoadLevel(Application.loadedLevel);
					Time.timeScale = 1f;
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
				}
				// Next reloads the same scene with KnockOutLevel set to klevel + 1. From level 1
				// this gives level 2, and Start then sets totalOpp to 5.
				if (GUI.Button(resumePos, string.Empty, nextStyle))
				{
					PlayerPrefs.SetInt("GameOver", 1);
					showLevelcompleteAd = false;
					ispaused = false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();
					Time.timeScale = 0f;
					Application.LoadLevel(Application.loadedLevel);
					PlayerPrefs.SetInt("KnockOutLevel", klevel + 1);
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
				}
			}
			else
			{
				GUI.DrawTexture(pauseDialoguePos, levelclearDialog);
				labels.fontStyle = FontStyle.Bold;
				labels.fontStyle = FontStyle.Bold;
				GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.width * 0.1f * 30f / 105f), scoreDisplay);
				GUI.Label(new Rect(Screen.width * 0.39f, Screen.height * 0.5505f, Screen.width * 0.1f, Screen.width * 0.1f), PlayerControl.score.ToString(), labels);
				string finalPosition = null;
				if (Application.loadedLevelName.Contains("scene"))
				{
					finalPosition = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position + "/" + totalOpp;
				}
				else if (Application.loadedLevelName.Equals("heavyBike"))
				{
					finalPosition = GameObject.Find("Player").GetComponent<Common>().position + "/" + totalOpp;
				}
				labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
				GUI.DrawTexture(new Rect(Screen.width * 0.55f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.width * 0.1f * 32f / 150f), positionDisplay);
				GUI.Label(new Rect(Screen.width * 0.68f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.width * 0.1f), finalPosition, labels);
				Time.timeScale = 0f;
				// scoreOnce makes the 1000-point bonus apply once, even though this branch runs on
				// every GUI call; a score of 4200 becomes 5200.
				if (scoreOnce)
				{
					PlayerControl.score += 1000;
					scoreOnce = false;
				}
				// The saved high score is rewritten on each call while the score beats
				// PlayerControl.high, which this class never updates.
				if (PlayerControl.score > PlayerControl.high)
				{
					PlayerPrefs.SetInt("high", PlayerControl.score);
					PlayerPrefs.Save();
				}
				if (GUI.Button(levelclearMenu, string.Empty, menuStyle))
				{
					PlayerPrefs.SetInt("GameOver", 1);
					ispaused = false;
					showLevelcompleteAd = false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("score", 0);
					Time.timeScale = 0f;
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					Application.LoadLevel("mainMenu3");
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
				}
				if (GUI.Button(levelclearRestart, string.Empty, replayStyle))
				{
					PlayerPrefs.SetInt("GameOver", 1);
					ispaused = false;
					showLevelcompleteAd = false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("score", 0);
					Application.LoadLevel(Application.loadedLevel);
					Time.timeScale = 1f;
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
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
	/// Alternates pauseaddbuttonRect between biggerRect and smallerRect on each call. Update
	/// triggers it every half second of real time while paused, so the rect switches size at that
	/// rate.
	/// </summary>
	private void reset1()
	{
		if (resize)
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

	/// <summary>
	/// Runs the paused timer, resets the button rects according to touches, keeps audio paused
	/// while sound is off, and toggles pause with Escape.
	/// </summary>
	private void Update()
	{
		if (ispaused)
		{
			deltaTime = Time.realtimeSinceStartup - _lastframetime;
			_lastframetime = Time.realtimeSinceStartup;
			adder += deltaTime;
			if (adder > 0.5f)
			{
				Invoke("reset1", 0f);
				adder = 0f;
			}
		}
		Touch[] touches = Input.touches;
		foreach (Touch touch in touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				// Touch positions have their origin at the bottom-left and GUI rects at the
				// top-left, so y is flipped before hit-testing.
				Vector2 onscreenpos = new Vector2(touch.position.x, Screen.height - touch.position.y);
				if (resumePos.Contains(onscreenpos))
				{
					resumePos = new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				else
				{
					resumePos = new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				if (pausemenuPos.Contains(onscreenpos))
				{
					pausemenuPos = new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				else
				{
					pausemenuPos = new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				if (levelclearMenu.Contains(onscreenpos))
				{
					levelclearMenu = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				else
				{
					levelclearMenu = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				if (pausenewGamePos.Contains(onscreenpos))
				{
					pausenewGamePos = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				else
				{
					pausenewGamePos = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				if (levelclearRestart.Contains(onscreenpos))
				{
					levelclearRestart = new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				else
				{
					levelclearRestart = new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				if (menuPos.Contains(onscreenpos))
				{
					menuPos = new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				else
				{
					menuPos = new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				if (newGamePos.Contains(onscreenpos))
				{
					newGamePos = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				else
				{
					newGamePos = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				}
				// pausePos is the only rect whose touched form differs from its resting form.
				// While a finger is on it, it grows to 12% of the width at x 86%; otherwise it
				// returns to 10% at x 87%. Start placed it at 78%, so it moves on the first touch.
				if (pausePos.Contains(onscreenpos))
				{
					pausePos = new Rect(Screen.width * 0.86f, 9f, Screen.width * 0.12f, Screen.width * 0.12f);
				}
				else
				{
					pausePos = new Rect(Screen.width * 0.87f, 10f, Screen.width * 0.1f, Screen.width * 0.1f);
				}
			}
			else
			{
				// When a touch has ended or been cancelled, every rect goes back to its resting
				// layout.
				pausenewGamePos = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				levelclearRestart = new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.325f, Screen.height * 0.1f);
				levelclearMenu = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				menuPos = new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.325f, Screen.height * 0.1f);
				newGamePos = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.325f, Screen.height * 0.1f);
				resumePos = new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.325f, Screen.height * 0.1f);
				pausemenuPos = new Rect(Screen.width * 0.33f, Screen.height * 0.6f, Screen.width * 0.325f, Screen.height * 0.1f);
				pausePos = new Rect(Screen.width * 0.87f, 10f, Screen.width * 0.1f, Screen.width * 0.1f);
			}
		}
		// Pauses this object's audio again on each frame while sound is off, not only in Start.
		if (PlayerPrefs.GetInt("SoundOff") != 0)
		{
			audio.Pause();
		}
		// Escape toggles between Idle and Pause only while the player is alive and after
		// PlayerControl.startGame. It does nothing in GameOver or LevelComplete.
		if (!PlayerControl.isdead && Input.GetKeyDown(KeyCode.Escape) && PlayerControl.startGame)
		{
			if (gameMode == "Idle")
			{
				Time.timeScale = 0f;
				gameMode = "Pause";
				if (pauseadd)
				{
					PlayerPrefs.SetInt("Pause", 1);
					pauseadd = false;
				}
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 0f;
				}
			}
			else if (gameMode.Equals("Pause"))
			{
				showPauseAd = false;
				ispaused = false;
				gameMode = "Idle";
				Time.timeScale = 1f;
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
				pauseadd = true;
			}
		}
	}

	/// <summary>
	/// Integer division of the smaller screen side by Ratio, so Ratio must be nonzero.
	/// </summary>
	private int GetFontSize(int Ratio)
	{
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}

	/// <summary>
	/// Runs two seconds after death. It mutes the listener whatever the sound setting, and OnGUI
	/// then shows the GameOver dialog with time frozen.
	/// </summary>
	private void gameoverstatus()
	{
		AudioListener.volume = 0f;
		gameMode = "GameOver";
		Time.timeScale = 0f;
	}
}
