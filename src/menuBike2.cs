/*
 * Steps the menu bike's skin counter by one at a steady interval while the main menu shows; bike2
 * reads it to change the skin and run its stunt, and wraps it back to 0 after the fourth skin.
 */
using UnityEngine;

public class menuBike2 : MonoBehaviour {
	public static int count;
	public float interval = 8f;
	// Use this for initialization
	void Start () {
		count = 0;
		Invoke("nextSkin", interval);
	}

	void nextSkin () {
		count++;
		Invoke("nextSkin", interval);
	}
}
