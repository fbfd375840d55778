/*
 * Drives one pooled traffic car. Each frame it blinks its indicators on a half-second timer and
 * moves forward. After GameControl.distanceToCover it yaws into the neighbouring lane, measuring
 * progress against the lateral gap that FindVehicleDistance recorded. Once the player is
 * GameControl.destroyAfterDistance ahead, the car resets its rotation and deactivates itself until
 * setPosition reuses it.
 */
using UnityEngine;

[System.Serializable]
public class Car1AIScript : MonoBehaviour {
	private Transform mTransform;
	private float startPoint;
	private float distanceCovered;//conts the distance how much the car travelled
	private bool turned;
	private bool activated;//once this car is activad wheeel rotates
	public CarDirection carDirection=CarDirection.Right;	
	public CarPosition carPosition=CarPosition.Left;
	private RaycastHit hit;
	private GameObject PlayerCar;
	float TrackRightPos;
	float TrackLeftPos;
	float TrackCenterPos;
	private float TotalDistanceRight;
	private float TotalDistanceLeft;
	public GameObject canvasScore;
	int TyreRotationSpeed=10;
	float rotationValue=0.5f;


	private bool SpeedAdded;
	Transform TmRightIndicator;//transform to store the right indicator renderer
	Transform TmLeftIndicator;//transform to store the left  indicator renderer
	float LastNotedTime=0;//this stores the value of the last saved time that the indicaor showed.
	bool Indicators=false;//if this is true the indicatrs indi=icate in blinking form
	float sideWaysensorlength=7;
	public AudioClip coinsSound;

	

	
	void Awake(){
		mTransform = transform;
		TrackRightPos=GameControl.TruckPosRight;
		TrackLeftPos=GameControl.TruckPosLeft;
		TrackCenterPos=GameControl.TruckPosCenter;
		// Both children must exist, because their renderers are used without checks here, in
		// Update and in setPosition.
		TmRightIndicator = mTransform.Find("IndicatorRight");
		TmLeftIndicator =  mTransform.Find("IndicatorLeft");
		TmRightIndicator.renderer.enabled=false;
		TmLeftIndicator.renderer.enabled=false;
	}


	//Capture the starting position of the car
	void Start(){
		startPoint=mTransform.position.z;
		
		PlayerCar=GameObject.Find("Fatguy-on-harley_animated-FBX 1");
		LastNotedTime=Time.time;
		
	}
	
	void Update(){
		
		
		// The blink phase flips once the elapsed time rounds to 0.5 s or more. For example,
		// 0.46 s rounds to 0.5, so the phase flips and the timer restarts.
		float time=Time.time-LastNotedTime;
		time=Mathf.Round(time * 10) / 10.0f;
		if(time>=0.5f)
		{
			LastNotedTime=Time.time;
			if(Indicators)
			{
				if(carDirection==CarDirection.Static)
				{
					TmRightIndicator.renderer.enabled=false;
					TmLeftIndicator.renderer.enabled=false;
				}
				else
				if(carDirection==CarDirection.Right)
				{
					TmRightIndicator.renderer.enabled=false;
				}
				else
				if(carDirection==CarDirection.Left)
				{
					TmLeftIndicator.renderer.enabled=false;
				}
				Indicators=false;
			}
			else
			{
				// A Static car lights both sides like hazard lights. A turning car lights only its
				// own side, and once turned is set the on phase stops lighting it, so blinking
				// ends after the lane change.
				if(carDirection==CarDirection.Static)
				{
					TmRightIndicator.renderer.enabled=true;
					TmLeftIndicator.renderer.enabled=true;
				}
				else
				if(turned==false)
				{
					if(carDirection==CarDirection.Right)
					{
						TmRightIndicator.renderer.enabled=true;
					}
					else
					if(carDirection==CarDirection.Left)
					{
						TmLeftIndicator.renderer.enabled=true;
					}
				}
				Indicators=true;
			}
			
			
		}
		if(carDirection==CarDirection.Static)
		{}
		else
		{
			// Translate works in local space, so once NavigateToRight or NavigateToLeft yaw the
			// car, this forward step also carries it sideways.
			mTransform.Translate(Vector3.forward*Time.deltaTime *28);
			mTransform.animation.Play("TyresRotation");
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
					// Normal cars only clear the quaternion's y component, which keeps them
					// pointing straight.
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
		// The car is recycled rather than destroyed; the pool reactivates the object through
		// setPosition.
		if(disnceFrmScren >=GameControl.destroyAfterDistance)
		{
			Reset();
			mTransform.gameObject.SetActive(false);
			
		}
		
	}
	
	
	
	/// <summary>
	/// Reuses a pooled car by clearing its turn state and indicators. The lane gap is measured from
	/// the current x, so the car must already sit in its spawn lane.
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
		TmRightIndicator.renderer.enabled=false;
		TmLeftIndicator.renderer.enabled=false;
		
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
		// This is the percent of the gap still left, truncated: a 4-unit gap with 1 unit remaining
		// gives 25. The yaw applied here was computed on the previous call. The new value rises
		// from 0 to 5 degrees while more than half the gap is left, then falls back toward 0, so
		// 25 gives 2.5.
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
			// At 1 percent or less the turn ends, and Update then keeps the car straight.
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
		int TravelledInLeft=(int)Mathf.Abs((remainingGap*100)/TotalDistanceLeft);
		Quaternion rot=mTransform.rotation;
		Vector3 angles=rot.eulerAngles;
		// Mirrors NavigateToRight; the negative yaw steers the car left.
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
	/// Only a move into a neighbouring lane sets a gap. Any other combination keeps the value from
	/// the previous use.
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
}
