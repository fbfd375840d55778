/*
 * Crash handling for a rival run by opponentControls. It counts hits while the rival is not
 * attacking and PlayerControl reports attacking. The third counted hit crashes the rival, plays
 * survive and the crash sound unless muted, and after the clip resumes racing with a blink.
 */
using UnityEngine;
using System.Collections;

public class attackedScript : MonoBehaviour
{
	public AnimationClip survive;
	public AnimationClip race;
	private bool playOnce;
	public Transform itself;
	
	public int count;
	public Transform Player;
	public AudioClip crashSound;
	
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
		opponentControls script = transform.GetComponent<opponentControls>();
		// Any tag containing "Player" passes, which includes PlayerAttack.
		if (col.gameObject.tag.Contains("Player") || col.gameObject.tag.Equals("PlayerAttack"))
		{
			// Hits are ignored while the rival is attacking itself, when the first contact's other
			// collider is backPoint, or when the colliding object is named opponent.
			if (!col.contacts[0].otherCollider.name.Equals("backPoint") && !script.isAttacking && Player.GetComponent<PlayerControl>().isAttacking && !col.gameObject.name.Equals("opponent"))
			{
				// Hits do not count while the rival is crashed, so count stays at 0 until attacked
				// clears crashed.
				if (!script.crashed)count ++;
				if (count >= 3)
				{
					// count resets even when playOnce is already false, so a later crash always
					// needs three new hits.
					count = 0;
					if (playOnce)
					{
						script.crashed = true;
						itself.animation.Play (survive.name, PlayMode.StopAll);
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							audio.PlayOneShot (crashSound);
						}
						Invoke("attacked", survive.length);
						playOnce = false;
					}
				}
			}
		}
	}
	
	void attacked()
	{
		count = 0;
		// Unlike the other two scripts, this one never changes isKinematic.
		transform.GetComponent<opponentControls>().crashed = false;
		playOnce = true;
		itself.animation.Play(race.name, PlayMode.StopAll);
		StartCoroutine("flash");
	}
	
	/// <summary>
	/// Blinks both named children three times at 0.05 s steps and ends with them visible.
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
