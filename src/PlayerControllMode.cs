using UnityEngine;

/// <summary>
/// DRIVING is value zero, so an unassigned mode field starts as DRIVING.
/// </summary>
public enum PlayerControllMode{
	DRIVING,
	WALKING,
	HANGOUT_IN_CAR
}
