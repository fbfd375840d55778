/*
 * Deactivates rival bikes in Start according to the KnockOutLevel preference, one more per level
 * from bike5 back to bike2. Level 2 removes bike5, and level 5 or higher leaves only bike1 active.
 */
using UnityEngine;

public class ObjectController : MonoBehaviour {
    public Transform bike1;
    public Transform bike2;
    public Transform bike3;
    public Transform bike4;
    public Transform bike5;
    int level;


	// Use this for initialization
	void Start () {

        level = PlayerPrefs.GetInt("KnockOutLevel");
      
        if(level >= 2)
        {
            bike5.active = false;
        }
        if(level >= 3)
        {
            bike4.active = false;
        }
        if (level >= 4)
        {
            bike3.active = false;
        }
        if (level >= 5)
        {
            bike2.active = false;
        }
      
	}
	
	// Update is called once per frame
	void Update () {


   
	}
}
