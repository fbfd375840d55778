/*
 * Drives a police car along the same lane-change path as the traffic cars, but faster, without
 * indicator output, and while flashing a red and a blue light. While the player touches it,
 * OnTriggerStay raises the speed, plays gunfire and eases two hand objects toward the player's
 * side. OnTriggerExit drops the speed and steps the hands back. Like the traffic cars, it
 * deactivates once far behind the player and is reused through setPosition.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Car2AIScript : MonoBehaviour {
	private Transform mTransform;
	private float startPoint;
	private float distanceCovered;//conts the distance how much the car travelled
	private bool turned;
	private bool activated;//once this car is activad wheeel rotates
	public CarDirection carDirection=CarDirection.Right;	
	public CarPosition carPosition=CarPosition.Left;
	private RaycastHit hit;
	private GameObject PlayerCar;
	public GameObject canvasExplosionScore;
	public GameObject explosivePrefab;

	public GameObject leftPos1;
	public GameObject leftPos2;
	public GameObject leftPos3;
	
	public GameObject rightPos1;
	public GameObject rightPos2;
	public GameObject rightPos3;

	public GameObject enginePos1;
	public GameObject enginePos2;
	public GameObject enginePos3;
	
	public GameObject trunkPos1;
	public GameObject trunkPos2;
	public GameObject trunkPos3;

	private GameObject L1, L2, L3, R1, R2, R3, E1, E2, E3, T1, T2, T3;

	public GameObject ExplosionSound;
	private GameObject V1;
	public GameObject ThisCar;
	public bool pullUp;

	
	private GameObject myPlayerCar;
	private GameObject GameCamera;
	public GameObject leftHand;
	public GameObject rightHand;
	float TrackRightPos;
	float TrackLeftPos;
	float TrackCenterPos;
	private float TotalDistanceRight;
	private float TotalDistanceLeft;
	int TyreRotationSpeed=10;
	float rotationValue=0.5f;
	float speedMul = 60;
	
	private bool SpeedAdded;
	Transform TmRightIndicator;//transform to store the right indicator renderer
	Transform TmLeftIndicator;//transform to store the left  indicator renderer
	float LastNotedTime=0;//this stores the value of the last saved time that the indicaor showed.
	bool Indicators=false;//if this is true the indicatrs indi=icate in blinking form
	float sideWaysensorlength=7;



	public Light redLight;//to store the red light of the truck
	public Light blueLight;//to store the blue light of the truck
	public bool policeLightsBoolean=false;

	public AudioSource gunFire;

	public AudioClip coinsSound;

	
	void Awake(){
		mTransform = transform;
		TrackRightPos=GameControl.TruckPosRight;
		TrackLeftPos=GameControl.TruckPosLeft;
		TrackCenterPos=GameControl.TruckPosCenter;
	}
	
	
	
	//Capture the starting position of the car
	void Start(){
		// Because the flag starts false, the first finished coroutine lights red.
		policeLightsBoolean=false;
		startPoint=mTransform.position.z;
		
		PlayerCar=GameObject.Find("Fatguy-on-harley_animated-FBX 1");
		LastNotedTime=Time.time;
		canvasExplosionScore=GameObject.Find("Canvas/ExplosionScore");

		// Looks up the camera by its path under the player object named in GameControl.PlayerCar.
		GameCamera = GameObject.Find(GameControl.PlayerCar+"/Camera");
		//recording the total distance the vehicle will move to right
		FindVehicleDistance(carDirection);
		
		
	}
	
	void Update(){
		
		float time=Time.time-LastNotedTime;
		time=Mathf.Round(time * 10) / 10;
		// Every half second a coroutine starts that waits half a second and then swaps the lights
		// once; both blink branches are empty, so this car shows no indicators.
		if(time>=0.5f)
		{
			LastNotedTime=Time.time;
			StartCoroutine(PoliceLights());//REDLIGHT ACTIVATES AND DEACTIVATES AFTER DEFINIE NUMBER OF SECONDS
			if(Indicators)
			{}
			else
			{}
			
			
		}
		if(carDirection==CarDirection.Static)
		{}
		else
		{
			// speedMul is 60 by default and 78 while the player is inside the trigger.
			mTransform.Translate(Vector3.forward*(Time.deltaTime )*speedMul);
			distanceCovered=mTransform.position.z-startPoint;
			
			
			
			
			if(turned==false)
			{
				if(distanceCovered < GameControl.distanceToCover)
				{
					
				}
				else
				{
					switch(carDirection)
					{
					case CarDirection.Right:NavigateToRight();break;
					case CarDirection.Left:NavigateToLeft();break;
					case CarDirection.Normal:
						Quaternion nor=mTransform.rotation;
						nor.y=0;
						mTransform.rotation=nor;break;
					default:break;
					}
				}
			}
			else
			{
				
				Quaternion nor=mTransform.rotation;
				nor.y=0;
				mTransform.rotation=nor;
				
			}
		}
		
		
		
		//grade this Destruction fo object if it exists where the player cant see
		int disnceFrmScren=(int)( PlayerCar.transform.position.z-mTransform.position.z);
		// Once the player is this far ahead, the car straightens and goes back to the pool
		// inactive.
		if(disnceFrmScren >=GameControl.destroyAfterDistance)
		{
			Reset();
			mTransform.gameObject.SetActive(false);
			
		}
		
	}
	
	
	
	/// <summary>
	/// Unlike the traffic car, this does not touch indicator renderers. It resets the turn state
	/// and measures the lane gap from the current x.
	/// </summary>
	public void setPosition(CarDirection direction,CarPosition position)
	{
		if(mTransform.gameObject.activeSelf==false)
			mTransform.gameObject.SetActive(true);
		//object is sent to the pool and it is ready for use again
		turned=false;
		SpeedAdded=false;
		LastNotedTime=Time.time;
		Indicators=false;
		carDirection=direction;
		carPosition=position;
		
		FindVehicleDistance(direction);
		
		
	}
	public void NavigateToRight()
	{
		
		float Xval=mTransform.position.x;
		float remainingGap;
		if(carPosition==CarPosition.Left)
		{
			remainingGap=Mathf.Abs(TrackCenterPos-Xval);
		}
		else
		{
			remainingGap=Mathf.Abs(TrackRightPos-Xval);
		}
		// This is the percent of the gap still left. The yaw rises to 5 degrees at the halfway
		// point and falls back to 0; for example, 30 percent left gives 3 degrees on the next
		// call. At 1 percent or less the turn ends.
		int TravelledInRight=(int)Mathf.Abs((remainingGap*100)/TotalDistanceRight);
		Quaternion rot=mTransform.rotation;
		Vector3 angles=rot.eulerAngles;
		angles.y=rotationValue;
		rot.eulerAngles=angles;
		mTransform.rotation=rot;
		if(TravelledInRight >1)
		{
			if(TravelledInRight>50)
			{
				rotationValue=(100-TravelledInRight)*0.1f;
				
			}
			else
			if(TravelledInRight<=50)
			{
				rotationValue=(TravelledInRight)*0.1f;
				
			}
		}
		else
		{
			turned=true;
		}
	}
	public void NavigateToLeft()
	{
		
		float Xval=mTransform.position.x;
		float remainingGap;
		if(carPosition==CarPosition.Right)
		{
			remainingGap=Mathf.Abs(TrackCenterPos-Xval);
		}
		else
		{
			remainingGap=Mathf.Abs(TrackLeftPos-Xval);
		}
		// Uses the same ramp as NavigateToRight, applied as negative yaw.
		int TravelledInLeft=(int)Mathf.Abs((remainingGap*100)/TotalDistanceLeft);
		Quaternion rot=mTransform.rotation;
		Vector3 angles=rot.eulerAngles;
		angles.y=-rotationValue;
		rot.eulerAngles=angles;
		mTransform.rotation=rot;
		if(TravelledInLeft >1)
		{
			if(TravelledInLeft>50)
			{
				rotationValue=(100-TravelledInLeft)*0.1f;
				
			}
			else
			if(TravelledInLeft<=50)
			{
				rotationValue=(TravelledInLeft)*0.1f;
				
			}
		}
		else
		{
			turned=true;
		}
		
	}
	


	
	/// <summary>
	/// Stores the starting gap that the navigate methods divide by. Combinations other than a move
	/// into a neighbouring lane leave it unchanged.
	/// </summary>
	public void FindVehicleDistance(CarDirection direction)
	{
		switch(direction)
		{
		case CarDirection.Right:
			if(carPosition==CarPosition.Left)
			{
				TotalDistanceRight=Mathf.Abs(TrackCenterPos-mTransform.position.x);
			}
			else
			if(carPosition==CarPosition.Center)
			{
				TotalDistanceRight=Mathf.Abs(TrackRightPos-mTransform.position.x);
			}
			break;
		case CarDirection.Left:
			if(carPosition==CarPosition.Right)
			{
				TotalDistanceLeft=Mathf.Abs(TrackCenterPos-mTransform.position.x);
			}
			else
			if(carPosition==CarPosition.Center)
			{
				TotalDistanceLeft=Mathf.Abs(TrackLeftPos-mTransform.position.x);
			}
			break;
			
			
			
		}
		
	}
	
	
	
	public void Reset()
	{
		mTransform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// Runs on every physics step while the player stays in the trigger. The hands move at most
	/// Time.deltaTime units per step, and gunFire plays unless it is already playing.
	/// </summary>
	public void OnTriggerStay(Collider other)
	{
		if(other.transform.tag=="Player")
		{
			speedMul = 78;
			if(!gunFire.isPlaying)
				gunFire.Play();

			// With the player on the left, only the left hand's target moves outward to -2.845.
			// With the player on the right, only the right hand's target moves out to 2.83, and
			// the other hand keeps its rest x. When the x values are equal, neither hand moves.
			if(PlayerCar.transform.position.x < this.transform.position.x)
			{
				Vector3 leftHandNew = leftHand.transform.localPosition;
				leftHandNew.x = -2.845f;
				leftHandNew.y = leftHand.transform.localPosition.y;
				leftHandNew.z = leftHand.transform.localPosition.z;
				leftHand.transform.localPosition = Vector3.MoveTowards(leftHand.transform.localPosition, leftHandNew, Time.deltaTime);

				Vector3 rightHandNew = rightHand.transform.localPosition;
				rightHandNew.x = 1.35f;
				rightHandNew.y = rightHand.transform.localPosition.y;
				rightHandNew.z = rightHand.transform.localPosition.z;
				rightHand.transform.localPosition = Vector3.MoveTowards(rightHand.transform.localPosition, rightHandNew, Time.deltaTime);
			}
			else if(PlayerCar.transform.position.x > this.transform.position.x)
			{
				Vector3 leftHandNew = leftHand.transform.localPosition;
				leftHandNew.x = -1.35f;
				leftHandNew.y = leftHand.transform.localPosition.y;
				leftHandNew.z = leftHand.transform.localPosition.z;
				leftHand.transform.localPosition = Vector3.MoveTowards(leftHand.transform.localPosition, leftHandNew, Time.deltaTime);

				Vector3 rightHandNew = rightHand.transform.localPosition;
				rightHandNew.x = 2.83f;
				rightHandNew.y = rightHand.transform.localPosition.y;
				rightHandNew.z = rightHand.transform.localPosition.z;
				rightHand.transform.localPosition = Vector3.MoveTowards(rightHand.transform.localPosition, rightHandNew, Time.deltaTime);
			}
		}
		
	}

	/// <summary>
	/// Fires for any collider that leaves, not only the player. The hands go back to their rest x of
	/// -1.35 and 1.35.
	/// </summary>
	public void OnTriggerExit(Collider other) {
		speedMul = 60;
		Vector3 rightHandNew = rightHand.transform.localPosition;
		rightHandNew.x = 1.35f;
		rightHandNew.y = rightHand.transform.localPosition.y;
		rightHandNew.z = rightHand.transform.localPosition.z;
		rightHand.transform.localPosition = rightHandNew;
		
		Vector3 leftHandNew = leftHand.transform.localPosition;
		leftHandNew.x = -1.35f;
		leftHandNew.y = leftHand.transform.localPosition.y;
		leftHandNew.z = leftHand.transform.localPosition.z;
		leftHand.transform.localPosition = leftHandNew;
	}


	
	/// <summary>
	/// After half a second, the flag decides which light goes to intensity 8 and which to 0, then
	/// flips. The next coroutine to finish therefore shows the other colour.
	/// </summary>
	public IEnumerator PoliceLights()
	{
		yield return new WaitForSeconds (0.5f);
		
		if(policeLightsBoolean)
		{
			blueLight.intensity=8;
			redLight.intensity=0;
			policeLightsBoolean = !policeLightsBoolean;
		}
		else if(!policeLightsBoolean)
		{
			blueLight.intensity=0;
			redLight.intensity=8;
			policeLightsBoolean = !policeLightsBoolean;
		}
		
	}
}
