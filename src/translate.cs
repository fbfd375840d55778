/*
 * Drives a bike body forward and moves this object sideways in two named levels. It reads shared
 * static state from tallguyControls or endlessTallguyControl, plus a per-object crash flag on
 * childplayer's component. Update runs only in heavyBikeEnvoirment: it adds forward or backward
 * velocity-change forces to childplayer's rigidbody and spins the two wheel transforms by speed.
 * FixedUpdate moves this object sideways from the editor axis or device tilt. The move is free
 * inside an x band on childplayer, and at each edge only one input sign moves it. In
 * heavybikeGame, FixedUpdate also pins childplayer's velocity to a constant.
 */
using UnityEngine;

public class translate : MonoBehaviour {
	
	/// <summary>
	/// Scratch vector for the sideways step, rebuilt from zero on each fixed step before use.
	/// </summary>
	Vector3 dir;
	public Transform player;
	/// <summary>
	/// Body whose rigidbody is pushed and whose x position bounds the sideways move; it must carry
	/// the control component matching the loaded level, or the GetComponent cast yields null.
	/// </summary>
	public Transform childplayer;


	public Transform wheelFL;
	public Transform wheelRL;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			// Forward drive runs only while the game has started, the rider is not dead, not
			// crashed, the lap is not complete and not reversing; crash is read per object, the
			// rest are statics.
			if (tallguyControls.startGame == true && tallguyControls.isdead == false && ((tallguyControls)childplayer.GetComponent (typeof(tallguyControls))).crash == false && tallguyControls.lapCompletebool == false && tallguyControls.isReversing == false) {
				// Boost skips the speed cap below, so force is added every frame regardless of
				// speed.
				if (tallguyControls.boostbool == true) {	
					childplayer.rigidbody.AddForce (Vector3.forward * Time.deltaTime * tallguyControls.speed, ForceMode.VelocityChange);
				} else {
					// Scaled speed is magnitude times 1.5; at or below 120 it pushes forward,
					// above 125 it pushes back, and in between no force is added, e.g. magnitude
					// 82 gives 123 and neither branch runs.
					if (childplayer.rigidbody.velocity.magnitude * 1.5f <= 120f) {
						childplayer.rigidbody.AddForce (Vector3.forward * Time.deltaTime * tallguyControls.speed, ForceMode.VelocityChange);

					} else if (childplayer.rigidbody.velocity.magnitude * 1.5f > 125f) {
						childplayer.rigidbody.AddForce (Vector3.back * Time.deltaTime * tallguyControls.speed, ForceMode.VelocityChange);
					}
				}
			}


			if (tallguyControls.startGame == true && tallguyControls.isdead == false && ((tallguyControls)childplayer.GetComponent (typeof(tallguyControls))).crash == false && tallguyControls.lapCompletebool == false && tallguyControls.isReversing == true) {
				// With camFollow.reverse set, the backward push applies only while scaled speed is
				// under 20 (magnitude 12 gives 18 and pushes, 14 gives 21 and stops); otherwise it
				// pushes every frame.
				if (camFollow.reverse == true) {
					if (childplayer.rigidbody.velocity.magnitude * 1.5f < 20f) {
						childplayer.rigidbody.AddForce (Vector3.back * 1800 * Time.deltaTime, ForceMode.VelocityChange);
					}
				} else {
					childplayer.rigidbody.AddForce (Vector3.back * 1800 * Time.deltaTime, ForceMode.VelocityChange);

				}
			}

			// Below scaled speed 60 the wheels turn about local z; at 60 and above both following
			// blocks turn about y at the same rate, so the split at 120 changes nothing.
			if (childplayer.rigidbody.velocity.magnitude * 1.5f < 60f) {
				wheelFL.Rotate (0f, 0f, 700 * Time.deltaTime);
				wheelRL.Rotate (0f, 0f, 700 * Time.deltaTime);
			}
			if (childplayer.rigidbody.velocity.magnitude * 1.5f >= 60f) {
				if (childplayer.rigidbody.velocity.magnitude * 1.5f < 120f) {
					wheelFL.Rotate (0f, 1000 * Time.deltaTime, 0f);
					wheelRL.Rotate (0f, 1000 * Time.deltaTime, 0f);
				}
			}
			if (childplayer.rigidbody.velocity.magnitude * 1.5f >= 120f) {
				wheelFL.Rotate (0f, 1000 * Time.deltaTime, 0f);
				wheelRL.Rotate (0f, 1000 * Time.deltaTime, 0f);
			}
		}
	}
	void FixedUpdate()
	{	
		if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			if (endlessTallguyControl.startGame == true && endlessTallguyControl.isdead==false && ((endlessTallguyControl)childplayer.GetComponent(typeof(endlessTallguyControl))).crash == false) {
		
					// Velocity is overwritten on every running fixed step, replacing whatever
					// forces or collisions produced.
					childplayer.rigidbody.velocity = new Vector3 (0f, 0f, 40f);
				}
			// Wheel spin here runs whenever heavybikeGame is loaded, even before start or after a
			// crash.
			wheelFL.Rotate(0f,0f,700*Time.deltaTime);
			wheelRL.Rotate(0f,0f,700*Time.deltaTime);
		}

		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			if (tallguyControls.startGame == true && tallguyControls.isdead == false && ((tallguyControls)childplayer.GetComponent(typeof(tallguyControls))).crash == false && tallguyControls.lapCompletebool == false) {
				if (Application.isEditor) {
					dir = Vector3.zero;
					// The negated axis goes into y, so Translate moves this object along its own
					// local y.
					dir.y = -Input.GetAxis ("Horizontal");
					// Only y is non-zero, so normalizing clamps it to -1 or 1, e.g. tilt 1.4 gives
					// -1.4 and then -1.
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();

					}
					dir *= Time.deltaTime;
					// Inside the open band -3.2..7.4 of childplayer's x the step uses factor 5
					// here and 10 on device; at or past an edge only the listed input sign moves
					// it, at factor 10.
					if (childplayer.position.x < 7.4f) {
						if (childplayer.position.x > -3.2f) {
							transform.Translate (dir * 5);
						}
					} 
					if (childplayer.position.x >= 7.4 && dir.y > 0) {
						transform.Translate (dir * 10);
					}
					if (childplayer.position.x <= -3.2f && dir.y < 0) {
						transform.Translate (dir * 10);
					}
				} else {
					dir = Vector3.zero;
					dir.y = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					if (childplayer.position.x < 7.4f) {
						if (childplayer.position.x > -3.2f) {
							transform.Translate (dir * 10);
						}
					} 
					if (childplayer.position.x >= 7.4f && dir.y > 0) {
						transform.Translate (dir * 10);
					}
					if (childplayer.position.x <= -3.2f && dir.y < 0) {
						transform.Translate (dir * 10);
					}
				}
			}
		}
		// Same scheme with the band 0.3..5.5: the editor uses factor 14 everywhere, the device 5
		// inside and 10 at the edges.
		if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			if (endlessTallguyControl.startGame == true && endlessTallguyControl.isdead==false && ((endlessTallguyControl)childplayer.transform.GetComponent(typeof(endlessTallguyControl))).crash == false) {
				if (Application.isEditor) {
					dir = Vector3.zero;
					dir.y = -Input.GetAxis ("Horizontal");
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();

					}
					dir *= Time.deltaTime;
					if (childplayer.position.x < 5.5f) {
						if (childplayer.position.x > 0.3f) {
							transform.Translate (dir * 14f);
						}
					} 
					if (childplayer.position.x >= 5.5f && dir.y > 0) {
						transform.Translate (dir * 14f);
					}
					if (childplayer.position.x <= 0.3f && dir.y < 0) {
						transform.Translate (dir * 14f);
					}
				} else {
					dir = Vector3.zero;
					dir.y = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					if (childplayer.position.x < 5.5f) {
						if (childplayer.position.x > 0.3f) {
							transform.Translate (dir * 5);
						}
					} 
					if (childplayer.position.x >= 5.5f && dir.y > 0) {
						transform.Translate (dir * 10);
					}
					if (childplayer.position.x <= 0.3f && dir.y < 0) {
						transform.Translate (dir * 10);
					}
				}
			}
		}
	}
}
