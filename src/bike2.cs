/*
 * Runs a menu bike. It plays the race clip, then 0.8 s after the clip ends it mirrors the bike,
 * plays a stunt and loops racing. When menuBike2.count is 1 to 4 it loads a skin texture. If start
 * is still set, it also mirrors the bike and schedules the chosen stunt 2 s later.
 */
using UnityEngine;

public class bike2 : MonoBehaviour
{
	public AnimationClip race;
	public AnimationClip stunt;
	public AnimationClip racing;
	private Vector3 dir;
	/// <summary>
	/// Within this class start is set true only in Start, so after the first skin change, later
	/// changes only swap the texture.
	/// </summary>
	public static bool start;
	public Transform bike2Appear;
	public AnimationClip stunt2;
	public AnimationClip stunt3;
	// Use this for initialization
	void Start()
	{
		start = true;
		transform.animation.Play (race.name, PlayMode.StopAll);
		Invoke("translate", (race.length + 0.8f));
	}
	// Update is called once per frame
	void Update()
	{
		if (menuBike2.count == 1){
			// The texture is loaded from Resources every frame while count holds this value.
			transform.FindChild ("biker-v3").transform.renderer.material.mainTexture = Resources.Load ("biker_t01") as Texture;
			if (start){
				Vector3 biker = transform.localScale;
				// Mirrored x scale: with scale s after the intro stunt at -s, this flips to s, and
				// translate flips back to -s 2 s later.
				biker.x *= -1;
				transform.localScale = biker;
				Invoke ("translate", 2f);  
				start = false;
			}
		}
		if (menuBike2.count == 2){
			transform.FindChild ("biker-v3").transform.renderer.material.mainTexture = Resources.Load ("biker_t06") as Texture;
			if (start){
				Vector3 biker = transform.localScale;
				biker.x *= -1;
				transform.localScale = biker;
				// Choices made here stay for every later translate call.
				stunt = stunt3;
				Invoke ("translate", 2f);  
				start = false;
			}
		}
		if (menuBike2.count == 3){
			transform.FindChild ("biker-v3").transform.renderer.material.mainTexture = Resources.Load ("biker_t04") as Texture;
			if (start){
				Vector3 biker = transform.localScale;
				biker.x *= -1;
				transform.localScale = biker;
				stunt = stunt;
				Invoke ("translate", 2f);  
				start = false;
			}
		}
		if (menuBike2.count == 4){
			transform.FindChild ("biker-v3").transform.renderer.material.mainTexture = Resources.Load ("biker_t09") as Texture;
			// Wrapping to 0 makes the next change go to 1, and the texture set here stays until
			// then.
			menuBike2.count = 0;
			if (start){
				Vector3 biker = transform.localScale;
				biker.x *= -1;
				transform.localScale = biker;
				stunt = stunt2;
				Invoke ("translate", 2f);  
				start = false;
			}
		}
	}
	void translate()
	{
		
		{
			Vector3 biker = transform.localScale;
			biker.x *= -1;
			transform.localScale = biker;
			transform.animation.Play(stunt.name, PlayMode.StopAll);
			// raceOn starts once this stunt's length has passed.
			Invoke ("raceOn", stunt.length);
		}
	}
	
	void raceOn()
	{
		transform.animation.Play (racing.name, PlayMode.StopAll);
		// Looping is set after Play, so the racing clip repeats.
		transform.animation.wrapMode = WrapMode.Loop;
	}
}
