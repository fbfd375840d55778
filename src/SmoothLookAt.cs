/*
 * The countdown camera: show is set at Start and cleared by handleArrow when the race starts;
 * while it is set the camera keeps turned toward its target.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
	public Transform target;
	public static bool show;
	// Use this for initialization
	void Start () {
		show = true;
	}

	// Update is called once per frame
	void Update () {
		if (show && target) {
			transform.rotation = Quaternion.LookRotation(target.position - transform.position);
		}
	}
}
