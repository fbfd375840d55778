/*
 * Drives this object along +z at 40 units per second while the run has started and the player has
 * not crashed, and stops it once the player crashes; the loaded scene decides which control script
 * supplies both flags.
 */
using UnityEngine;

public class targetMove : MonoBehaviour {

	public Transform player;
	private bool playerCrashed;
	private bool start;
	private bool once;
	// Use this for initialization
	void Start () {
		once = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName.Equals ("endlessMode")) {
			start = endlessmodeControl.startGame;
			playerCrashed = player.GetComponent<endlessmodeControl>().crash;
		}
		if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			start = endlessTallguyControl.startGame;
			playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
		}
		// When start is false, neither branch runs and the velocity is left as it was.
		if (start && !playerCrashed) {
			transform.rigidbody.velocity = new Vector3 (0f, 0f, 40f);

		} else if (playerCrashed && start) {
			transform.rigidbody.velocity = new Vector3 (0, 0, 0);
		}
	}
}
