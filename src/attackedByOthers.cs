/*
 * Handles player attacks on a rival in two named scenes and reads the attacking flag from that
 * scene's player controller. Each hit makes the controls unstable for the length of the unstable
 * clip. The third hit crashes the rival, brings both side targets level with the player, and plays
 * the survive clip and the crash sound. After the clip it resumes racing with a blink.
 */
using UnityEngine;
using System.Collections;

public class attackedByOthers : MonoBehaviour
{
	public AnimationClip survive;
	public AnimationClip race;
	public AnimationClip unstable;
	private bool playOnce;
	public Transform leftTarget;
	public Transform rightTarget;
	public Transform itself;
	
	/// <summary>
	/// Per instance, as in attacked.
	/// </summary>
	public int count;
	public Transform Player;
	public AudioClip crashSound;
	private bool attacking;
	
	// Use this for initialization
	void Start()
	{
		count = 0;
		playOnce = true;
		// Replaces any Player set in the inspector, so an object tagged Player must exist at
		// start.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	// Update is called once per frame
	void Update()
	{
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		controls script = transform.GetComponent<controls>();
		
		// attacking is set only in these two scenes. Elsewhere it keeps its default of false, so
		// no hit counts.
		if (Application.loadedLevelName.Equals("endlessMode"))
		{
			attacking = Player.GetComponent<endlessmodeControl>().isAttacking;      
		}
		if (Application.loadedLevelName.Equals("heavybikeGame"))
		{
			attacking = Player.GetComponent<endlessTallguyControl>().isAttacking;      
		}
		
		if (col.gameObject.tag.Equals("PlayerAttack") && attacking)
		{
			// Each hit on a rival that has not crashed restarts the unstable clip, and
			// unstableBike clears the flag once that clip's length has passed.
			if (!script.crashed && !col.gameObject.name.Equals("opponent"))
			{
				script.unstability = true;
				itself.animation.Play (unstable.name, PlayMode.StopAll);
				CancelInvoke("unstableBike");
				Invoke("unstableBike", unstable.length);
				count ++;
			}
			
			// The third counted hit crashes the rival. playOnce blocks repeats until attacked
			// runs.
			if (count >= 3 && playOnce)
			{
				script.crashed = true;
				// Both targets keep their x and y but take the player's current z.
				leftTarget.position = new Vector3(leftTarget.position.x, leftTarget.position.y, Player.position.z);
				rightTarget.position = new Vector3(rightTarget.position.x, rightTarget.position.y, Player.position.z);
				itself.animation.Play(survive.name, PlayMode.StopAll);
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					audio.PlayOneShot (crashSound);
				}
				// Recovery waits only the survive clip length, with no extra delay.
				Invoke("attacked", survive.length);
				playOnce = false;
				count = 0;
			}
		}
	}
	
	void unstableBike()
	{
		transform.GetComponent<controls>().unstability = false;
	}
	
	void attacked()
	{
		count = 0;
		transform.rigidbody.isKinematic = false;
		transform.GetComponent<controls>().crashed = false;
		playOnce = true;
		itself.animation.Play(race.name, PlayMode.StopAll);
		StartCoroutine("flash");
	}
	
	/// <summary>
	/// The same 0.3 s blink as in attacked, ending with both children visible.
	/// </summary>
	IEnumerator flash()
	{
		transform.FindChild("biker_fat-01").renderer.enabled = false;
		transform.FindChild("bike_body").renderer.enabled = false;
		yield return new WaitForSeconds(.05f);
		transform.FindChild("biker_fat-01").renderer.enabled = true;
		transform.FindChild("bike_body").renderer.enabled = true;
		yield return new WaitForSeconds(.05f);
		transform.FindChild("biker_fat-01").renderer.enabled = false;	
		transform.FindChild("bike_body").renderer.enabled = false;
		yield return new WaitForSeconds(.05f);
		transform.FindChild("biker_fat-01").renderer.enabled = true;
		transform.FindChild("bike_body").renderer.enabled = true;
		yield return new WaitForSeconds(.05f);
		transform.FindChild("biker_fat-01").renderer.enabled = false;
		transform.FindChild("bike_body").renderer.enabled = false;	
		yield return new WaitForSeconds(.05f);
		transform.FindChild("biker_fat-01").renderer.enabled = true;
		transform.FindChild("bike_body").renderer.enabled = true;
	}
}
