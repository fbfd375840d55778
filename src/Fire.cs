/*
 * While the z key is held or a touch is on the on-screen button, the weapon object and firing
 * camera are enabled and the fired flag is set. Otherwise they are cleared. Update writes the flag
 * each frame, and OnTriggerEnter reads it. While it is set, objects entering the trigger with one
 * of three traffic tags get the explosion prefab spawned at their position and are deactivated.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    public GUITexture fireButton;
    private bool fired;
    public GameObject fireArm;
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject Bomb1;
    private GameObject c1;
    private GameObject c2;
    private GameObject c3;
    public bool c1bool;
    public bool c2bool;
    public bool c3bool;
    public Camera firecamera;

    // Use this for initialization
    void Start()
    {
        fired = false;
        c1bool = false;
        c2bool = false;
        c3bool = false;
        // With zero position and scale, the texture's on-screen rectangle comes only from
        // pixelInset, which Update sets.
        fireButton.transform.localPosition = Vector3.zero;
        fireButton.transform.localScale = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {

        // This is recomputed every frame so the button tracks the resolution. For example, at
        // 1920x1080 it starts at (19.2, 486) and measures 230.4x151.2 pixels.
        fireButton.pixelInset = new Rect(Screen.width * 0.01f, Screen.height * 0.45f, Screen.width * 0.12f, Screen.height * 0.14f);
        // This branch runs first and always overwrites the state, so touch firing lasts only while
        // a touch stays on the button.
        if (Input.GetKey("z"))
        {
            fireArm.SetActive(true);
            fired = true;
            firecamera.enabled = true;
        }
        else
        {
            fireArm.SetActive(false);
            fired = false;
            firecamera.enabled = false;
        }
        for (var i = 0; i < Input.touchCount; ++i)
        {

            if (Input.GetTouch(i).phase != TouchPhase.Ended)
            {
                if (fireButton.HitTest(Input.GetTouch(i).position))
                {
                    fireArm.SetActive(true);
                    fired = true;
                    firecamera.enabled = true;
                }
            }
            // An ended touch on the button switches firing off, even if another touch processed
            // earlier in this loop is still holding it.
            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                if (fireButton.HitTest(Input.GetTouch(i).position))
                {
                    fireArm.SetActive(false);
                    fired = false;
                    firecamera.enabled = false;
                }
            }
        }
        Debug.Log(fired);
        
    }

    void OnTriggerEnter(Collider Col)
    {
        if (fired == true)
        {
            if (Col.transform.tag == "Traffic")
            {
                Debug.Log("Volvo");
                // The returned instance is kept in c1, replacing any earlier one.
                c1 = Instantiate(Bomb1, new Vector3(Col.transform.position.x, Col.transform.position.y, Col.transform.position.z), Quaternion.identity) as GameObject;
                Col.gameObject.SetActive(false);
            }
            if (Col.transform.tag == "Traffic2")
            {
                Debug.Log("Police");
                c2 = Instantiate(Bomb1, new Vector3(Col.transform.position.x, Col.transform.position.y, Col.transform.position.z), Quaternion.identity) as GameObject;
                Col.gameObject.SetActive(false);
            }
            if (Col.transform.tag == "Traffic3")
            {
                Debug.Log("Truck");
                c3 = Instantiate(Bomb1, new Vector3(Col.transform.position.x, Col.transform.position.y, Col.transform.position.z), Quaternion.identity) as GameObject;
                Col.gameObject.SetActive(false);
            }
        }
    }
}
