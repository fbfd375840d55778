/*
 * Spawns traffic ahead of the player car from fixed pools of pre-made vehicles. Start builds
 * deactivated instances of two car models and a truck model and caches their AI components. Each
 * frame, Update measures how far the player has moved since the last spawn. Once that passes a
 * speed-dependent threshold, Update starts placeVehicles and resets the reference point.
 * placeVehicles picks one vehicle type and one lane/direction pair at random, moves the next
 * pooled instance of that type ahead of the player, and passes the choice to its AI script. The
 * static CurrentSpeed drives both the spawn threshold and the spawn gap.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	private Transform _transform;
	[NonSerialized]
	public static int CurrentSpeed;
	private int PrevSpeed;
	private GameObject HighwayTrack1;
	private GameObject HighwayTrack2;
	private GameObject HighwayTrack3;
	private bool Track1Placed;
	private bool Track2Placed;
	private bool Track3Placed;
	public Transform Car1Model;
	public Transform Car2Model;
	public Transform TruckModel;
	private Transform[] Car1Instances;
	private Transform[] Car2Instances;
	private Transform[] TruckInstances;
	private Car1AIScript[] Car1InstanceScripts;
	private Car2AIScript[] Car2InstanceScripts;
	private TruckAIScript[] TruckInstanceScripts;
	/// <summary>
	/// Pool size for each vehicle type; Start sizes every array by it and placeVehicles wraps the
	/// counters at it.
	/// </summary>
	private int numOfObjects = 10;
	/// <summary>
	/// Next pool index to reuse for each type; it wraps to 0 before use when it reaches
	/// numOfObjects, so the oldest instance is moved first.
	/// </summary>
	private int car1Count;
	private int car2Count;
	private int truckCount;
	/// <summary>
	/// Player z, truncated to int, at the last spawn; Update measures spawn distance from it.
	/// </summary>
	private int startPosition;
	private int startPosForCoins;
	private int startPosForNOS;
	private int disForCars;
	private int disForSideCars;
	/// <summary>
	/// How far ahead of the player the next vehicle is placed; Update recomputes it just before
	/// each spawn.
	/// </summary>
	private int GapBetweenCars = 100;
	private float IncreaseInGap;
	/// <summary>
	/// Lane x positions; Start replaces these defaults with the values from GameControl.
	/// </summary>
	private float TruckPosRight = 6.79f;
	private float TruckPosLeft = -1.2f;
	private float TruckPosCenter = 2.5f;
	private float CarPosRight = 6.79f;
	private float CarPosLeft = -1.2f;
	private float CarPosCenter = 2.5f;
	private float TruckPosY;
	private float CarPosY;
	public GameObject PlayerCar;
	public Transform CoinsPyramid;
	private float coinsYPos = 0.2726088f;
	private float bridgePos;
	private Transform NitoBoostTm;
	private Transform NosBoostTm;
	private float NosCollectionTime;
	private bool NosTimeNoted;
	private bool Gased;
	private bool AddBooll = true;
	public bool HitCar = true;
	public GameObject hitCar2;
	public GameObject spark;
	private bool goodTogoR = true;
	private bool goodTogoL = true;
	private float carLeftRightFloatValue;
	private float CenterOfMassValue;
	private float steerSensitivity = 5f;
	private float AccelerometerUpdateInterval = 1f / 60f;
	private float LowPassKernelWidthInSeconds = 5f;
	private float LowPassFilterFactor;
	private Vector3 lowPassValue = Vector3.zero;
	public float lowPassFactor = 0.8f;
	public bool init = true;
	
	public PlayerCar_Script()
	{
		// Frame interval over kernel width: (1/60) / 5 = 1/300, about 0.0033.
		LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
	}
	
	public virtual void Awake()
	{
		_transform = transform;
	}
	
	public virtual void Start()
	{
		// The first spawn distance is measured from where the player starts.
		startPosition = (int)transform.position.z;
		TruckPosRight = GameControl.TruckPosRight;
		TruckPosLeft = GameControl.TruckPosLeft;
		TruckPosCenter = GameControl.TruckPosCenter;
		CarPosRight = GameControl.CarPosRight;
		CarPosLeft = GameControl.CarPosLeft;
		CarPosCenter = GameControl.CarPosCenter;
		TruckPosY = GameControl.TruckPosY;
		CarPosY = GameControl.CarPosY;
		Car1Instances = new Transform[numOfObjects];
		Car2Instances = new Transform[numOfObjects];
		TruckInstances = new Transform[numOfObjects];
		Car1InstanceScripts = new Car1AIScript[numOfObjects];
		Car2InstanceScripts = new Car2AIScript[numOfObjects];
		TruckInstanceScripts = new TruckAIScript[numOfObjects];
		// Each pass makes one vehicle of every type, so each pool ends with numOfObjects (10)
		// instances. They stay inactive until placed, and their AI components are looked up once
		// here instead of on every spawn.
		for (int i = 0; i < numOfObjects; i++)
		{
			Car1Instances[i] = (Transform)Instantiate(Car1Model, Vector3.zero, Quaternion.identity);
			Car2Instances[i] = (Transform)Instantiate(Car2Model, Vector3.zero, Quaternion.identity);
			// Trucks start at the right-lane x and truck height, cars at the origin; either
			// position is replaced whenever the vehicle is placed.
			TruckInstances[i] = (Transform)Instantiate(TruckModel, new Vector3(TruckPosRight, TruckPosY, 0), Quaternion.identity);
			Car1InstanceScripts[i] = (Car1AIScript)Car1Instances[i].GetComponent("Car1AIScript");
			Car2InstanceScripts[i] = (Car2AIScript)Car2Instances[i].GetComponent("Car2AIScript");
			TruckInstanceScripts[i] = (TruckAIScript)TruckInstances[i].GetComponent("TruckAIScript");
			Car1Instances[i].gameObject.SetActive(false);
			Car2Instances[i].gameObject.SetActive(false);
			TruckInstances[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Each axis is target * factor + buffer * (1 - factor); with init true the buffer is replaced
	/// by the target, so the result equals the target. Example with factor 0.8: target.x 10 and
	/// buffer.x 5 give 8 + 1 = 9.
	/// </summary>
	public virtual Vector3 lowPassFilter(Vector3 targetValue, Vector3 intermediateValueBuf, float factor, bool init)
	{
		Vector3 returnValue;
		if (init) intermediateValueBuf = targetValue;
		returnValue.x = targetValue.x * factor + intermediateValueBuf.x * (1.0f - factor);
		returnValue.y = targetValue.y * factor + intermediateValueBuf.y * (1.0f - factor);
		returnValue.z = targetValue.z * factor + intermediateValueBuf.z * (1.0f - factor);
		intermediateValueBuf = returnValue;
		return returnValue;
	}
	
	public virtual void Update()
	{
		SetTracks();
		// Distance travelled since the last spawn, truncated to whole units.
		disForCars = (int)(transform.position.z - startPosition);
		float point = 0;
		float checkDis = 0;
		float vehicleGapPerSpeedPixel = 0.20833333f;
		point = 250;
		// 240 - (320 - speed) equals speed - 80, so point = 250 - (speed - 80) * 0.2083. That
		// gives 250 at speed 80, 225 at 200 and 200 at 320, so faster driving spawns traffic after
		// a shorter run.
		point -= (240 - (320 - CurrentSpeed)) * vehicleGapPerSpeedPixel;
		// Below the threshold nothing is spawned this frame.
		if (disForCars <= point)
		{
		}
		else
		{
			disForCars = 0;
			checkDis = 800;
			// 800 / 240 adds about 3.33 units of gap per unit of speed above 80.
			IncreaseInGap = checkDis / 240;
			GapBetweenCars = 350;
			// Gap = 350 + (speed - 80) * 3.33: speed 80 places the vehicle 350 ahead, and speed
			// 200 places it 350 + 400 = 750 ahead.
			GapBetweenCars = (int)(GapBetweenCars + (240 - (320 - CurrentSpeed)) * IncreaseInGap);
			// A Unity coroutine runs up to its first yield immediately, so the vehicle is placed
			// this frame using the gap just computed.
			StartCoroutine("placeVehicles");
			// Resetting the reference makes the next spawn wait for another full threshold of
			// travel.
			startPosition = (int)transform.position.z;
		}
		PrevSpeed = CurrentSpeed;
	}
	
	public virtual void CheckHealth()
	{
	}
	
	public virtual void crashBike()
	{
	}
	
	public virtual IEnumerator placeVehicles()
	{
		// Spawn z is the player's z plus the current gap, truncated to a whole number.
		long TrafficVehiclePos = (long)(_transform.position.z + GapBetweenCars);
		// Integer Range excludes the upper bound, so 1 picks Car1, 2 the truck and 3 Car2, each
		// with a one-in-three chance.
		int RndCar = UnityEngine.Random.Range(1, 4);
		int RndTrack = 0;
		if (RndCar == 1)
		{
			// Wrap before indexing so the counter never reads past the pool.
			if (car1Count == numOfObjects)
			{
				car1Count = 0;
			}
			// Values 1 to 7. Three outcomes put the car in the centre (Normal, Right or Left), two
			// in the left lane (Right or Normal) and two in the right lane (Left or Normal).
			RndTrack = UnityEngine.Random.Range(1, 8);
			switch (RndTrack)
			{
				case 1:
				{
					// The transform is moved before the AI script is given its direction and lane.
					Car1Instances[car1Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);
					Car1InstanceScripts[car1Count].setPosition(CarDirection.Normal, CarPosition.Center);
					break;
				}
				case 2:
				{
					Car1Instances[car1Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);
					Car1InstanceScripts[car1Count].setPosition(CarDirection.Right, CarPosition.Center);
					break;
				}
				case 3:
				{
					Car1Instances[car1Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);
					Car1InstanceScripts[car1Count].setPosition(CarDirection.Left, CarPosition.Center);
					break;
				}
				case 4:
				{
					Car1Instances[car1Count].transform.position = new Vector3(CarPosLeft, CarPosY, TrafficVehiclePos);
					Car1InstanceScripts[car1Count].setPosition(CarDirection.Right, CarPosition.Left);
					break;
				}
				case 5:
				{
					Car1Instances[car1Count].transform.position = new Vector3(CarPosLeft, CarPosY, TrafficVehiclePos);
					Car1InstanceScripts[car1Count].setPosition(CarDirection.Normal, CarPosition.Left);
					break;
				}
				case 6:
				{
					Car1Instances[car1Count].transform.position = new Vector3(CarPosRight, CarPosY, TrafficVehiclePos);
					Car1InstanceScripts[car1Count].setPosition(CarDirection.Left, CarPosition.Right);
					break;
				}
				case 7:
				{
					Car1Instances[car1Count].transform.position = new Vector3(CarPosRight, CarPosY, TrafficVehiclePos);
					Car1InstanceScripts[car1Count].setPosition(CarDirection.Normal, CarPosition.Right);
					break;
				}
			}
			// Advancing after use may leave the counter at numOfObjects; it wraps on the next
			// spawn of this type.
			car1Count++;
		}
		else if (RndCar == 2)
		{
			if (truckCount == numOfObjects)
			{
				truckCount = 0;
			}
			RndTrack = UnityEngine.Random.Range(1, 8);
			switch (RndTrack)
			{
				case 1:
				{
					// Trucks use the truck lane positions and height; otherwise the seven cases
					// match the Car1 cases.
					TruckInstances[truckCount].transform.position = new Vector3(TruckPosCenter, TruckPosY, TrafficVehiclePos);
					TruckInstanceScripts[truckCount].setPosition(CarDirection.Normal, CarPosition.Center);
					break;
				}
				case 2:
				{
					TruckInstances[truckCount].transform.position = new Vector3(TruckPosCenter, TruckPosY, TrafficVehiclePos);
					TruckInstanceScripts[truckCount].setPosition(CarDirection.Right, CarPosition.Center);
					break;
				}
				case 3:
				{
					TruckInstances[truckCount].transform.position = new Vector3(TruckPosCenter, TruckPosY, TrafficVehiclePos);
					TruckInstanceScripts[truckCount].setPosition(CarDirection.Left, CarPosition.Center);
					break;
				}
				case 4:
				{
					TruckInstances[truckCount].transform.position = new Vector3(TruckPosLeft, TruckPosY, TrafficVehiclePos);
					TruckInstanceScripts[truckCount].setPosition(CarDirection.Right, CarPosition.Left);
					break;
				}
				case 5:
				{
					TruckInstances[truckCount].transform.position = new Vector3(TruckPosLeft, TruckPosY, TrafficVehiclePos);
					TruckInstanceScripts[truckCount].setPosition(CarDirection.Normal, CarPosition.Left);
					break;
				}
				case 6:
				{
					TruckInstances[truckCount].transform.position = new Vector3(TruckPosRight, TruckPosY, TrafficVehiclePos);
					TruckInstanceScripts[truckCount].setPosition(CarDirection.Left, CarPosition.Right);
					break;
				}
				case 7:
				{
					TruckInstances[truckCount].transform.position = new Vector3(TruckPosRight, TruckPosY, TrafficVehiclePos);
					TruckInstanceScripts[truckCount].setPosition(CarDirection.Normal, CarPosition.Right);
					break;
				}
			}
			truckCount++;
		}
		else if (RndCar == 3)
		{
			// Same round-robin wrap as the other pools.
			if (car2Count == numOfObjects)
			{
				car2Count = 0;
			}
			RndTrack = UnityEngine.Random.Range(1, 8);
			switch (RndTrack)
			{
				case 1:
				{
					Car2Instances[car2Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);
					Car2InstanceScripts[car2Count].setPosition(CarDirection.Normal, CarPosition.Center);
					break;
				}
				case 2:
				{
					Car2Instances[car2Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);
					Car2InstanceScripts[car2Count].setPosition(CarDirection.Right, CarPosition.Center);
					break;
				}
				case 3:
				{
					Car2Instances[car2Count].transform.position = new Vector3(CarPosCenter, CarPosY, TrafficVehiclePos);
					Car2InstanceScripts[car2Count].setPosition(CarDirection.Left, CarPosition.Center);
					break;
				}
				case 4:
				{
					Car2Instances[car2Count].transform.position = new Vector3(CarPosLeft, CarPosY, TrafficVehiclePos);
					Car2InstanceScripts[car2Count].setPosition(CarDirection.Right, CarPosition.Left);
					break;
				}
				case 5:
				{
					Car2Instances[car2Count].transform.position = new Vector3(CarPosLeft, CarPosY, TrafficVehiclePos);
					Car2InstanceScripts[car2Count].setPosition(CarDirection.Normal, CarPosition.Left);
					break;
				}
				case 6:
				{
					Car2Instances[car2Count].transform.position = new Vector3(CarPosRight, CarPosY, TrafficVehiclePos);
					Car2InstanceScripts[car2Count].setPosition(CarDirection.Left, CarPosition.Right);
					break;
				}
				case 7:
				{
					Car2Instances[car2Count].transform.position = new Vector3(CarPosRight, CarPosY, TrafficVehiclePos);
					Car2InstanceScripts[car2Count].setPosition(CarDirection.Normal, CarPosition.Right);
					break;
				}
			}
			car2Count++;
		}
		// All placement finishes before this yield; the coroutine ends on the next frame.
		yield return null;
	}
	
	/// <summary>
	/// Called at the start of every Update; the body is empty, so the call has no effect here.
	/// </summary>
	public virtual void SetTracks()
	{
	}
	
	public virtual void placeCoins(Vector3 Position)
	{
	}
	
	public virtual void placeNOS(Vector3 Position)
	{
	}
	
	public virtual void Main()
	{
	}
}
