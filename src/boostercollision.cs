using UnityEngine;

/**************************************************************************
 * This class is used to collect the boosters that are spawned in scene
 * and also to move boosters that the player has passed further ahead
 * 
 * When collected the boost flag of the scene's boost control is set
 ************************************************************************************/
//assigned to game obj_booster which has following heirarchy
/*
 graphics
 boosterscene
 boostersparkle
 */
public class boostercollision : MonoBehaviour
{
	
	
	public Transform player;
	public AudioClip boostercollectsound;
	private bool playonce;
	private float[] xAxisLanes = new float[4];
	// Use this for initialization
	void Start () 
	{
		xAxisLanes[0] = 6.174322f;
		xAxisLanes[1] = 2.718078f;
		xAxisLanes[2] = -0.38569f;
		xAxisLanes[3] = 4.0f;
		
		playonce = true;
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//booster position is checked to detect passed boosters
		//and re spawn them
		if ((transform.position.z - player.position.z) < -50f )
		{
			int index = Random.Range(0,3);
			transform.position = new Vector3(xAxisLanes[index],1.3f,transform.position.z + 900f);
		}
	}
	/**
	 * Desc: Gives boost when player picks the booster
	 * */
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag.Equals("Player"))
		{

			AudioSource.PlayClipAtPoint(boostercollectsound,player.position);
			if(Application.loadedLevelName.Equals("sceneNewEnv") || Application.loadedLevelName.Equals("endlessMode"))
				boostControl.booster = true;
			if(Application.loadedLevelName.Equals("heavyBikeEnvoirment") || Application.loadedLevelName.Equals("heavybikeGame"))
				tallguyboost.booster = true; //boost filled by flagging tallguyboost

			int index = Random.Range(0,3);
			transform.position = new Vector3(xAxisLanes[index],1.3f,transform.position.z + 900f);
		}
	}
}
