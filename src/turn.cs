/*
 * Moves this object sideways in two levels and leans the player transform with the steering input.
 * It runs only when handleArrow.start is set and the death, crash and lap flags of PlayerControl
 * or endlessmodeControl on this same object allow it. Input is the horizontal axis in the editor
 * or the accelerometer's x on device; it is negated into dir.x and scaled by deltaTime. The move
 * is free inside an x band, and at each edge only one input sign moves it. In sceneNewEnv on
 * device the step factor grows with rigidbody speed, and the lean eases the player's local z angle
 * toward a small tilt or back to near zero.
 */
using UnityEngine;
public class turn : MonoBehaviour 
{
	
	Vector3 dir;
	public Transform player;
	/// <summary>
	/// Un-negated raw input kept only for the lean, so its sign is opposite to dir.x.
	/// </summary>
	float steer;
	// Use this for initialization
	void Start () {
	
	}
	 void FixedUpdate()
	{	
		if (Application.loadedLevelName.Equals ("sceneNewEnv")) {
			// The control component is looked up twice per step; a missing component makes the
			// cast null and the check throws.
			if (handleArrow.start == true && PlayerControl.isdead == false && ((PlayerControl)transform.GetComponent (typeof(PlayerControl))).crash == false && ((PlayerControl)transform.GetComponent (typeof(PlayerControl))).lapCompletebool == false) {
				if (Application.isEditor) {
					steer = Input.GetAxis ("Horizontal");
					dir = Vector3.zero;
					dir.x = -Input.GetAxis ("Horizontal");
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();

					}
					dir *= Time.deltaTime;
					// Inside the open band -2.79..7.27 the editor factor is 10; at the low edge it
					// is 13, at the high edge 15.
					if (transform.position.x < 7.27f) {
						if (transform.position.x > -2.79f) {
							transform.Translate (dir * 10);
						}
					}
					// The else-if means the high-edge check runs only when this object is not at
					// the low edge.
					if (transform.position.x <= -2.79f) {
						if (dir.x < 0) {
							transform.Translate (dir * 13);
						}
					} else if (transform.position.x >= 7.27 && dir.x > 0) {
						transform.Translate (dir * 15);
					}
				} else {
					dir = Vector3.zero;
					steer = Input.acceleration.x;
					dir.x = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					if (transform.position.x < 7.27f) {
						if (transform.position.x > -2.79f) {
							// Speed tiers on scaled speed (magnitude times 1.5): up to 100 gives
							// factor 10, up to 150 gives 13, up to 200 gives 15, above that 20,
							// e.g. magnitude 120 gives 180 and factor 15.
							if (transform.rigidbody.velocity.magnitude * 1.5f <= 100f) {
								transform.Translate (dir * 10);
							} else if (transform.rigidbody.velocity.magnitude * 1.5f > 100f && transform.rigidbody.velocity.magnitude * 1.5f <= 150f) {
								transform.Translate (dir * 13);
							} else if (transform.rigidbody.velocity.magnitude * 1.5f > 150f && transform.rigidbody.velocity.magnitude * 1.5f <= 200f) {
								transform.Translate (dir * 15);
							} else if (transform.rigidbody.velocity.magnitude * 1.5f > 200f) {
								transform.Translate (dir * 20);
							}
						}
					}
					// The edges reuse the same speed tiers, but only input of the allowed sign
					// moves the object.
					if (transform.position.x <= -2.79f) {
						if (dir.x < 0) {
							if (transform.rigidbody.velocity.magnitude * 1.5f <= 100f) {
								transform.Translate (dir * 10);
							} else if (transform.rigidbody.velocity.magnitude * 1.5f > 100f && transform.rigidbody.velocity.magnitude * 1.5f <= 150f) {
								transform.Translate (dir * 13);
							} else if (transform.rigidbody.velocity.magnitude * 1.5f > 150f && transform.rigidbody.velocity.magnitude * 1.5f <= 200f) {
								transform.Translate (dir * 15);
							} else if (transform.rigidbody.velocity.magnitude * 1.5f > 200f) {
								transform.Translate (dir * 20);
							}
						}
					} else if (transform.position.x >= 7.27 && dir.x > 0) {
						if (transform.rigidbody.velocity.magnitude * 1.5f <= 100f) {
							transform.Translate (dir * 10);
						} else if (transform.rigidbody.velocity.magnitude * 1.5f > 100f && transform.rigidbody.velocity.magnitude * 1.5f <= 150f) {
							transform.Translate (dir * 13);
						} else if (transform.rigidbody.velocity.magnitude * 1.5f > 150f && transform.rigidbody.velocity.magnitude * 1.5f <= 200f) {
							transform.Translate (dir * 15);
						} else if (transform.rigidbody.velocity.magnitude * 1.5f > 200f) {
							transform.Translate (dir * 20);
						}
					}
				}

				// Inputs within ±0.07 count as centred. Positive steer eases z toward 6, negative
				// toward 354, which LerpAngle reaches by the short way across 0 as -6. Centred
				// input eases back to near 0 at rate 6.
				if (steer > 0.07f) {
					player.localEulerAngles = new Vector3 (player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle (player.localEulerAngles.z, 6, 4 * Time.deltaTime));	
				} else if (steer < -0.07f) {
					player.localEulerAngles = new Vector3 (player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle (player.localEulerAngles.z, 354, 4 * Time.deltaTime));	
				} else {
					player.localEulerAngles = new Vector3 (player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle (player.localEulerAngles.z, 0.006252823f, Time.deltaTime * 6));
				}

			}
		}
		if (Application.loadedLevelName.Equals ("endlessMode")) {
			// endlessMode has no lap check, so steering continues until death or crash.
			if (handleArrow.start == true && endlessmodeControl.isdead == false && ((endlessmodeControl)transform.GetComponent (typeof(endlessmodeControl))).crash == false) {
				if (Application.isEditor) {
					steer = Input.GetAxis ("Horizontal");
					dir = Vector3.zero;
					dir.x = -Input.GetAxis ("Horizontal");
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();

					}
					dir *= Time.deltaTime;
					// Editor band 0.4..5.5 includes 5.5 itself, and factor 5 applies both inside
					// and at the edges.
					if (transform.position.x <= 5.5f) {
						if (transform.position.x > 0.4f) {
							transform.Translate (dir * 5);
						}
					}
					if (transform.position.x <= 0.4f) {
						if (dir.x < 0) {
							transform.Translate (dir * 5);
						}
					} else if (transform.position.x > 5.5f && dir.x > 0) {
						transform.Translate (dir * 5);
					}
				} else {
					dir = Vector3.zero;
					steer = Input.acceleration.x;
					dir.x = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					// Device band 0.3..5.5 uses factor 14 everywhere, with no speed tiers, unlike
					// sceneNewEnv.
					if (transform.position.x < 5.5f) {
						if (transform.position.x > 0.3f) {
							transform.Translate (dir * 14);
						}
					}
					if (transform.position.x <= 0.3f) {
						if (dir.x < 0) {
							transform.Translate (dir * 14);
						}
					} else if (transform.position.x >= 5.5 && dir.x > 0) {
						transform.Translate (dir * 14);
					}
				}
				// Same dead zone and lean targets as sceneNewEnv.
				if (steer > 0.07f) {
					player.localEulerAngles = new Vector3 (player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle (player.localEulerAngles.z, 6, 4 * Time.deltaTime));	
				} else if (steer < -0.07f) {
					player.localEulerAngles = new Vector3 (player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle (player.localEulerAngles.z, 354, 4 * Time.deltaTime));	
				} else {
					player.localEulerAngles = new Vector3 (player.localEulerAngles.x, player.localEulerAngles.y, Mathf.LerpAngle (player.localEulerAngles.z, 0.006252823f, Time.deltaTime * 6));
				}


			}
		}
	}
}
