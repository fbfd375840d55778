/*
 * Runs a bike-selection screen in two phases: choosing one of ten bikes, then choosing a game mode
 * in an overlay. OnGUI draws the buttons, moves bikeCount between 1 and 10, handles buying, and
 * sets GameMode to open the overlay. Update reads bikeCount each frame to set the price,
 * acceleration chart and owned state, and eases this object toward the chosen bike. While GameMode
 * is set, Update's touch loop marks the tapped mode tile and sets playBtnClicked; a later Update
 * then stores the bike's textures and mode in PlayerPrefs and loads the matching scene. Cash and
 * ownership also live in PlayerPrefs, as the int "cash" and the strings "bike2" to "bike10".
 */
using UnityEngine;
using System;

/// <summary>
/// One component holds all selection state; both the selection and game-mode screens are drawn by
/// its OnGUI.
/// </summary>
public class bikeSelection : MonoBehaviour {
	public Texture2D accelerationtexture,transparent;
	public GUIStyle labels,buyLock;


	/// <summary>
	/// Bike anchors indexed by bikeCount; Update eases toward the current one, and the play step
	/// reads textures from its named children.
	/// </summary>
	public Transform bike1,bike2,bike3,bike4,bike5,bike6,bike7,bike8,bike9,bike10;
	/// <summary>
	/// Built in Start as fractions of Screen size; Update rebuilds some of them larger while a
	/// touch rests on them and restores them when it ends.
	/// </summary>
	Rect nextRect,backRect,backBtnRect,playBtn,buyRect,gameModeNext,gameModePrevious;
	public GUIStyle back,buy,endless,knockout,timeMode, nextBtn,backBtn;
	public Texture2D bikeSelectTexture,insufficientCredit;
	public GUIStyle play;
	public Texture2D scorebar,scorebarFlipped;
	/// <summary>
	/// 1-based index of the shown bike. The OnGUI arrows keep it within 1 to 10, and Update derives
	/// price, playmode and the arrow flags from it.
	/// </summary>
	int bikeCount;
	bool nextbtnBool,backbtnBool,playmode,nextAvailable,backAvailable;
	/// <summary>
	/// price is set every Update from bikeCount. cash is read from PlayerPrefs in Start and reduced
	/// in memory and in PlayerPrefs on a purchase.
	/// </summary>
	int price,cash;
	/// <summary>
	/// Set by a tap on a mode tile in Update's touch loop. The next Update consumes it and resets
	/// it.
	/// </summary>
	bool playBtnClicked;
	/// <summary>
	/// Static, so a value assigned in one load of this scene stays for later loads.
	/// </summary>
	public static AudioSource audioSource;
	
	Rect handlingRect,powerRect,accelerationRect;
	/// <summary>
	/// True while the mode overlay is up. It switches OnGUI's branch and lets Update's touch loop
	/// react to the mode tiles.
	/// </summary>
	bool GameMode;
	Rect knockoutRect,endlessRect,timeModeRect;
	bool endlessBtnClicked;
	bool gameModeNextbool,gameModePreviousbool;
	bool timemodeBtnClicked,knockutBtnClicked;

	
	/// <summary>
	/// Layout is computed once from the screen size at startup. For example, at 1280x720 nextRect
	/// sits at (1088, 288) and is 128 wide and tall.
	/// </summary>
	void Start () {
		playBtnClicked = false;
		levels = 0;
		gameModePreviousbool = false;
		gameModeNextbool = true;
		endlessBtnClicked = false;
		cash = PlayerPrefs.GetInt("cash");
		GameMode = false;
		
		// A stored SoundOff of 0, which is also the result for a missing key, plays the attached
		// audio; any other value pauses it.
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
			audioSource = (AudioSource)GetComponent(typeof(AudioSource));
			audio.playOnAwake =  true;
			audio.Play();
		}
		else
		{
			
			audio.Pause();
		}

		// audioSource is assigned only in the sound-on branch, so with sound off this logs unless
		// an earlier load already set the static.
		if(audioSource == null)
		{
			Debug.Log("No audio source, add one to the motor with looping engine noise (but can be turned off");
		}

		

		bikeCount = 1;
		price = 0;
		// The chained assignments keep the initial x values, so the reverse slide in Update knows
		// where each tile stops.
		startknockoutX = knockoutX = Screen.width * 0.53f;
		startendlessX = endlessX = Screen.width * 0.12f;
		// The time-mode tile starts at the right screen edge, just off screen.
		starttimemodeX = timemodeX = Screen.width;
		playmode = true;
		nextRect = new Rect(Screen.width * 0.85f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f);
		gameModeNext = new Rect(Screen.width * 0.9f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.width * 0.08f);
		gameModePrevious = new Rect(Screen.width * 0.02f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.width * 0.08f);
		backRect = new Rect(Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f);
		backBtnRect =  new Rect(Screen.width * 0.0f, Screen.height * 0.88f, Screen.width * 0.325f, Screen.height*0.1f);
		playBtn = new Rect(Screen.width * 0.67f, Screen.height * 0.88f, Screen.width * 0.325f, Screen.height*0.1f);
		buyRect = new Rect(Screen.width * 0.67f, Screen.height * 0.88f, Screen.width * 0.325f, Screen.height*0.1f);
		//GameMode
		endlessRect = new Rect(Screen.width * 0.05f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
		knockoutRect = new Rect(Screen.width * 0.35f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
		timeModeRect = new Rect(Screen.width * 0.65f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
		
	}
	/// <summary>
	/// Selects which game-mode arrow flag is set (0 or 1); OnGUI's previous arrow decrements it.
	/// </summary>
	int levels;
	void Update () {
		
		// Escape, which is the Android back key, leaves for mainMenu3 from either phase.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("mainMenu3");
		}
		// Slides the tiles left at half a screen width per second (time mode at 0.55). knockout
		// stops at endless's start, endless moves off the left edge past -35% of the width, and
		// time mode stops at knockout's start. Each bound is tested before the step, so a value
		// can pass its bound by one frame's step.
		if(startMoving)
		{
			if(knockoutX >= startendlessX)
			{
				knockoutX -= Screen.width * 0.5f * Time.deltaTime;
			}

			if(endlessX >= -Screen.width*0.35f)
			{
				endlessX -= Screen.width * 0.5f *Time.deltaTime;
			}

			if(timemodeX >= startknockoutX)
			{
				timemodeX -= Screen.width * 0.55f 	*Time.deltaTime;
			}
			print(knockoutX + " :" + endlessX);
		}
		// Mirror of the forward slide, moving each x back up to the start value recorded in Start.
		if(reverseMoving)
		{
			if(knockoutX <= startknockoutX)
			{
				knockoutX += Screen.width * 0.5f * Time.deltaTime;
			}
			if(endlessX <= startendlessX)
			{
				endlessX += Screen.width*0.55f*Time.deltaTime;
			}
			if(timemodeX <= starttimemodeX)
			{
				timemodeX += Screen.width * 0.5f * Time.deltaTime;
			}
			print("reverse: " + knockoutX + " :" + endlessX);
		}

		// levels 0 allows only "next" and levels 1 only "previous", so the two arrow flags are
		// never both true.
		if(levels == 0)
		{
			gameModeNextbool = true;
			gameModePreviousbool = false;
		}
		if(levels == 1)
		{
			gameModeNextbool = false;
			gameModePreviousbool = true;
		}
		// Handles a mode tap for the current bike. It shows an activity indicator, stores texture
		// names and mode choice in PlayerPrefs, loads a scene and resets "score" to 0.
		if(playBtnClicked == true)
		{
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator();
			if(bikeCount == 1)
			{
				// Only the texture names are stored, taken from the children named "biker_fat-01"
				// and "bike_body"; a missing child would make FindChild return null here.
				string bikerTexture = bike1.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				string texture = bike1.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;

				print(texture+" : "+bikerTexture);
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				PlayerPrefs.SetString("bikeMesh",texture);

				// If more than one mode flag is set, knockout wins over endless and endless over
				// time mode. Knockout loads its own scene and sets KnockOutLevel to 1.
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("sceneNewEnv");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					// Endless and time mode load the same scene and differ only in the stored
					// "levels" value, 0 or 1.
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",0);

				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",1);
				}
				
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 2)
			{
				string bikerTexture = bike2.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				string texture = bike2.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				
				print(texture+" : "+bikerTexture);
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				PlayerPrefs.SetString("bikeMesh",texture);
				
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("sceneNewEnv");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",0);
					
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",1);
				}
				
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 5)
			{
				string bikerTexture = bike5.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				string texture = bike5.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				
				print(texture+" : "+bikerTexture);
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				PlayerPrefs.SetString("bikeMesh",texture);
				
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("sceneNewEnv");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",0);
					
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",1);
				}
				
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 6)
			{
				string bikerTexture = bike6.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				string texture = bike6.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				
				print(texture+" : "+bikerTexture);
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				PlayerPrefs.SetString("bikeMesh",texture);
				
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("sceneNewEnv");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",0);
					
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",1);
				}
				
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 7)
			{
				string bikerTexture = bike7.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				string texture = bike7.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				
				print(texture+" : "+bikerTexture);
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				PlayerPrefs.SetString("bikeMesh",texture);
				
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("sceneNewEnv");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",0);
					
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",1);
				}
				
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 8)
			{
				string bikerTexture = bike8.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				string texture = bike8.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				
				print(texture+" : "+bikerTexture);
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				PlayerPrefs.SetString("bikeMesh",texture);
				
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("sceneNewEnv");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",0);
					
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("endlessMode");
					PlayerPrefs.SetInt("levels",1);
				}
				
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 3)
			{
				// Bikes 3, 4, 9 and 10 read a "biker-v3" child and store no "bikeMesh", so that
				// key keeps its last value. They load the heavy-bike scenes instead.
				string bikerTexture = bike3.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("heavyBikeEnvoirment");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",0);
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",1);
				}
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 4)
			{
				string bikerTexture = bike4.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("heavyBikeEnvoirment");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",0);
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",1);
				}
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 9)
			{
				string bikerTexture = bike9.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("heavyBikeEnvoirment");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",0);
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",1);
				}
				PlayerPrefs.SetInt("score",0);
			}
			else if(bikeCount == 10)
			{
				string bikerTexture = bike10.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
				PlayerPrefs.SetString("bikerMesh",bikerTexture);
				if(knockutBtnClicked == true)
				{
					Application.LoadLevel("heavyBikeEnvoirment");
					PlayerPrefs.SetInt("KnockOutLevel",1);
				}
				else if(endlessBtnClicked == true)
				{
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",0);
				}
				else if(timemodeBtnClicked == true)
				{
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",1);
				}
				PlayerPrefs.SetInt("score",0);
			}
			// Clearing the flag makes the block run once per tap rather than every frame.
			playBtnClicked = false;
		}
		// Per-frame derivation from bikeCount. Prices run 0, 4000, 6000, 8000, 13000, 18000,
		// 23000, 28000, 33000 and 40000. The lerp factor deltaTime*1.5 closes about 2.5% of the
		// remaining gap per frame at 60 fps, toward a point offset (3.5, 2.5, 0) from the bike.
		if(bikeCount == 1)
		{
			price = 0;
			transform.position = Vector3.Lerp(transform.position,bike1.position + new Vector3(3.5f,2.5f,0),Time.deltaTime * 1.5f);
			playmode = true;
			// The chart ac1 to ac10 is reloaded from Resources every frame while that bike is
			// shown. Bike 1 is always playable.
			accelerationtexture = Resources.Load<Texture2D>("ac1");
		}
		if(bikeCount == 2)
		{
			price = 4000;
			accelerationtexture = Resources.Load<Texture2D>("ac2");
			transform.position = Vector3.Lerp(transform.position,bike2.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			// Ownership counts only if the stored string equals "true"; a missing key returns an
			// empty string and leaves the bike locked.
			if(PlayerPrefs.GetString("bike2") == "true")
				playmode = true;
			else
				playmode = false;

		}
		if(bikeCount == 3)
		{
			price = 6000;
			accelerationtexture = Resources.Load<Texture2D>("ac3");
			transform.position = Vector3.Lerp(transform.position,bike3.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			if(PlayerPrefs.GetString("bike3") == "true")
				playmode = true;
			else
				playmode = false;

		}
		if(bikeCount == 4)
		{
			price = 8000;
			accelerationtexture = Resources.Load<Texture2D>("ac4");
			transform.position = Vector3.Lerp(transform.position,bike4.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			if(PlayerPrefs.GetString("bike4") == "true")
				playmode = true;
			else
				playmode = false;

		}
		if(bikeCount == 5)
		{
			price = 13000;
			transform.position = Vector3.Lerp(transform.position,bike5.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			accelerationtexture = Resources.Load<Texture2D>("ac5");
			if(PlayerPrefs.GetString("bike5") == "true")
				playmode = true;
			else
				playmode = false;
			
		}
		if(bikeCount == 6)
		{
			price = 18000;
			accelerationtexture = Resources.Load<Texture2D>("ac6");
			transform.position = Vector3.Lerp(transform.position,bike6.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			if(PlayerPrefs.GetString("bike6") == "true")
				playmode = true;
			else
			
				playmode = false;
		}
		if(bikeCount == 7)
		{
			price = 23000;
			accelerationtexture = Resources.Load<Texture2D>("ac7");
			transform.position = Vector3.Lerp(transform.position,bike7.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			if(PlayerPrefs.GetString("bike7") == "true")
				playmode = true;
			else
				playmode = false;

		}
		if(bikeCount == 8)
		{
			price = 28000;
			accelerationtexture = Resources.Load<Texture2D>("ac8");
			transform.position = Vector3.Lerp(transform.position,bike8.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			if(PlayerPrefs.GetString("bike8") == "true")
				playmode = true;
			else
				playmode = false;

		}
		if(bikeCount == 9)
		{
			accelerationtexture = Resources.Load<Texture2D>("ac9");
			price = 33000;
			transform.position = Vector3.Lerp(transform.position,bike9.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			if(PlayerPrefs.GetString("bike9") == "true")
				playmode = true;
			else
				playmode = false;

		}
		if(bikeCount == 10)
		{
			accelerationtexture = Resources.Load<Texture2D>("ac10");
			price = 40000;
			transform.position = Vector3.Lerp(transform.position,bike10.position + new Vector3(3.5f,2.5f,0f),Time.deltaTime * 1.5f);
			if(PlayerPrefs.GetString("bike10") == "true")
				playmode = true;
			else
				playmode = false;

		}
		// These flags decide whether OnGUI draws the next and back arrows, hiding them at bikes 10
		// and 1.
		if(bikeCount < 10)
			nextAvailable = true;
		else
			nextAvailable = false;
		
		if(bikeCount > 1)
			backAvailable = true;
		else
			backAvailable = false;
		
		
		// Touch y has its origin at the bottom while GUI rects use the top, so y is flipped. At
		// height 720, a touch at y 700 becomes 20.
		foreach (Touch touch in Input.touches)
		{
			// While a finger is down, a touched button grows slightly and the rest return to
			// normal size. An ended or cancelled touch restores every rect.
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				Vector2 location = new Vector2(touch.position.x, Screen.height - touch.position.y);
			
				if(backRect.Contains(location))
				{
					backRect = new Rect(Screen.width * 0.049f, Screen.height * 0.39f, Screen.width * 0.12f, Screen.width * 0.12f);
				}
				else
				{
					backRect = new Rect(Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f);
				}

				if(nextRect.Contains(location))
				{
					nextRect = new Rect(Screen.width * 0.84f, Screen.height * 0.39f, Screen.width * 0.12f, Screen.width * 0.12f);
				}
				else
				{
					nextRect = new Rect(Screen.width * 0.85f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f);
				}

				// The tap is acted on in the next Update, because the play check runs above this
				// loop. The enlarged rect is placed at the tile's animated x.
				if(GameMode && endlessRect.Contains(location))
				{
					endlessBtnClicked = true;
					playBtnClicked = true;
					endlessRect = new Rect(endlessX - Screen.width *0.01f, Screen.height * 0.19f, Screen.width * 0.37f, (Screen.width * 0.37f) * 344 / 383);
				}

				// These only enlarge the arrow rects; stepping levels happens through OnGUI's
				// button.
				if(GameMode && gameModeNext.Contains(location))
				{
					gameModeNext = new Rect(Screen.width * 0.89f, Screen.height * 0.39f, Screen.width * 0.1f, Screen.width * 0.1f);
				}
				if(GameMode && gameModePrevious.Contains(location))
				{
					gameModePrevious = new Rect(Screen.width * 0.01f, Screen.height * 0.39f, Screen.width * 0.1f, Screen.width * 0.1f);
				}

				if(GameMode && knockoutRect.Contains(location))
				{
					knockutBtnClicked = true;
					playBtnClicked = true;
					knockoutRect = new Rect(knockoutX - Screen.width *0.01f, Screen.height * 0.19f, Screen.width * 0.37f, (Screen.width * 0.37f) * 344 / 383);
				}
				if(GameMode && timeModeRect.Contains(location))
				{
					timemodeBtnClicked = true;
					playBtnClicked = true;
					timeModeRect = new Rect(timemodeX - Screen.width *0.01f, Screen.height * 0.19f, Screen.width * 0.37f, (Screen.width * 0.37f) * 344 / 383);
				}
			}
			else
			{
				// knockoutRect and endlessRect receive each other's x positions from Start here.
				nextRect = new Rect(Screen.width * 0.85f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f);
				backRect = new Rect(Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f);
				knockoutRect = new Rect(Screen.width * 0.05f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
				endlessRect = new Rect(Screen.width * 0.35f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
				gameModePrevious = new Rect(Screen.width * 0.02f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.width * 0.08f);
				gameModeNext = new Rect(Screen.width * 0.9f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.width * 0.08f);
				timeModeRect = new Rect(Screen.width * 0.65f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
			}
		}
	}
	
	
	/// <summary>
	/// OnGUI may run several times per frame, once per GUI event, and GUI.Button reports a click on
	/// the event that completes it.
	/// </summary>
	void OnGUI()
	{

		if(GameMode)
		{
			// The tile rects are rebuilt at base size and base position on each GameMode pass,
			// which replaces the rects Update set, before they are drawn.
			endlessRect = new Rect(Screen.width * 0.05f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
			knockoutRect = new Rect(Screen.width * 0.35f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
			timeModeRect = new Rect(Screen.width * 0.65f, Screen.height * 0.2f, Screen.width * 0.27f, (Screen.width * 0.27f) * 344 / 383);
			
			// A full-screen texture is drawn under the overlay buttons.
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),transparent);
			// The tile buttons' results are not used; mode choice comes from the touch loop in
			// Update.
			if(GUI.Button(endlessRect,string.Empty,endless))
			{
			}
			if(GUI.Button(knockoutRect,string.Empty,knockout))
			{
			}
			if(GUI.Button(timeModeRect,string.Empty,timeMode))
			{
			}
			
			// In the overlay, back only closes the overlay and returns to the bike list; it does
			// not leave the scene.
			if(GUI.Button(backBtnRect,string.Empty,back))
			{
				GameMode = false;
				
			}

			
			if(gameModeNextbool == true)
			{
			}
			if(gameModePreviousbool == true)
			{
				// The previous arrow is drawn only when levels is 1. A click starts the reverse
				// slide, stops the forward one and brings levels back to 0.
				if(GUI.Button(gameModePrevious,string.Empty,backBtn) && levels >= 1)
				{
					reverseMoving = true;
					startMoving = false;
					levels--;
				}
			}
			
		}
		
		if(!GameMode)
		{
			// The chart is centred horizontally at a quarter of the screen width and keeps a
			// 237:171 ratio.
			GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.25f)/2, Screen.height * 0.04f, 
			                         Screen.width * 0.25f, (Screen.width * 0.25f) * 171/237), accelerationtexture);
			// The font size follows screen width; at 1280 wide, 38.4 rounds to 38.
			labels.fontSize = Convert.ToInt32(Screen.width* 0.03f);
			GUI.DrawTexture(new Rect(Screen.width * 0.73f, Screen.height * 0.028f, 
			                         Screen.width * 0.237f, Screen.width * 0.073f), scorebar);
			GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.028f, 
			                         Screen.width * 0.237f, Screen.width * 0.073f), scorebarFlipped);
			
			// Cash is shown in the right score bar and the current bike's price in the left one.
			GUI.Label(new Rect(Screen.width * 0.83f, Screen.height * 0.06f, 
			                   Screen.width * 0.3f, Screen.width * 0.3f), "$ " + cash, labels);
			
			GUI.Label(new Rect(Screen.width * 0.11f, Screen.height * 0.06f, 
			                   Screen.width * 0.3f, Screen.width * 0.3f), "$ " + price, labels);
			if(GUI.Button(backBtnRect,string.Empty,back))
			{
				Application.LoadLevel("mainMenu3");

			}
			
			// The chain adds one to bikeCount, and bike 10 does nothing; the arrow is hidden there
			// anyway.
			if(nextAvailable == true)
				if(GUI.Button(nextRect,string.Empty,nextBtn))
				{
					nextbtnBool = true;
					backbtnBool = false;
					if(bikeCount == 1)
					{
						
						bikeCount = 2;
						
					}
					else if(bikeCount == 2)
					{
						
						bikeCount = 3;
					}
					else if(bikeCount == 3)
					{
						
						bikeCount = 4;
					}
					else if(bikeCount == 4)
					{
						
						bikeCount = 5;
					}
					else if(bikeCount == 5)
					{
						
						bikeCount = 6;
					}
					else if(bikeCount == 6)
					{
						
						bikeCount = 7;
					}
					else if(bikeCount == 7)
					{
						
						bikeCount = 8;
					}
					else if(bikeCount == 8)
					{
						
						bikeCount = 9;
					}
					else if(bikeCount == 9)
					{
						
						bikeCount = 10;
					}
					else if(bikeCount == 10)
					{
						
						
					}
				}
			
			// The chain subtracts one from bikeCount, and bike 1 does nothing.
			if(backAvailable == true)
				if(GUI.Button(backRect,string.Empty,backBtn))
				{
					nextbtnBool = false;
					backbtnBool = true;
					if(bikeCount == 1)
					{
					}
					else if(bikeCount == 2)
					{
						
						bikeCount = 1;
					}
					else if(bikeCount == 3)
					{
						
						bikeCount = 2;
					}
					else if(bikeCount == 4)
					{
						
						bikeCount = 3;
					}
					else if(bikeCount == 5)
					{
						
						bikeCount = 4;
					}
					else if(bikeCount == 6)
					{
						
						bikeCount = 5;
					}
					else if(bikeCount == 7)
					{
						
						bikeCount = 6;
					}
					else if(bikeCount == 8)
					{
						
						bikeCount = 7;
					}
					else if(bikeCount == 9)
					{
						
						bikeCount = 8;
					}
					else if(bikeCount == 10)
					{
						
						bikeCount = 9;
					}
				}
			
			// An owned bike gets a play button that opens the mode overlay. A locked bike gets
			// either a buy button or a locked button, depending on cash.
			if(playmode == true)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.17f, Screen.height * 0.85f, 
				                         Screen.width * 0.65f, Screen.width * 0.65f * 62/497), bikeSelectTexture);
				if(GUI.Button(playBtn, string.Empty,play))
				{
					GameMode = true;
				}
			}
			else if(playmode == false)
			{
				// With cash below price, the insufficient-credit banner shows and the locked
				// button has no effect.
				if(cash < price)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0.145f, Screen.height * 0.55f, 
					                         Screen.width * 0.711f, Screen.width * 0.102f), insufficientCredit);
					if(GUI.Button(buyRect,string.Empty,buyLock))
					{
						
					}
				}
				if(cash >= price)
				{
					GUI.DrawTexture(new Rect(Screen.width*0.17f, Screen.height * 0.85f, 
					                         Screen.width * 0.65f, Screen.width * 0.65f * 62/497), bikeSelectTexture);
					if(GUI.Button(buyRect,string.Empty,buy))
					{
						
						// The bought bike is found by a ray cast 10 units left from this object,
						// not from bikeCount. Only a collider named "bike2" to "bike10" marks that
						// key as owned.
						if(cash >= price)
						{
							RaycastHit hit;
							hit	= new RaycastHit();
							
							Debug.DrawRay(transform.position, Vector3.left * 10, Color.red);
							if (Physics.Raycast(transform.position, Vector3.left, out hit, 10))
							{
								print(hit.collider.gameObject.name);
								if(hit.collider.gameObject.name == "bike2")
								{
									PlayerPrefs.SetString("bike2","true");
								}
								if(hit.collider.gameObject.name == "bike3")
								{
									PlayerPrefs.SetString("bike3","true");
								}
								if(hit.collider.gameObject.name == "bike4")
								{
									PlayerPrefs.SetString("bike4","true");
								}
								if(hit.collider.gameObject.name == "bike5")
								{
									PlayerPrefs.SetString("bike5","true");
								}
								if(hit.collider.gameObject.name == "bike6")
								{
									PlayerPrefs.SetString("bike6","true");
								}
								if(hit.collider.gameObject.name == "bike7")
								{
									PlayerPrefs.SetString("bike7","true");
								}
								if(hit.collider.gameObject.name == "bike8")
								{
									PlayerPrefs.SetString("bike8","true");
								}
								if(hit.collider.gameObject.name == "bike9")
								{
									PlayerPrefs.SetString("bike9","true");
								}
								if(hit.collider.gameObject.name == "bike10")
								{
									PlayerPrefs.SetString("bike10","true");
								}
							}
							// Cash is deducted and saved after the ray test. For example, 5000
							// cash buying bike 2 at 4000 leaves 1000, and the next Update reads
							// "bike2" as "true", so the play button appears.
							cash = cash - price;
							PlayerPrefs.SetInt("cash",cash);
							PlayerPrefs.Save();	
						}
					}
				}
			}
		}
	
	}
	/// <summary>
	/// The tiles' animated x positions, which Update moves. The start values come from Start and
	/// bound the reverse slide.
	/// </summary>
	float endlessX,knockoutX,timemodeX;
	float startendlessX, startknockoutX,starttimemodeX;
	/// <summary>
	/// Set by OnGUI's previous arrow, which turns reverseMoving on and startMoving off.
	/// </summary>
	bool startMoving,reverseMoving;
	bool buttonshow;
}
