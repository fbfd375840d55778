/*
 * Follows the target from behind at a fixed pitch, easing the yaw toward its heading and pulling
 * closer when something on lineOfSightMask blocks the view. Other scripts use the static flags to
 * flip the view, end a boost zoom and turn following off.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour 
{
	public  Transform   target;
	public  Transform   player;
	public  static bool reverse;
	public  float smooth              = 0.3f;
	public  float distance            = 5;
	public  float haight              = 5;
	public  float Angle               = 20;
	private float backAngle;
	private float yVelocity           = 0.0f;
	private float xVelocity           = 0.0f;
	public  static int Switch;
	public  static bool afterboost;
	public  LayerMask lineOfSightMask = 0;
	public  static bool followPlayer;
	void Start()
	{
		reverse = false;
		// Following is off in any level whose name contains "scene".
		if (Application.loadedLevelName.Contains ("scene")) {
			followPlayer = false;
		} else {
			followPlayer = true;
		}
	}
	void Update () 
	{
		if(followPlayer)		
		{
			PlayerControl control = target.GetComponent<PlayerControl>();
			if(reverse)
			{
				backAngle 		= 	0;
			}
			else
			{
				// 180 keeps the camera behind the target; reverse uses 0 to face its front.
				backAngle 		= 	180;
			}

			float rotationYAngle=	Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y + backAngle, ref yVelocity, smooth);
			float rotationXAngle=	Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);
			Vector3 position 	=	target.position;
			position 		   +=	Quaternion.Euler(50,rotationYAngle, 0) * new Vector3(0, 0, 5);
			transform.eulerAngles	= new Vector3(28.955f, rotationYAngle, 0);
			
			// re-orient and push the camera away from any objects in between the camera and the target
			Vector3 desiredCameraPosition = transform.rotation * -Vector3.forward;
			// The ray starts 3 units above the target and runs back along the camera's facing. A
			// hit within distance returns the shorter hit distance, so the camera stops in front
			// of the obstacle.
			float currentDistance = AdjustLineOfSight(target.position + new Vector3(0, 3, 0), desiredCameraPosition);
			
			// Finally set the position of your camera to the target position 
			// but push it out along the reversed "ray" (desiredCameraPosition) 
			// by the current distance away from whatever it hit along that ray.
			transform.position=  target.position + new Vector3(0, 3, 0) + (desiredCameraPosition * currentDistance);
			
		}
	}
	void FixedUpdate()
	{
		if(afterboost)
		{
			// Shrinks distance by 0.05 per physics step, for example from 10 to 8 in 40 steps,
			// then restores normal time scale and clears the flag.
			if(distance>8)
			{
				distance=distance-0.05f;			
			}
			if(distance<=8)
			{
				Time.timeScale = 1;
				afterboost=false;
			}
		}
	}
	
	void OnGUI()
	{

	}
	
	float AdjustLineOfSight(Vector3 target, Vector3 direction)
	{		
		RaycastHit hit;
		if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
		{
			return hit.distance;
		}
		else
		{
			return distance;
		}
	}
}
