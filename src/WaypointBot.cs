/*
 * Walks a character along a randomly chosen waypoint path, starting between two waypoints and
 * steering toward each waypoint in turn.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class WaypointBot : MonoBehaviour
{
	public int pathId = 0;
	public bool run;

	CharacterController controller;
	public Animator animator;
	WaypointPath path;
	private int curWaypoint = 0;
	public float moveSpeed = 8f;
	public float rotationSpeed = 5f;

	void Start()
	{
		controller = GetComponent<CharacterController>();
		
		pathId = Random.Range(0, WaypointManager.Instance.waypointPaths.Count);
		path = WaypointManager.Instance.GetPath(pathId);
		curWaypoint = Random.Range(1, path.waypoints.Count);

		// Random.value sets the fraction along the segment; 0.25 places the character a quarter of
		// the way from waypoint curWaypoint-1.
		transform.position = Vector3.Lerp(path.waypoints[curWaypoint-1], path.waypoints[curWaypoint], Random.value);

    }


    void Update()
	{
		if (curWaypoint >= path.waypoints.Count)
		{
			if (path.type.Equals(WaypointPathType.PingPong))
			{
				WaypointManager.Instance.InvertWaypointPath(path);
			}
            
			curWaypoint = 0;
		}

		

		Vector3 targetPoint = path.waypoints[curWaypoint];

		// Within 1 unit the index advances, though this frame still moves toward the old target.
		if (Vector3.Distance(transform.position, targetPoint) < 1)
		{
			curWaypoint++;
		}

		Move(targetPoint, moveSpeed, rotationSpeed);
	}


	void Move(Vector3 point, float moveSpeed, float rotationSpeed)
	{
		Vector3 dir = point - transform.position;
		// Clearing pitch and roll keeps the walker upright, and Translate moves along its facing,
		// so it curves toward the point.
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

		if (dir != Vector3.zero)
		{
			Quaternion rot = Quaternion.LookRotation(dir);
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotationSpeed);
		}

		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
	}
}
