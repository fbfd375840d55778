/*
 * Slides three menu items one slot around a loop: each moves toward where the next one started, so
 * they end up swapped and stay put.
 */
using UnityEngine;

public class guistyling : MonoBehaviour {
    public Transform endless;
    public Transform knockout;
    public Transform player;
    public Transform timemode;
    public bool start = false;
    private Vector3 endlesspos;
    private Vector3 timemodepos;
    private Vector3 knockoutpos;
    // Use this for initialization
    void Start () {
        endlesspos = endless.transform.position;
        timemodepos = timemode.transform.position;
        knockoutpos = knockout.transform.position;
	}
	
	// Update is called once per frame
    void Update()
    {
        // Targets are read once in Start; at 2 units per second a 4-unit gap closes in 2 seconds.
        float step = 2 * Time.deltaTime;
        endless.transform.position = Vector3.MoveTowards(endless.transform.position, timemodepos, step);
        timemode.transform.position = Vector3.MoveTowards(timemode.transform.position, knockoutpos, step);
        knockout.transform.position = Vector3.MoveTowards(knockout.transform.position, endlesspos, step);
    }
}
