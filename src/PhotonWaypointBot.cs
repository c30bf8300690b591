/*
 * Moves a networked pedestrian along its own copy of waypoint path 0. One of the three Init
 * methods must run before the first Update, since they set the path, and each also adds the object
 * to the spawner's character list. Update then walks it from waypoint to waypoint as WaypointBot
 * does.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PhotonWaypointBot : MonoBehaviour
{
	public int playerID;
	public int pathId;
	public bool run;

	CharacterController controller;
	public Animator animator;
	WaypointPath path;
	public int curWaypoint = 0;
	public float moveSpeed = 8f;
	public float rotationSpeed = 5f;

	void Start()
	{

    }


	public void InitCharacter(int pID, int pathWayPoint){
		playerID = pID;


		controller = GetComponent<CharacterController>();

		pathId = 0;
		path = WaypointManager.Instance.GetPath(pathId);
		curWaypoint = pathWayPoint;

		// pathWayPoint must be at least 1 and below the waypoint count, because the start point
		// lies between the previous waypoint and this one.
		transform.position = Vector3.Lerp(path.waypoints[curWaypoint-1], path.waypoints[curWaypoint], Random.value);
		PhotonCharacterSpawner.Instance.networkCharacters.Add(this.gameObject);

	}

	public void InitNewCharacter(int pID, int seed){
		
		// Seeding the shared generator makes the waypoint and position below repeat for any call
		// with the same seed.
		Random.seed = seed;

		playerID = pID;

		controller = GetComponent<CharacterController>();

		pathId = 0;
		path = WaypointManager.Instance.GetPath(pathId);
		// The lower bound of 1 keeps curWaypoint-1 a valid index.
		curWaypoint = Random.Range(1, path.waypoints.Count);

		transform.position = Vector3.Lerp(path.waypoints[curWaypoint-1], path.waypoints[curWaypoint], Random.value);
		PhotonCharacterSpawner.Instance.networkCharacters.Add(this.gameObject);

	}

	/// <summary>
	/// Sets no position, so the object stays wherever it was placed.
	/// </summary>
	public void InitNetworkCharacter(int curWaypoint, int pID)
	{
		playerID = pID;
		controller = GetComponent<CharacterController>();

		pathId = 0;
		path = WaypointManager.Instance.GetPath(pathId);
		this.curWaypoint = curWaypoint;
		PhotonCharacterSpawner.Instance.networkCharacters.Add(this.gameObject);
	}

	void Update()
	{
		// Past the last waypoint, a ping-pong path is reversed and the walk restarts at 0.
		if (curWaypoint >= path.waypoints.Count)
		{
			if (path.type.Equals(WaypointPathType.PingPong))
			{
				WaypointManager.Instance.InvertWaypointPath(path);
			}
			curWaypoint = 0;
		}
		
		Vector3 targetPoint = path.waypoints[curWaypoint];

		if (Vector3.Distance(transform.position, targetPoint) < 1)
		{
			curWaypoint++;
		}
		Move(targetPoint, moveSpeed, rotationSpeed);
	}


	void Move(Vector3 point, float moveSpeed, float rotationSpeed)
	{
		Vector3 dir = point - transform.position;
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

		if (dir != Vector3.zero)
		{
			Quaternion rot = Quaternion.LookRotation(dir);
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotationSpeed);
		}

		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
	}
}
