/*
 * Counts the player's attacks on this rival. After the fourth counted hit it plays the crash sound
 * unless muted and marks the opponentControl crashed. It then plays the survive clip and, 2 s
 * after that clip ends, resumes racing with a blink.
 */
using UnityEngine;
using System.Collections;

public class attacked : MonoBehaviour
{
	public AnimationClip survive;
	/// <summary>
	/// Per rival, so hits on one rival do not add to another's.
	/// </summary>
	public int count;
	public AnimationClip race;
	private bool playOnce;
	public AudioClip crashSound;
	public Transform itself;
	
	public Transform Player;
	// Use this for initialization
	void Start()
	{
		count = 0;
		playOnce = true;
	}
	// Update is called once per frame
	void Update()
	{
	}
	
	
	
	void OnCollisionEnter(Collision col)
	{
		opponentControl script = transform.GetComponent<opponentControl>();
		// A hit needs a PlayerAttack tag and a first contact whose other collider is not named
		// backPoint, and the player's tallguyControls must report attacking.
		if (col.gameObject.tag.Equals("PlayerAttack") && !col.contacts[0].otherCollider.name.Equals("backPoint") && Player.GetComponent<tallguyControls>().isAttacking)
		{
			// Clearing hitOnce means one attack counts once; it must be true again before the next
			// hit adds to count.
			if (!script.crashed && tallguyControls.hitOnce)
			{
				count ++;
				tallguyControls.hitOnce = false;
			}
			
			// count > 3 makes the fourth hit the crash. playOnce blocks a second crash until
			// attackedOn runs.
			if (count > 3 && playOnce)
			{
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					audio.PlayOneShot (crashSound);
				}
				script.crashed = true;
				print("crashed: " + script.crashed);
				itself.animation.Play(survive.name, PlayMode.StopAll);
				Invoke("attackedOn", survive.length + 2f);
				playOnce = false;
				count = 0;
			}
		}
	}
	
	void attackedOn()
	{
		count = 0;
		// Rigidbody physics resumes here, before the racing clip plays.
		transform.rigidbody.isKinematic = false;
		transform.GetComponent<opponentControl>().crashed = false;
		playOnce = true;
		itself.animation.Play(race.name, PlayMode.StopAll);
		StartCoroutine("flash");
	}
	
	/// <summary>
	/// Hides and shows both named children three times, 0.05 s per step, for about 0.3 s, and ends
	/// with them visible. Both children must exist under these names.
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
