/*
 * Drives a rival bike in the endless scenes. FixedUpdate keeps it inside its lane, holds it back
 * when it is just ahead of the player, spins its wheels and loops the race clip. Update casts
 * short side rays and plays an attack or punch clip when the player is alongside. The start flag
 * and the player's crash state come from a controller chosen by scene name. isAttacking,
 * attackOnce and punchOnce are shared by the raycasts and by the Invoke callbacks that reset them
 * when a clip ends.
 */
using UnityEngine;

public class Opponentendless : MonoBehaviour {
    bool playerCrashed;
    bool start;
    public Transform player;
    public Transform opponent;
    public bool crashed;
    public AnimationClip punch, idle, attack, stunt, race;
    bool attackOnce, punchOnce;
    public bool isAttacking;
    public bool unstability;
    public Transform wheelFL;
    public Transform wheelRL;
    bool left, right;
    float xposition;

	// Use this for initialization
	void Start () {

        left = right = false;
        crashed = false;
        isAttacking = false;
        unstability = false;
        attackOnce = true;
        punchOnce = true;

        // Each clip gets its own layer, and punch and attack play at double speed.
        opponent.animation[punch.name].layer = 1;
        opponent.animation[attack.name].layer = 2;
        opponent.animation[stunt.name].layer = 3;
        opponent.animation[race.name].layer = 4;
        opponent.animation.Play(race.name, PlayMode.StopAll);
        opponent.animation[punch.name].speed = 2.0f;
        opponent.animation[attack.name].speed = 2.0f;

        // Lane side is chosen by exact equality with two spawn x values. Any other spawn x leaves
        // both left and right false, so no lane nudge runs.
        xposition = transform.position.x;
        if (xposition == 7.462253f)
            right = true;
        else if (xposition == -1.648953f)
            left = true;

         
	}

    void FixedUpdate()
    {

        if (handleArrow.start && crashed == false)
        {
            if (Application.loadedLevelName.Equals("endlessMode"))
            {
                // In any other scene, start and playerCrashed keep their last values.
                start = endlessmodeControl.startGame;
                playerCrashed = player.GetComponent<endlessmodeControl>().crash;
            }
            if (Application.loadedLevelName.Equals("heavybikeGame"))
            {
                start = endlessTallguyControl.startGame;
                playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
            }
            // A rival 2 to 5 units ahead of the player in z moves back 1 unit per step. One that
            // starts 3 ahead is 2 ahead after one step and 1 ahead after the next, where the check
            // stops.
            if ((transform.position.z - player.position.z) >= 2.0f)
            {
                if ((transform.position.z - player.position.z) <= 5.0f && !playerCrashed)
                {
                    transform.position -= new Vector3(0.0f, 0.0f, 1.0f);
                }
            }
            if (start && left)
            {
                // Past its lane bound, the bike is nudged 0.1 per step back inside; the right lane
                // does the same at 7.6 in the other direction.
                if (transform.position.x <= -1.8f)
                {
                    transform.position += new Vector3(0.1f, 0.0f, 0.0f);
                }
            }
            if (start && right)
            {
                if (transform.position.x >= 7.6f)
                {
                    transform.position -= new Vector3(0.1f, 0.0f, 0.0f);
                }
            }
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so the wheels turn 1000
            // degrees per second.
            wheelFL.Rotate(0, 0, 10.0f * 100.0f * Time.deltaTime);
            wheelRL.Rotate(0, 0, 10.0f * 100.0f * Time.deltaTime);

            // The race clip is replayed every step unless an attack, a punch or unstability is
            // under way.
            if (!crashed && !isAttacking && !unstability)
            {
                opponent.animation.Play(race.name, PlayMode.StopAll);
            }
        }
        if (crashed == true)
        {
            // A crashed rival is held still every step; crashed is not cleared in this class.
            transform.rigidbody.velocity = Vector3.zero;
            transform.rigidbody.angularVelocity = Vector3.zero;
        }
    }

	// Update is called once per frame
	void Update () {
        // playerCrashed holds the value FixedUpdate last read, which stays false until
        // handleArrow.start is set.
        if (playerCrashed == false)
        {
            RaycastHit hit;
            hit = new RaycastHit();

            Debug.DrawRay(opponent.position + new Vector3(0.4f, 1.0f, 0.0f), Vector3.right * 1.5f, Color.red);
            // The ray starts 0.4 right of the rider and 1 above, and reaches 1.5 units, so only a
            // player right alongside is hit.
            if (Physics.Raycast(opponent.position + new Vector3(0.4f, 1.0f, 0.0f), Vector3.right, out hit, 1.5f))
            {
                Debug.DrawRay(opponent.position, Vector3.right, Color.red);
                if (hit.collider.tag.Contains("Player"))
                {
                 
                    // Random.Range with ints excludes the top, so blow is 0 or 1 with even odds: 0
                    // is the attack and 1 is the punch.
                    int blow = Random.Range(0, 2);
                    if (blow == 0)
                    {
                        isAttacking = true;
                        // isAttacking is set on every hit, but a clip starts only when its once
                        // flag is set. A running attack is therefore not restarted until attackOn
                        // runs after the clip's length.
                        if (attackOnce)
                        {
                            attackOnce = false;
                            // The scale x sign is flipped to face the hit. On the right, an attack
                            // needs positive x and a punch needs negative x; the left ray reverses
                            // both.
                            if (transform.localScale.x <= -1.5f)
                            {
                                Vector3 temp = transform.localScale;
                                temp.x = temp.x * -1.0f;
                                transform.localScale = temp;
                            }
                            Invoke("attackOn", attack.length);
                            opponent.animation.Play(attack.name, PlayMode.StopAll);
                        }
                    }
                    else if (blow == 1)
                    {
                        isAttacking = true;
                        if (punchOnce)
                        {
                            punchOnce = false;
                            if (transform.localScale.x >= 1.5f)
                            {
                                Vector3 temp = transform.localScale;
                                temp.x = temp.x * -1.0f;
                                transform.localScale = temp;
                            }
                            opponent.animation.Play(punch.name, PlayMode.StopAll);
                            Invoke("punchOn", punch.length);
                        }
                    }
                }
            }
            if (Physics.Raycast(opponent.position + new Vector3(-0.4f, 1.0f, 0.0f), Vector3.left, out hit, 1.5f))
            {
                Debug.DrawRay(opponent.position + new Vector3(-0.4f, 1.0f, 0.0f), Vector3.left * 5.0f, Color.red);
                if (hit.collider.tag.Contains("Player"))
                {
             
                    int blow = Random.Range(0, 2);
                    if (blow == 0)
                    {
                        isAttacking = true;
                        if (attackOnce)
                        {
                            attackOnce = false;
                            if (transform.localScale.x >= 1.5f)
                            {
                                Vector3 temp = transform.localScale;
                                temp.x = temp.x * -1.0f;
                                transform.localScale = temp;
                            }
                            Invoke("attackOn", attack.length);
                            opponent.animation.Play(attack.name, PlayMode.StopAll);
                        }
                    }
                    else if (blow == 1)
                    {
                        
                        isAttacking = true;
                        if (punchOnce)
                        {
                            punchOnce = false;
                            if (transform.localScale.x <= -1.5f)
                            {
                                Vector3 temp = transform.localScale;
                                temp.x = temp.x * -1.0f;
                                transform.localScale = temp;
                            }
                            opponent.animation.Play(punch.name, PlayMode.StopAll);
                            Invoke("punchOn", punch.length);
                        }
                    }
                }
            }
        }
	}

    /// <summary>
    /// Called after the attack clip ends. Clearing isAttacking lets FixedUpdate return to the race
    /// clip.
    /// </summary>
    void attackOn()
    {
       
        
        attackOnce = true;
        isAttacking = false;
    }

    /// <summary>
    /// Does for the punch what attackOn does for the attack.
    /// </summary>
    void punchOn()
    {
        punchOnce = true;
        isAttacking = false;     
    }
  
}
