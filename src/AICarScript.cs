/*
 * Drives a computer car around a looping route made from the children of PathGroup. Each frame it
 * steers toward the current waypoint, sets drive or brake torque from a speed derived from the
 * rear wheel, sets engine pitch from that speed across four gear bands, and casts sensor rays.
 * Steering stays off until sensorHits becomes non-zero. Only Sensors changes sensorHits, when the
 * right front ray hits something not tagged Terrain, so a single such hit turns steering on for
 * every later frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class AICarScript : MonoBehaviour {

	public List<Transform>	path;
	public Transform		PathGroup;
	public int				currentPathobj;
	public float			currentSpeed;
	public int[]			gearRatio;
	public int				i;
	private float			mySidewayFriction;
	private float			myForwardFriction;
	private float			slipSidewayFriction;
	private float			slipForwardFriction;
	public bool 			isBreaking;
	public bool				inSector;
	private int				sensorHits;

	public float 			maxSteer 				= 20;
	public float 			distFrompath 			= 5.0f;
	public float 			maxTorque 				= 30;
	public float    		topSpeed 				= 100;
	public float    		decellerationSpeed 		= 30;

	public float 			sensorLength 			= 5;
	public float 			frontSensorstartpoint 	= 4.19f;
	public float 			frontSensorSideDist 	= 1.28f;
	public float 			frontSensorAngle 		= 30;
	public float 			sideWaysensorlength 	= 5;

	public WheelCollider	wheelFL;
	public WheelCollider	wheelFR;
	public WheelCollider	wheelRL;
	public WheelCollider	wheelRR;
	public GameObject		centerOfmass;

	void Awake()
	{
		GetComponent<Rigidbody>().centerOfMass		=	centerOfmass.transform.localPosition;
	}

	void Start () 
	{
		SetGearRatio();
		GetPath();
		setValues();
	}

	void setValues()
	{
		myForwardFriction								=	wheelRR.forwardFriction.stiffness;
		mySidewayFriction								=	wheelRR.sidewaysFriction.stiffness;
		slipForwardFriction								=	0.2f;
		slipSidewayFriction								=	0.0001f;
	}

	void SetGearRatio()
	{
		gearRatio										=	new int[4];
		gearRatio[0]									=	30;
		gearRatio[1]									=	60;
		gearRatio[2]									=	85;
		gearRatio[3]									=	110;
	}

	void GetPath()
	{
		// GetComponentsInChildren returns PathGroup itself plus every descendant in hierarchy
		// order, so the parent is skipped and the route follows child order; nested children
		// become waypoints too.
		Transform[] tempPath							=	PathGroup.GetComponentsInChildren<Transform>();
		path											=	new List<Transform>();
		foreach(Transform obj in tempPath)
		{
			if(obj != PathGroup)
				path.Add(obj);
		}
		Debug.Log(path.Count);
	}

	void Update () 
	{
		if(sensorHits != 0)
			GetSteer();	

		Move();

		EngineSound();

		Sensors();	
	}

	void GetSteer()
	{
		// Motion
		Vector3 relativVector 							= 	transform.InverseTransformPoint(new Vector3(path[currentPathobj].position.x,transform.position.y, path[currentPathobj].position.z));

		// Steering
		float newSteer									= 	maxSteer * (relativVector.x / relativVector.magnitude);

		// The waypoint is taken at the car's own height in local space, so x over the length is
		// the sine of the bearing. A waypoint 45° to the right gives 20 × 0.707 ≈ 14.1, which is
		// then scaled by deltaTime × 30: about 14.1 at 30 fps and 7.1 at 60 fps.
		wheelFL.steerAngle								= 	(newSteer * Time.deltaTime * 30);
		wheelFR.steerAngle								= 	(newSteer * Time.deltaTime * 30);			

		// Coming within distFrompath moves to the next waypoint, wrapping to the first after the
		// last.
		if(relativVector.magnitude <= distFrompath)
		{
			currentPathobj++;

			if(currentPathobj >= path.Count)
				currentPathobj 			=			0;
		}
	}

	//Motion
	void Move()
	{
		// Calculate speed
		currentSpeed											=	2*22f/7*wheelRL.radius*wheelRL.rpm*60/1000;
		// 2*22/7 is about two pi, so radius 0.5 at 500 rpm gives 6.29 × 0.5 × 500 × 60 / 1000 ≈ 94,
		// then rounded.
		currentSpeed											=	Mathf.Round(currentSpeed);

		// Above topSpeed, as in a brake zone, the motor is off and the brakes slow the car.
		if(currentSpeed <= topSpeed && !inSector)
		{
			wheelRL.motorTorque 								= 	maxTorque;
			wheelRR.motorTorque 								= 	maxTorque;
			wheelRL.brakeTorque									=	0;
			wheelRR.brakeTorque									=	0;
		}
		else
		{		
			wheelRL.motorTorque 								= 	0;
			wheelRR.motorTorque 								= 	0;
			wheelRL.brakeTorque 								= 	decellerationSpeed;
			wheelRR.brakeTorque 								= 	decellerationSpeed;
		}
	}

	// Engine SFX
	void EngineSound()
	{
		// Stops at the first bound above the speed but never passes the last index, so 110 or more
		// uses the top band.
		for(i = 0; i < gearRatio.Length - 1; i++)
		{
			if(gearRatio[i] > currentSpeed)
				break;
		}
		
		float minRatio	=	0;
		float maxRatio	=	0;
		
		if(i == 0)
		{
			minRatio	=	0;
		}
		else
		{
			minRatio	=	gearRatio[i-1];
		}
		
		maxRatio		=	gearRatio[i];
		
		// Pitch goes from 1 at a band's lower bound to 2 at its upper. Speed 70 falls in 60–85 and
		// gives (70−60)/25+1 = 1.4, while 120 in the top band gives (120−85)/25+1 = 2.4.
		float enginepitch = (((Mathf.Abs(currentSpeed)-minRatio)/(maxRatio-minRatio))+1);
		GetComponent<AudioSource>().pitch = enginepitch;
	}

	// Sensors
	void Sensors()
	{
		RaycastHit hit;
		Vector3 sensorstartPoint;
		Vector3 sensorrightPoint	=	Quaternion.AngleAxis(frontSensorAngle, transform.up) * transform.forward;
		Vector3 sensorendPoint 		= 	Quaternion.AngleAxis(-frontSensorAngle, transform.up) * transform.forward;
		
		sensorstartPoint			=	transform.position;
		sensorstartPoint			+=	transform.forward * frontSensorstartpoint;
		sensorstartPoint.y			+=	1.3f;
		if(Physics.Raycast(sensorstartPoint, transform.forward, out hit, sensorLength))
		{
			Debug.DrawLine(sensorstartPoint, hit.point, Color.red);
		}
			
		// Right Facing
		sensorstartPoint			+=	transform.right * frontSensorSideDist;
		if(Physics.Raycast(sensorstartPoint, transform.forward, out hit, sensorLength))
		{
			// Only this ray changes state; the others just draw debug lines.
			if(hit.transform.tag != "Terrain")	
				sensorHits++;

			Debug.DrawLine(sensorstartPoint, hit.point, Color.red);
		}
		if(Physics.Raycast(sensorstartPoint, sensorrightPoint, out hit, sensorLength))
		{
			Debug.DrawLine(sensorstartPoint, hit.point, Color.red);
		}	
		
		// Left Facing
		sensorstartPoint			=	transform.position;
		sensorstartPoint			+=	transform.forward * frontSensorstartpoint;
		sensorstartPoint.y			+=	1.3f;
		sensorstartPoint			-=	transform.right * frontSensorSideDist;
		if(Physics.Raycast(sensorstartPoint, transform.forward, out hit, sensorLength))
		{
			Debug.DrawLine(sensorstartPoint, hit.point, Color.red);
		}
		if(Physics.Raycast(sensorstartPoint, sensorendPoint, out hit, sensorLength))
		{
			Debug.DrawLine(sensorstartPoint, hit.point, Color.red);
		}
		
		// Side Sensors
		sensorstartPoint			=	transform.position;
		sensorstartPoint.y			+=	1.3f;
		if(Physics.Raycast(sensorstartPoint, transform.right, out hit, sideWaysensorlength))
		{
			Debug.DrawLine(sensorstartPoint, hit.point, Color.red);
		}
		if(Physics.Raycast(sensorstartPoint, -transform.right, out hit, sideWaysensorlength))
		{
			Debug.DrawLine(sensorstartPoint, hit.point, Color.red);
		}
	}
}
