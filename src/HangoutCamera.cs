using UnityEngine;

/// <summary>
/// The passenger camera; parent is its rig, placed on the seat's camera target.
/// </summary>
public class HangoutCamera : MonoBehaviour
{
	public static HangoutCamera Instance;

	public Transform parent;

	void Awake()
	{
		Instance = this;
	}
}
