using UnityEngine;

/**************************************************************************
 * This class is used to control the boost functionality of the player bike in scene
 * Boost is granted on fixed distance intervals 
 * 
 * Boost meter has 10 levels
 * While the boost button is held one level is used every second
 * and the player is granted a speed boost at the same time
 ************************************************************************************/
public class boostControl : MonoBehaviour 
{
	
	private float totalDistance;
	private float boostDistance; // distance at which the next boost level is granted
	private float currentDistance; // current position on track along Zaxis
	//UI elements for bike

	
	private Rect boostRect; // rect to show UI boost meter
	
	//Boost meter levels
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
	
	
	private bool startboost;// bool to check when boost is being used
	
	public GUIStyle booststyle; // custom style
	//following are variables needed to check boost as UI elements are in other class
	public static bool runBoost;
	public static bool booster; // boost from a object
	private bool boosterOnce; //used to add booster to the existing boost
	private PlayerControl script;
	private float timer;// timer to use boost at intervals
	// Use this for initialization
	void Start () 
	{
		boostRect = new Rect(Screen.width*0.022f, Screen.height*0.56f, Screen.width*0.12f, Screen.width*0.12f);

		if(Application.loadedLevelName.Equals("sceneNewEnv"))
		{
			script = transform.GetComponent<PlayerControl>();
		}
		
		currentDistance = transform.position.z;
		boostDistance = currentDistance + 100;
		startboost = false;
		boosterOnce = true;
		booster = false;

	}

	/**
	 * Description : Fills the boost meter with distance and pickups
	 * and drains it while boost is being used
	 **/
	void Update () 
	{
		if (Application.loadedLevelName.Equals("sceneNewEnv") && PlayerControl.startGame && !PlayerControl.isdead && !transform.GetComponent<PlayerControl>().lapCompletebool)
		{
			/***
			 * booster is a flag set when a booster pickup is collected
			 * boost meter is raised by two levels
			 **/ 	
			if(booster)
			{
					if(booststyle.normal.background == boostempty)
						booststyle.normal.background = boost2;
					else if(booststyle.normal.background == boost1)
						booststyle.normal.background = boost3;
					else if(booststyle.normal.background == boost2)
						booststyle.normal.background = boost4;
					else if(booststyle.normal.background == boost3)
						booststyle.normal.background = boost5;
					else if(booststyle.normal.background == boost4)
						booststyle.normal.background = boost6;
					else if(booststyle.normal.background == boost5)
						booststyle.normal.background = boost7;
					else if(booststyle.normal.background == boost6)
						booststyle.normal.background = boost8;
					else if(booststyle.normal.background == boost7)
						booststyle.normal.background = boost9;
					else if(booststyle.normal.background == boost8)
						booststyle.normal.background = boost10;
					else if(booststyle.normal.background == boost9)
						booststyle.normal.background = boost10;
					booster = false;
			}
			
		currentDistance = transform.position.z;
		/**
		 * When boost is not being used the meter is filled with distance
		 * When boost is being used one level is drained every second
		 **/
			if(!startboost)
			{
				//boost effects are removed(fire)
				script.boostbool = false;
				script.oneWheel = false;
				script.shiftParticle.SetActive( false );
				script.shiftParticle2.SetActive( false );
				/**
				 * boost is built at fixed distance intervals
				 **/
			if(currentDistance >= boostDistance && currentDistance <= boostDistance + 10 )
			{

					currentDistance = transform.position.z;
					boostDistance = currentDistance + 150;
					


					if(booststyle.normal.background == boostempty)
						booststyle.normal.background = boost1;
					else if(booststyle.normal.background == boost1)
						booststyle.normal.background = boost2;
					else if(booststyle.normal.background == boost2)
						booststyle.normal.background = boost3;
					else if(booststyle.normal.background == boost3)
						booststyle.normal.background = boost4;
					else if(booststyle.normal.background == boost4)
						booststyle.normal.background = boost5;
					else if(booststyle.normal.background == boost5)
						booststyle.normal.background = boost6;
					else if(booststyle.normal.background == boost6)
						booststyle.normal.background = boost7;
					else if(booststyle.normal.background == boost7)
						booststyle.normal.background = boost8;
					else if(booststyle.normal.background == boost8)
						booststyle.normal.background = boost9;
					else if(booststyle.normal.background == boost9)
						booststyle.normal.background = boost10;
				}
			}
			/**
			 * When boost is being used by the player, 
			 * boost effects are added and one level is drained every second
			 **/
			if(startboost)
			{
				timer += Time.deltaTime;
				
				if(timer >= 1)
				{	timer = 0;
					if(booststyle.normal.background == boostempty)
					{
						script.boostbool = false;
						script.oneWheel = false;
						script.shiftParticle.SetActive( false );
						script.shiftParticle2.SetActive( false );
					}
					else if(booststyle.normal.background == boost1)
					{		booststyle.normal.background = boostempty;
							script.boostbool = true;
							Invoke("empty",0.25f);
					}
					else if(booststyle.normal.background == boost2)
					{		booststyle.normal.background = boost1;
							script.boostbool = true;
					}
					else if(booststyle.normal.background == boost3)
					{		booststyle.normal.background = boost2;
							script.boostbool = true;
					}
					else if(booststyle.normal.background == boost4)
					{	script.boostbool = true;
						booststyle.normal.background = boost3;}
					else if(booststyle.normal.background == boost5)
					{		booststyle.normal.background = boost4;
							script.boostbool = true;
					}
					else if(booststyle.normal.background == boost6)
					{		booststyle.normal.background = boost5;
							script.boostbool = true;
					}
					else if(booststyle.normal.background == boost7)
					{		booststyle.normal.background = boost6;
							script.boostbool = true;
					}
					else if(booststyle.normal.background == boost8)
					{		booststyle.normal.background = boost7;
							script.boostbool = true;
					}
					else if(booststyle.normal.background == boost9)
					{		booststyle.normal.background = boost8;
							script.boostbool = true;
					}
					else if(booststyle.normal.background == boost10)
					{		booststyle.normal.background = boost9;
							script.boostbool = true;
					}
				}
			}
		}
	}

	/**
	 * Func desc: whether a finger still rests on the button Rect (GUI coordinates);
	 * tallguyboost asks it too
	 **/
	public static bool heldOn(Rect button)
	{
		foreach (Touch held in Input.touches)
			if(held.phase != TouchPhase.Ended && held.phase != TouchPhase.Canceled && button.Contains(new Vector2(held.position.x, Screen.height - held.position.y)))
				return true;
		return false;
	}

	/**
	 * Func desc: Handles touches on the boost button
	 **/
	void FixedUpdate()
	{
		if(Application.loadedLevelName.Equals("sceneNewEnv") && !transform.GetComponent<PlayerControl>().crash && PlayerControl.startGame&& !PlayerControl.isdead && !transform.GetComponent<PlayerControl>().lapCompletebool)
		{
			//a finger on the boost button keeps the boost whatever the other fingers do; with none on it
			//the boost ends, also when the finger was lifted between fixed steps and left no Ended touch
			bool boostHeld = heldOn(boostRect);
			if(!boostHeld && startboost)
				empty();
			//checks the controller input for multiple touches for boost button Rect(smaller)
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i); 

				//executes while finger is still touching the screen
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				{
					Vector2 curPosition = new Vector2(touch.position.x, Screen.height - touch.position.y);
					//to show boost is being pressed update boost button 
					if(boostRect.Contains(curPosition))
					{
						//if the meter is not empty and the boost button is pressed
						
						if(!((Texture)booststyle.normal.background).name.Equals(((Texture)boostempty).name))
						{
							boostRect = new Rect(Screen.width*0.012f, Screen.height*0.55f, Screen.width*0.14f, Screen.width*0.14f);
							//boost button grows once player presses down
							startboost = true;
						}
						else
						{
							script.boostbool = false;
							script.oneWheel = false;
							script.shiftParticle.SetActive( false );
							script.shiftParticle2.SetActive( false );
							
							boostRect = new Rect(Screen.width*0.022f, Screen.height*0.56f, Screen.width*0.12f, Screen.width*0.12f);
							startboost = false;
						}
						
					}
					else if(!boostHeld)
					{
						script.boostbool = false;
						script.oneWheel = false;
						script.shiftParticle.SetActive( false );
						script.shiftParticle2.SetActive( false );
						
						startboost = false;
						currentDistance = transform.position.z;
						boostDistance = currentDistance + 150;
						
					}
				}
				else if(!boostHeld)
				{
					script.boostbool = false;
					script.oneWheel = false;
					script.shiftParticle.SetActive( false );
					script.shiftParticle2.SetActive( false );
					
					startboost = false;
					currentDistance = transform.position.z;
					boostDistance = currentDistance + 150;
					boostRect = new Rect(Screen.width*0.022f, Screen.height*0.56f, Screen.width*0.12f, Screen.width*0.12f);

				}
				
				if (boostRect.Contains(touch.position))
				{
					if ((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled))
					{
						
						currentDistance = transform.position.z;
						boostDistance = currentDistance + 150;
						script.boostbool = false;
						script.oneWheel = false;
						script.shiftParticle.SetActive( false );
						script.shiftParticle2.SetActive( false );
						
						startboost = false;
					}
				}
			}
		}
		
	}
	
	void empty()
	{
		//after boost complete, all effects extinguished
		if(Application.loadedLevelName.Equals("sceneNewEnv"))
		{
			script.boostbool = false;
			script.oneWheel = false;
			script.shiftParticle.SetActive( false );
			script.shiftParticle2.SetActive( false );
		}
		startboost = false;
		currentDistance = transform.position.z;
		boostDistance = currentDistance + 150;
		
	}

	//renders boost button to screen to support eventual touch event handling
	void OnGUI()
	{
		
		if(Application.loadedLevelName.Equals("sceneNewEnv") && !transform.GetComponent<PlayerControl>().crash && PlayerControl.startGame&& !PlayerControl.isdead && !transform.GetComponent<PlayerControl>().lapCompletebool && styleGui.gameMode == "Idle")
		{
			//Render Button
		if(GUI.Button(boostRect, string.Empty,booststyle))
			{
			}
		}
		
	}
}
