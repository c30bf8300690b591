using UnityEngine;

/// <summary>
/// While enabled, keeps the passenger on its seat anchor.
/// </summary>
public class PlayerHangoutModeMoving : MonoBehaviour
{
	public Transform connectedChild;
}
