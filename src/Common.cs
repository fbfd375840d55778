/*
 * Works out a rider's race position each frame by counting how many of up to five rival bikes are
 * further along the z axis than playerBike. Only objects named "Player" or
 * "Fatguy-on-harley_animated-FBX 1" run the count, and each reads its own lap-complete flag. On
 * any other object, position keeps its set value. The higher the KnockOutLevel preference, the
 * fewer rivals are counted.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	
    public int lap;
    public int Midlap;
    public int TimeLaps;

    public int position = 0;
    public int OppLap = 3;
    public bool brake = true;
    public static Common instance = null;

    public GameObject bike1;
    public GameObject bike2;
    public GameObject bike3;
    public GameObject bike4;
    public GameObject bike5;
    public GameObject playerBike;
    /// <summary>
    /// Read once in Start; decides which of bike2 to bike5 take part in the count.
    /// </summary>
    int level;
    bool scriptname;
	// Use this for initialization
	void Start () {

        level = PlayerPrefs.GetInt("KnockOutLevel");
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.name.Equals("Player"))
        {
            if(styleGui.gameMode == "GameOver")
            {

                // When the game is over, position is taken from totalOpp on the graphics object.
                // The count below still overwrites it on any frame where the lap is not complete.
                position = GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp;

            }

            if (!tallguyControls.lapCompletebool)
            {
                // Position starts at 1 and gains one for each counted rival strictly ahead in z; a
                // tie does not count as ahead.
                position = 1;


                if (bike1.transform.position.z > playerBike.transform.position.z)
                    position++;


                // Each higher level drops one more rival from the tail. For level 3, bike1, bike2
                // and bike3 are counted, so position runs from 1 to 4.
                if (level < 5)
                {
                    if (bike2.transform.position.z > playerBike.transform.position.z)
                        position++;
                }
                if (level < 4)
                {
                    if (bike3.transform.position.z > playerBike.transform.position.z)
                        position++;
                }
                if (level < 3)
                {
                    if (bike4.transform.position.z > playerBike.transform.position.z)
                        position++;
                }
                if (level < 2)
                {
                    if (bike5.transform.position.z > playerBike.transform.position.z)
                        position++;
                }
            

            }
        }
        else
        {
            if (transform.name.Equals("Fatguy-on-harley_animated-FBX 1"))
            {
                if (styleGui.gameMode == "GameOver")
                {
                    // Same count as the Player branch, but totalOpp comes from styleGui and the
                    // lap flag from PlayerControl.
                    position = GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
                }
                if (!transform.GetComponent<PlayerControl>().lapcompleted)
                {
                    position = 1;

                    if (bike1.transform.position.z > playerBike.transform.position.z)
                        position++;
                    if (level < 5)
                    {
                        if (bike2.transform.position.z > playerBike.transform.position.z)
                            position++;
                    }
                    if (level < 4)
                    {
                        if (bike3.transform.position.z > playerBike.transform.position.z)
                            position++;
                    }
                    if (level < 3)
                    {
                        if (bike4.transform.position.z > playerBike.transform.position.z)
                            position++;
                    }
                    if (level < 2)
                    {
                        if (bike5.transform.position.z > playerBike.transform.position.z)
                            position++;
                    }
                   
                }
            }
        }
	}
}
