using UnityEngine;

/// <summary>
/// Orbits the shown car while a finger drags.
/// </summary>
public class ShowcaseCamera : MonoBehaviour
{
	public static ShowcaseCamera Instance;

	public Transform target;
	public float rotationSpeed = 0.2f;
}
