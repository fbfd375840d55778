using UnityEngine;

public class wheelcolliderss : MonoBehaviour {

	public WheelCollider FrontLeftWheel;
	public WheelCollider BackLeftWheel;
	public Transform wheel;
	public AnimationClip race;
	// Use this for initialization
	void Start () {
		BackLeftWheel.motorTorque = 13f;
		animation.Play (race.name, PlayMode.StopAll);
	}

	// Update is called once per frame
	void Update () {
		BackLeftWheel.motorTorque=500f;
		wheel.Rotate (0, 0, 1000*Time.deltaTime);
	}
}
