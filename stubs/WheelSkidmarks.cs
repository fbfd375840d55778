// Stand-in for the skid-mark renderer asset that draws tyre marks behind a wheel. The game only
// enables it at the end of a lap; nothing is drawn here.
using UnityEngine;

public class WheelSkidmarks : MonoBehaviour {
}
