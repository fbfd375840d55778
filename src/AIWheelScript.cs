/*
 * Keeps a wheel model in step with its WheelCollider, spinning by its rpm, turning by its steer
 * angle and resting where the collider meets ground.
 */
using UnityEngine;

public class AIWheelScript : MonoBehaviour {

	public WheelCollider mywheelCollider;
	
	void Start () {

	}

    void Update()
    {
		wheelRotation();
		wheelPosition();
    }

	void wheelRotation()
	{
		//Rotation
		transform.Rotate(mywheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);    
		Vector3 localAngle	=	transform.localEulerAngles;
		localAngle.y = mywheelCollider.steerAngle - transform.localEulerAngles.z;
		transform.localEulerAngles = localAngle;
	}
	
	void wheelPosition()
	{
		// Position of Wheel
		RaycastHit hit;
		Vector3 wheelPosition;
		
		// The ray is as long as radius plus suspension. On a hit the centre sits one radius above
		// the ground, otherwise the wheel hangs at full suspension drop.
		if(Physics.Raycast(mywheelCollider.transform.position, -mywheelCollider.transform.up, out hit, (mywheelCollider.radius + mywheelCollider.suspensionDistance)))
		{
			wheelPosition	=	hit.point + (mywheelCollider.transform.up * mywheelCollider.radius);
		}
		else
		{
			wheelPosition	=	mywheelCollider.transform.position - (mywheelCollider.transform.up * mywheelCollider.suspensionDistance);
		}

		transform.position	=	wheelPosition;
	}
}
