/*
 * Leans the object about its local x axis with steering in the two heavy-bike scenes, once the
 * race has started and while the rider is neither dead nor crashed, easing toward -10 or 10
 * degrees, or back to rest.
 */
using UnityEngine;

public class limitation : MonoBehaviour {

private Vector3 idealEuler;
public Transform player;
private float steer;
// Use this for initialization
void Start () {
        
}
	
	// Update is called once per frame
void Update () {
		if(Application.loadedLevelName.Equals("heavybikeGame")){
			if(endlessTallguyControl.startGame){
				if(!endlessTallguyControl.isdead){
					// The same GameObject must carry endlessTallguyControl, since its crash flag
					// is read here every frame.
					if(!transform.GetComponent<endlessTallguyControl>().crash){
						// Editor play reads the keyboard axis; devices steer by tilt, using the
						// accelerometer's x reading.
						if(Application.isEditor){
							steer = Input.GetAxis("Horizontal");
						}else{
							steer = Input.acceleration.x;
						}
						if (steer < -0.07f)
						  {
							// LerpAngle closes 4*deltaTime of the gap each frame: at 60 fps about
							// 6.7%, so from rest the first step toward -10 is about 0.55 degrees.
							transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,-10,4*Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
						  }
						else if(steer >0.07f)
						  {
							transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,10,4*Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
						  }else{
							transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,-1.773186f,4*Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
						  }
						
					}
				}
			}
		}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
			if(tallguyControls.startGame){
					if(!tallguyControls.isdead){
					if(!transform.GetComponent<tallguyControls>().crash){
						if(Application.isEditor){
							steer = Input.GetAxis("Horizontal");
						}else{
							steer = Input.acceleration.x;
						}
						if (steer < -0.07f)
						  {
							transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,-10,4*Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
						  }
						else if(steer >0.07f)
						  {
							transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,10,4*Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
						  }else{
							transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,-1.773186f,4*Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
						  }
						
					}
				}
			}
		}
	}
}
