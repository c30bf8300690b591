/*
 * Rotates the camera around the target's vertical axis by the first touch's horizontal drag.
 */
using UnityEngine;

/// <summary>
/// Orbits the shown car while a finger drags.
/// </summary>
public class ShowcaseCamera : MonoBehaviour
{
	public static ShowcaseCamera Instance;

	public Transform target;
	public float rotationSpeed = 0.2f;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			// The angle is in degrees, so at the default speed of 0.2 a 50-pixel drag turns the
			// camera 10 degrees.
			Quaternion orbit = Quaternion.AngleAxis(Input.GetTouch(0).deltaPosition.x * rotationSpeed, Vector3.up);
			transform.position = target.position + orbit * (transform.position - target.position);
			transform.rotation = orbit * transform.rotation;
		}
	}
}
