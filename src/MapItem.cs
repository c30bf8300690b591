using UnityEngine;

/// <summary>
/// A map marker that follows its target.
/// </summary>
public class MapItem : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		transform.position = target.position;
	}
}
