using UnityEngine;

/// <summary>
/// The passenger camera; parent is its rig.
/// </summary>
public class HangoutCamera : MonoBehaviour
{
	public static HangoutCamera Instance;

	public Transform parent;
}
