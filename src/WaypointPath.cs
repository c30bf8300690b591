using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A walking path for pedestrians.
/// </summary>
[System.Serializable]
public class WaypointPath
{
	public int id;
	public List<Vector3> waypoints;
	public WaypointPathType type;
}
