/*
 * Drives a menu bike: Start plays the race clip, then each frame moves it 20 units per second
 * along local back and spins both wheels.
 */
using UnityEngine;

public class menuMove : MonoBehaviour {
	public AnimationClip race;
	public Transform wheelFL;
    public Transform wheelRL;
	// Use this for initialization
	void Start () {

        transform.animation.Play(race.name,PlayMode.StopAll);
        
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.back*20* Time.deltaTime);
		wheelFL.Rotate(0, 0 ,400*Time.deltaTime);
		wheelRL.Rotate(0, 0 ,400*Time.deltaTime);
	}
}
