/*
 * Drives one pooled traffic car, which moves forward along its own heading at a fixed speed and
 * blinks its indicator children about every half second. Once the car has gone
 * GameControl.distanceToCover from its start, it steers toward a fixed x target on the side given
 * by carPosition. setPosition prepares a reused instance: it reactivates it, clears the turn and
 * indicator state, and measures the lateral distances. The Navigate methods turn the remaining
 * distance into a yaw that rises and then falls. Update deactivates the car once the player is far
 * enough past it.
 */
using System;
using UnityEngine;

[Serializable]
public class TrafficCarScript : MonoBehaviour
{
	private Transform mTransform;
	private float startPoint;
	private float distanceCovered;
	private bool turned;
	private bool activated;
	/// <summary>
	/// Direction the car steers; Static stops movement and blinks both indicators.
	/// </summary>
	public CarDirection carPosition = CarDirection.Right;
	private RaycastHit hit;
	public GameObject PlayerCar;
	private float TrackRightPos;
	private float TrackLeftPos;
	private float TotalDistanceRight;
	private float TotalDistanceLeft;
	private int TyreRotationSpeed = 10;
	private float rotationValue = 0.5f;
	private bool SpeedAdded;
	private Transform TmRightIndicator;
	private Transform TmLeftIndicator;
	private float LastNotedTime;
	private bool Indicators;
	public AudioClip coinsSound;
	
	public virtual void Awake()
	{
		mTransform = transform;
		// Target x positions for right and left turns; the Navigate methods measure steering
		// progress against them.
		TrackRightPos = 258;
		TrackLeftPos = 241;
		// Looks up the indicator children by name; both must exist, or the renderer lines below
		// throw.
		TmRightIndicator = mTransform.Find("IndicatorRight");
		TmLeftIndicator = mTransform.Find("IndicatorLeft");
		TmRightIndicator.renderer.enabled = false;
		TmLeftIndicator.renderer.enabled = false;
	}
	
	public virtual void Start()
	{
		startPoint = mTransform.position.z;
		LastNotedTime = Time.time;
	}
	
	public virtual void Update()
	{
		float constTime = Time.time - LastNotedTime;
		// Rounded to tenths, so 0.46 s becomes 0.5 and already triggers a blink step.
		constTime = Mathf.Round(constTime * 10) / 10;
		if (constTime >= 0.5f)
		{
			LastNotedTime = Time.time;
			// Indicators records whether the lights are on, so each step alternates off and on.
			if (Indicators)
			{
				if (carPosition == CarDirection.Static)
				{
					TmRightIndicator.renderer.enabled = false;
					TmLeftIndicator.renderer.enabled = false;
				}
				else if (carPosition == CarDirection.Right)
				{
					TmRightIndicator.renderer.enabled = false;
				}
				else if (carPosition == CarDirection.Left)
				{
					TmLeftIndicator.renderer.enabled = false;
				}
				Indicators = false;
			}
			else
			{
				if (carPosition == CarDirection.Static)
				{
					TmRightIndicator.renderer.enabled = true;
					TmLeftIndicator.renderer.enabled = true;
				}
				else if (!turned && carPosition == CarDirection.Right)
				{
					TmRightIndicator.renderer.enabled = true;
				}
				else if (!turned && carPosition == CarDirection.Left)
				{
					TmLeftIndicator.renderer.enabled = true;
				}
				Indicators = true;
			}
		}
		if (carPosition == CarDirection.Static)
		{
		}
		else
		{
			// Moves 58 units per second along the car's own forward axis, so the yaw set while
			// steering is what shifts it sideways.
			mTransform.Translate(Vector3.forward * Time.deltaTime * 58);
			mTransform.animation.Play("TyresRotation");
			foreach (AnimationState anim in mTransform.animation)
			{
				anim.speed = 1;
			}
			distanceCovered = mTransform.position.z - startPoint;
			// Steering starts once distanceToCover is reached and stops when a Navigate method
			// sets turned.
			if (!turned && !(distanceCovered < GameControl.distanceToCover))
			{
				switch (carPosition)
				{
					case CarDirection.Right:
					{
						NavigateToRight();
						break;
					}
					case CarDirection.Left:
					{
						NavigateToLeft();
						break;
					}
					case CarDirection.Normal:
					{
						Quaternion straightRotation = mTransform.rotation;
						// Zeroes the quaternion's y component directly, not an Euler angle, to
						// clear the yaw.
						straightRotation.y = 0;
						mTransform.rotation = straightRotation;
						break;
					}
				}
			}
			else
			{
				Quaternion currentRotation = mTransform.rotation;
				currentRotation.y = 0;
				mTransform.rotation = currentRotation;
			}
		}
		int dis = (int)(PlayerCar.transform.position.z - mTransform.position.z);
		// When the player is at least destroyAfterDistance ahead, the car is straightened and
		// deactivated so the pool can reuse it.
		if (dis >= GameControl.destroyAfterDistance)
		{
			Reset();
			mTransform.gameObject.SetActive(false);
		}
	}
	
	public virtual void setPosition(CarDirection direction)
	{
		if (!mTransform.gameObject.activeSelf)
		{
			mTransform.gameObject.SetActive(true);
		}
		turned = false;
		SpeedAdded = false;
		LastNotedTime = Time.time;
		Indicators = false;
		TmRightIndicator.renderer.enabled = false;
		TmLeftIndicator.renderer.enabled = false;
		carPosition = direction;
		// Must run after the car is positioned, because both totals are measured from the current
		// x and later divide the remaining gap in the Navigate methods.
		TotalDistanceRight = Mathf.Abs(TrackRightPos - mTransform.position.x);
		TotalDistanceLeft = Mathf.Abs(TrackLeftPos - mTransform.position.x);
	}
	
	public virtual void NavigateToRight()
	{
		float xVal = mTransform.position.x;
		float remainingGap = TrackRightPos - xVal;
		// Remaining gap as a percentage of the full lateral distance. The yaw applied is last
		// frame's rotationValue, and the new value peaks at 5 degrees at 50%. With a total of 10,
		// a remaining 8 gives 80% and 2 degrees, and a remaining 3 gives 30% and 3 degrees. At 1%
		// or less the turn is marked done.
		int CurrentPer = (int)Mathf.Abs((remainingGap * 100) / TotalDistanceRight);
		Quaternion rotation = mTransform.rotation;
		Vector3 angles = rotation.eulerAngles;
		angles.y = rotationValue;
		rotation.eulerAngles = angles;
		mTransform.rotation = rotation;
		if (CurrentPer > 1)
		{
			if (CurrentPer > 50)
			{
				rotationValue = (100 - CurrentPer) * 0.1f;
			}
			else if (CurrentPer <= 50)
			{
				rotationValue = CurrentPer * 0.1f;
			}
		}
		else
		{
			turned = true;
		}
	}
	
	public virtual void NavigateToLeft()
	{
		float xVal = mTransform.position.x;
		float remainingGap = Mathf.Abs(TrackLeftPos - xVal);
		int CurrentPer = (int)Mathf.Abs((remainingGap * 100) / TotalDistanceLeft);
		Quaternion rotation = mTransform.rotation;
		Vector3 angles = rotation.eulerAngles;
		// Same ramp as NavigateToRight, with the yaw negated to steer the other way.
		angles.y = -rotationValue;
		rotation.eulerAngles = angles;
		mTransform.rotation = rotation;
		if (CurrentPer > 1)
		{
			if (CurrentPer > 50)
			{
				rotationValue = (100 - CurrentPer) * 0.1f;
			}
			else if (CurrentPer <= 50)
			{
				rotationValue = CurrentPer * 0.1f;
			}
		}
		else
		{
			turned = true;
		}
	}
	
	public virtual void Reset()
	{
		// Straightening keeps a reused instance from starting with leftover yaw.
		mTransform.rotation = Quaternion.identity;
	}
	
	public virtual void Main()
	{
	}
}
