using UnityEngine;

public class cameraa : MonoBehaviour 
{
	
	public Transform child;

	// Use this for initialization
	void Start () 
	{
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(Vector3.forward * 1f * Time.deltaTime);
	}
}
