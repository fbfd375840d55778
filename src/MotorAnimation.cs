/*
 * Runs physics-step ray checks ahead of a bike that shift it sideways or slow it when an object
 * tagged Opponent is in front. Nothing runs unless the rider is not dead, not crashed, the game
 * has started and the lap is not complete. Start must cache controlsofPlayer before FixedUpdate
 * reads groundHit from it.
 */
using UnityEngine;
 
public class MotorAnimation : MonoBehaviour {
    public float RestTime = 5.0f;
    public Transform player, playerRoot, eventPoint, backHit;
    controlsofPlayer bikeScript;
    Vector3 myPosition;
    Quaternion myRotation;
    float timer;
    public bool fall, stop;
    int inc;

    void Start()
    {
            // Caches the rider's local pose as it is at start.
            myPosition = player.localPosition;
            myRotation = player.localRotation;
            bikeScript = transform.GetComponent<controlsofPlayer>();
        
     
    
    }
     
    void FixedUpdate(){
        if (PlayerControl.isdead == false && transform.GetComponent<PlayerControl>().crash == false && PlayerControl.startGame == true && transform.GetComponent<PlayerControl>().lapCompletebool == false)
        {
            // Together these pull timer 0.04 closer to zero each step, stopping at zero.
            timer = Mathf.MoveTowards(timer, 0.0f, 0.02f);
            timer = Mathf.MoveTowards(timer, 0.0f, 0.02f);
            
            Vector3 fwd;
            if(bikeScript.groundHit==true)
            {
                fwd =  eventPoint.TransformDirection(Vector3.forward);
            }
            else
            {
                // In the air, the ray tilts down by 0.25 per unit forward instead of pointing
                // straight ahead.
                fwd = eventPoint.TransformDirection(0.0f,-0.25f,1.0f);
            }
            
       
            Debug.DrawRay(eventPoint.position, fwd);
            RaycastHit hit;
            if (Physics.Raycast(eventPoint.position, fwd,out hit, 0.5f))
            {
                
               
                // Within 0.5 units, a rival triggers a sidestep only when speed times 1.5 is at
                // least 20, that is, at a speed of about 13.3 or more.
                if (transform.rigidbody.velocity.magnitude * 1.5f >= 20 && (hit.collider.tag == "Opponent"))
                {
                    if (transform.GetComponent<PlayerControl>().lapCompletebool)
                    {
                        transform.rigidbody.velocity = Vector3.zero;
                        transform.rigidbody.angularVelocity = Vector3.zero;
                    }
                    else
                    {
                        // The bike's x decides the move. From -2.68 up to 2.02 it jumps 2 right,
                        // and from 2.02 up to 7.2 it jumps 2 left; elsewhere it stays put. For
                        // example, x 0 becomes 2 and x 3 becomes 1.
                        if (transform.position.x >= -2.681872f && transform.position.x < 2.019657f)
                        {
                            transform.position += new Vector3(2.0f, 0.0f, 0.0f); 
                        }
                        else if (transform.position.x < 7.2f)
                        {
                            if (transform.position.x >= 2.019657f)
                            {
                                transform.position -= new Vector3(2.0f, 0.0f, 0.0f);
                            }
                        }
                    }
                   
                }
            
            } 
            if (Physics.Raycast(eventPoint.position, fwd, out hit, 5.0f))
            {
                if (hit.collider.tag == "Opponent")
                {
                    if (transform.GetComponent<PlayerControl>().lapCompletebool)
                    {
                        transform.rigidbody.velocity = Vector3.zero;
                        transform.rigidbody.angularVelocity = Vector3.zero;
                    }
                    else
                    {
                        // A rival within 5 units takes 10 off the z velocity of player's
                        // rigidbody. This happens only while this bike's own z velocity is at
                        // least 10.
                        if (transform.rigidbody.velocity.z >= 10)
                        {
                            player.rigidbody.velocity -= new Vector3(0.0f, 0.0f, 10.0f);
                        }
                    }
                } 
            }

            Debug.DrawRay(backHit.position, Vector3.back, Color.red);
            if (Physics.Raycast(backHit.position, Vector3.back,out hit,1.0f))
            {
                if (hit.collider.tag.Contains("Opponent"))
                {
     
                }
            }
           
       }

       

	}
  


}
