/*
 * The rival of the heavy-bike knockout race, as attacked and score name it: it rides and fights
 * as opponentControls does.
 */
using UnityEngine;

public class opponentControl : opponentControls {
}
