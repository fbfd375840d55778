/*
 * Runs the start menu as immediate-mode GUI driven by the isMenu, isHelp, isSetting and isQuit
 * flags. Update handles Escape and applies the SoundOff preference to global volume. OnGUI draws
 * whichever screens the flags select and changes the flags from button presses. Several blocks can
 * draw in one pass, and the leaderboard object stays active only while the main menu shows.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public GUISkin  AllButtons;
	/// <summary>
	/// Screen size is read once when the component is created, so later resolution changes don't
	/// move the layout.
	/// </summary>
	float SW  = Screen.width;
	float SH  = Screen.height;
	[HideInInspector]
	public bool    isMenu = true;	
	[HideInInspector]
	public bool    isQuit;
	[HideInInspector]
	public bool	   isHelp;
	[HideInInspector]
	public bool    isSetting;
	float timer;
	public Texture ExitDailogBG;
	public Texture SettingDailogBG;
	public Texture HelpImage;
	public Texture BackgroundMenu;
	GameObject LeaderboardGameobject;
	// Use this for initialization
	void Start () {
		Time.timeScale     =  1;
		// Any stored value other than "False", including none, becomes "True", so both keys exist
		// after Start.
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}	
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		LeaderboardGameobject = GameObject.Find("LeaderBoard");
		LeaderboardGameobject.SetActive(true);		
	}
	// Update is called once per frame
	void Update () {
		// Escape toggles menu and quit dialog from the main screens, but from help or settings it
		// always returns to the menu.
		if(Input.GetKeyDown(KeyCode.Escape) && !isHelp && !isSetting)
		{
			isQuit = !isQuit;
			isMenu = !isMenu;
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
		{
			isSetting = false;
			isHelp = false;
			isMenu = true;
		}
		// A missing SoundOff key reads as 0, so sound is on by default.
		if(PlayerPrefs.GetInt("SoundOff")==1)
		{
			AudioListener.volume = 0;
		}
		else if(PlayerPrefs.GetInt("SoundOff")==0)
		{	
			AudioListener.volume = 1;
		}
	}
	
	void OnGUI()
	{
		GUI.skin 				= AllButtons;
		if(isHelp)
		{
			LeaderboardGameobject.SetActive(false);		
			GUI.DrawTexture(new Rect(0,0,SW,SH),HelpImage);
			if(Event.current.type == EventType.Repaint)
				timer = timer + Time.deltaTime;
			// Help closes by itself once timer passes 4, or earlier from the close button; timer
			// starts from 0 each time help opens.
			if(timer>4)
			{
				isHelp = false;
				isMenu = true;
				timer = 0;
				
			}
			if(GUI.Button (new Rect(SW*0.85f, SH*0.05f, SH*0.2f, SH*0.14f ),  string.Empty , AllButtons.customStyles[17]))
			{
				isHelp = false;
				isMenu = true;
			}
		}		
		if(isSetting)
		{
			LeaderboardGameobject.SetActive(false);		
			if (GUI.Button (new Rect(SW*0.85f, SH*0.05f, SH*0.2f, SH*0.14f ),  string.Empty , AllButtons.customStyles[17]))
			{
				isSetting = false;
				isMenu = true;
			}
		}
		if(isMenu)
		{
			LeaderboardGameobject.SetActive(true);		
			GUI.DrawTexture(new Rect(0,0,SW,SH),BackgroundMenu);
			// Buttons have no text; their look comes from the skin's customStyles entry at each
			// index.
			if (GUI.Button (new Rect(SW*0.33f,SH*0.42f,SW*0.325f, SH*0.1f), string.Empty, AllButtons.customStyles[0])) 
			{
				Application.LoadLevel(1);
			}
			if (GUI.Button (new Rect(SW*0.33f,SH*0.54f,SW*0.325f, SH*0.1f), string.Empty, AllButtons.customStyles[1])) 
			{
				isHelp = true;
				isMenu = false;
				timer = 0;
			}
			if (GUI.Button (new Rect(SW*0.33f,SH*0.66f,SW*0.325f, SH*0.1f), string.Empty, AllButtons.customStyles[2])) 
			{
				Application.OpenURL("https://play.google.com/store/search?q=examplestudio&c=apps");
			}
			if (GUI.Button (new Rect(SW*0.33f,SH*0.78f,SW*0.325f, SH*0.1f), string.Empty, AllButtons.customStyles[3])) 
			{
				Application.OpenURL("http://www.facebook.com/sharer.php?u='https://play.google.com/store/apps/details?id=com.example.biker.fight.stunts");
			}
			// Only one icon is drawn at a time, chosen by the stored value, and pressing it stores
			// the opposite value.
			if(PlayerPrefs.GetInt("SoundOff")==0)
			{
				if (GUI.Button (new Rect(SW*0.88f,SH*0.07f,SW*0.075f, SW*0.075f), string.Empty, AllButtons.customStyles[7])) 
				{
					PlayerPrefs.SetInt("SoundOff",1);
					PlayerPrefs.Save();
					Debug.Log("*");
				}
			}
			else
			{
				if (GUI.Button (new Rect(SW*0.88f,SH*0.07f,SW*0.075f, SW*0.075f), string.Empty, AllButtons.customStyles[6])) 
				{
					PlayerPrefs.SetInt("SoundOff",0);
					PlayerPrefs.Save();
					Debug.Log("-");
				}	
			}
		}
		if(isQuit)
		{
			// Clearing isMenu on every pass keeps the menu from drawing under the exit dialog.
			isMenu = false;
			LeaderboardGameobject.SetActive(false);		
			GUI.DrawTexture(new Rect(0,0,SW,SH),BackgroundMenu);
			GUI.DrawTexture(new Rect(SW*0.305f,SW*0.05f,SW*0.375f,SW*0.517f),ExitDailogBG);
			if (GUI.Button (new Rect(SW*0.33f,SH*0.4f,SW*0.325f, SH*0.1f), string.Empty, AllButtons.customStyles[4])) 
			{
				Application.Quit();
			}
			if (GUI.Button (new Rect(SW*0.33f,SH*0.6f,SW*0.325f, SH*0.1f), string.Empty, AllButtons.customStyles[5])) 
			{
				isQuit = false;
				isMenu = true;
			}
		}
	} 
}
