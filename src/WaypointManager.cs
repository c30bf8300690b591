using UnityEngine;
using System.Collections.Generic;

public class WaypointManager : MonoBehaviour
{
	private static WaypointManager instance;

	public static WaypointManager Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// Other scripts wait until Instance is set. The path list is rebuilt from points, replacing
	/// any inspector contents.
	/// </summary>
	void Awake()
	{
		instance = this;
        waypointPaths = new List<WaypointPath>();
        for (int i = 0; i < points.Count; i++)
        {
            waypointPaths.Add(points[i].path);
        }
    }

    public List<WaypointPath> waypointPaths = new List<WaypointPath>();

    public List<PeopleWaypoints> points;
    
    /// <summary>
    /// Linear search by id, returning null when nothing matches. Each caller gets its own copy, so
    /// turning one walker back changes no other's path.
    /// </summary>
    public WaypointPath GetPath(int id)
	{
        foreach (WaypointPath w in waypointPaths)
		{
			if(w.id.Equals(id))
				return new WaypointPath { id = w.id, waypoints = new List<Vector3>(w.waypoints), type = w.type };
		}

		return null;
	}

	/// <summary>
	/// Replaces the list with a reversed copy in the caller's own path.
	/// </summary>
	public void InvertWaypointPath(WaypointPath path)
	{
		List<Vector3> reversedWaypoints = new List<Vector3>();

		for (int i = path.waypoints.Count - 1; i >= 0; i--)
		{
			reversedWaypoints.Add(path.waypoints[i]);
		}

		path.waypoints = reversedWaypoints;
	}
}
