using UnityEngine;

/*************************************************************
 * camera follow class controls the follow script of the player in use
 * the camera follows the target from behind or from the front
 * and is pulled closer when something blocks the line of sight
 * ***********************************************************/
//assigned to Camera > prefab in game, applied to player only
public class camFollow : MonoBehaviour 
{
	
	public Transform target;
	public Transform player;
	public static bool follow;
	public static bool reverse;
	//Camera offset from back end of car
	public float smooth = 0.3f;
	public float distance = 5f; //distance of cam from player
	public float haight = 5f; //height of cam 
	public float Angle = 20f; //angular offset in zdircetion 
	public LayerMask lineOfSightMask = 0;
	float yVelocity, xVelocity;
	public static int Switch;
	private float backAngle;

	void Start()
	{
		reverse = false;
		follow = false;
	}
	
	void Update () 
	{

		// trigger for cam follow
	if(follow)
	{
		//follows player from the front or back
		if(reverse)
			backAngle = 90f;
		else
			backAngle = 270f;
		//the following are trig functions
		float h  = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.localEulerAngles.z + backAngle, ref yVelocity, smooth);
		float height  = Mathf.SmoothDampAngle(transform.eulerAngles.x,target.localEulerAngles.y + Angle, ref xVelocity, smooth);
		
		Vector3 position = target.position;
		
		position += Quaternion.Euler(0,50f, h)* new Vector3(0,0, 5f);
		transform.eulerAngles = new Vector3(28.955f,h,0);
		
		Vector3 dirFollow = transform.rotation * -Vector3.forward;
		float curDistance = AdjustLineOfSight(target.position + new Vector3(0, 3, 0), dirFollow);

		transform.position = target.position + new Vector3(0, 3, 0) + dirFollow * (curDistance);
	}
	}
	//brings the camera back in after a boost and restores the time scale
	public static bool afterboost;
	void FixedUpdate()
	{
		if(afterboost)
		{
			if(distance > 8f)
				distance -= 0.05f;
			if(distance <= 8f)
			{Time.timeScale = 1;
				afterboost = false;
			}
		}
	}
	void OnGUI()
	{
	}
	// check to control obstructions
	float AdjustLineOfSight(Vector3 target, Vector3 direction)
	{
		RaycastHit hit;
		if(Physics.Raycast(target,direction,out hit ,distance,lineOfSightMask.value))
		{
			return hit.distance;
		}
		
		else return distance;
	}
}
