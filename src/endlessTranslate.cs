/*
 * Each physics step reads start and crash state from the player script that matches the loaded
 * scene. While neither the player nor the child has crashed, it activates the child and drives it
 * at 40 units per second along z.
 */
using UnityEngine;

public class endlessTranslate : MonoBehaviour {

	public Transform childplayer;
	public Transform player;
	private bool playerCrashed;
	Vector3 startingPosition;
	bool start;
	
	
	void Start () {
	
	
	
	}
	
	void FixedUpdate () {
		
		if(Application.loadedLevelName.Equals("endlessMode")){
		start = endlessmodeControl.startGame;
		
		playerCrashed  = player.GetComponent<endlessmodeControl>().crash;
		
		}
		
		if(Application.loadedLevelName.Equals("heavybikeGame")){
		start = endlessTallguyControl.startGame;
		
		playerCrashed  = player.GetComponent<endlessTallguyControl>().crash;
		
		}
		
		
	
	
		if(start && !playerCrashed && ! childplayer.GetComponent<Opponentendless>().crashed ){
	childplayer.gameObject.SetActive(true);
	
		childplayer.rigidbody.velocity = new Vector3(0,0,40f);
	}
	}
}
