using UnityEngine;

/// <summary>
/// Creates a drift area, which every player in the room is told of.
/// </summary>
public class CreateDriftAreaPopup : MonoBehaviour
{
	public void OnCreate()
	{
		gameObject.SetActive(false);
		PhotonNetworkManager.Instance.SendCreateDriftArea(PhotonNetwork.playerName);
	}
}
