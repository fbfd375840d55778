/*
 * Shared flags of the endless rivals' movement: skip is set when the player skips a crash, and
 * playerCrashed when the player crashes.
 */
using UnityEngine;

public class opponentMovement : MonoBehaviour {
	public static bool skip;
	public static bool playerCrashed;
}
