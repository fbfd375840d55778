using UnityEngine;

/*************************************************
 * This class detects collision in endless mode
 * bikes running into opponents are pushed aside and slowed down
 * bikes crash when they hit traffic
 * ***********************************************/
public class collision : MonoBehaviour 
{

	public Transform player;
	public Transform eventPoint;
	public Transform playerRoot;
	public Transform backHit;
	public bool groundHit = false;
	private Vector3 myPosition;
	private Quaternion myRotation;
	public GameObject raceobj;
	public AudioClip deathSound;
	public AnimationClip death;
	public AnimationClip race;
	public bool crashedBike;
	private bool playedOnce;
	void Start()
	{
		myPosition = player.localPosition;
		myRotation = player.localRotation;
		playedOnce = true;
	}
	void FixedUpdate()
	{
		//adjust engine sound by speed
		if(tallguyControls.audioSource != null)
		{
			if(transform.rigidbody.velocity.magnitude < 60)
			{raceobj.audio.pitch = 1f;
				raceobj.audio.volume = Mathf.MoveTowards(raceobj.audio.volume,1,0.02f);
			}
			if(transform.rigidbody.velocity.magnitude >= 60 )
			{
				if(transform.rigidbody.velocity.magnitude < 120)
				{	raceobj.audio.pitch = 1.25f;
					raceobj.audio.volume = Mathf.MoveTowards(raceobj.audio.volume,1,0.02f);
				
				}
				
			}
			if(transform.rigidbody.velocity.magnitude >= 120)
			{raceobj.audio.pitch = 1.5f;
				raceobj.audio.volume = Mathf.MoveTowards(raceobj.audio.volume,1,0.02f);
			}
		}
		//registering hit in front of the bike through raycast
		//if an opponent is hit the bike is moved to the neighbouring lane
		if(!tallguyControls.isdead && !transform.GetComponent<tallguyControls>().crash && tallguyControls.startGame && !tallguyControls.lapCompletebool)
		{
			Vector3 fwd;
			if(groundHit)
				fwd = eventPoint.TransformDirection(Vector3.forward);
			else
				fwd = eventPoint.TransformDirection(0f,-0.25f,1f);
		
			Debug.DrawRay(eventPoint.position, fwd);
			//detecting hit
			
			RaycastHit hit;
			if (Physics.Raycast(eventPoint.position, fwd, out hit ,0.5f))
			{
				if(transform.rigidbody.velocity.magnitude*1.5f >= 20)
				{
					if(hit.collider.tag == "Opponent")
					{
						if(tallguyControls.lapCompletebool)
						{
							transform.rigidbody.velocity = Vector3.zero;
							transform.rigidbody.angularVelocity =  Vector3.zero;
						}
						else
						{
						if(transform.position.x >= -2.681872f && transform.position.x < 2.019657f)
							{
								transform.position += new Vector3(2,0,0);
							}
							else if(transform.position.x < 7.2f && transform.position.x >= 2.019657f)
							{
								transform.position -= new Vector3(2,0,0);
							}	
						}
					}
				}
				
				
			}
			//the bike is slowed down when an opponent is close ahead
			if (Physics.Raycast(eventPoint.position, fwd, out hit ,5f))
			{
				if(hit.collider.tag == "Opponent")
				{
					if(tallguyControls.lapCompletebool)
					{
						transform.rigidbody.velocity = Vector3.zero;
						transform.rigidbody.angularVelocity =  Vector3.zero;
					}
					else
					{
				if(transform.rigidbody.velocity.z >= 10)
						player.rigidbody.velocity -= new Vector3(0,0,10);
					}
				}
				
			}
			
			
			Debug.DrawRay(backHit.position, Vector3.back, Color.red);
		}
			
		//if bike hit then smash animation is played with disabled controls
		if(crashedBike)
		{
			tallguyControls.isdead = true;
			transform.GetComponent<tallguyControls>().shiftParticle.SetActive( false );
			transform.GetComponent<tallguyControls>().shiftParticle2.SetActive( false );
			if(playedOnce)
			{
				transform.animation.Play(death.name,PlayMode.StopAll);
				transform.GetComponent<tallguyControls>().raceSound.SetActive(false);
				audio.PlayOneShot(deathSound);
				Invoke("rigidbodyOff",death.length);
				playedOnce = false;
			}
		}
		
	}
	//switches to game over after the death animation
	void rigidbodyOff()
	{
		graphicsStyle.gameMode = "GameOver";
	}
	//instant of death when bike collides with any traffic in scene
	void OnCollisionEnter(Collision col)
	{
		if(col.transform.tag == "Traffic" || col.transform.tag == "Traffic2" || col.transform.tag == "Traffic3")
			crashedBike = true;
	}
}
