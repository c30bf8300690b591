using UnityEngine;

/// <summary>
/// While enabled, keeps the passenger on its seat anchor.
/// </summary>
public class PlayerHangoutModeMoving : MonoBehaviour
{
	public Transform connectedChild;

	void LateUpdate()
	{
		if (connectedChild != null)
		{
			transform.position = connectedChild.position;
			transform.rotation = connectedChild.rotation;
		}
	}
}
