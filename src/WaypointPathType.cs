/*
 * Enumerates the two waypoint path types, Loop and PingPong.
 */
using UnityEngine;

public enum WaypointPathType {
	Loop,
	PingPong
}
