using UnityEngine;

public class tracktranslate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.back*20f*Time.deltaTime);
	}
}
