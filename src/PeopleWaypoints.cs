/*
 * Copies the world positions of the assigned transforms into the path's waypoint list on Awake,
 * replacing any earlier list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PeopleWaypoints : MonoBehaviour
{

    public WaypointPath path;
    public Transform[] paths;
    void Awake()
    {
        path.waypoints = new List<Vector3>();
        foreach (Transform waypoint in paths)
        {
            path.waypoints.Add(waypoint.position);
        }
    }

    void Update()
    {

    }
}
