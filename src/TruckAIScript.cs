/*
 * The pooled truck that PlayerCar_Script places with setPosition. It drives, blinks and changes
 * lane as the traffic car does.
 */
using UnityEngine;

[System.Serializable]
public class TruckAIScript : Car1AIScript {
}
