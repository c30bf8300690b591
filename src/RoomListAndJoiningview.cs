using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the lobby's rooms as rows (rows update and remove themselves, the list adds rows for new
/// rooms); joins by row or by a room's name.
/// </summary>
public class RoomListAndJoiningview : MonoBehaviour
{
	public List<RoomItemView> roomItems = new List<RoomItemView>();
	public RoomItemView roomItemPrefab;
	public Transform content;
	public InputField inputFieldRoomName;

	void OnEnable()
	{
		PhotonNetworkManager.onPhotonReceivedRoomListUpdate += AddNewRooms;
		PhotonNetworkManager.onPhotonRoomJoined += PhotonNetworkManager_onPhotonRoomJoined;
		PhotonNetworkManager.onPhotonRoomJoinFailed += PhotonNetworkManager_onPhotonRoomJoinFailed;
		// Rows listen only while shown, so on opening each one catches up with the list.
		foreach (RoomItemView item in roomItems.ToArray()) item.PhotonNetworkManager_onPhotonReceivedRoomListUpdate();
		AddNewRooms();
	}

	void OnDisable()
	{
		PhotonNetworkManager.onPhotonReceivedRoomListUpdate -= AddNewRooms;
		PhotonNetworkManager.onPhotonRoomJoined -= PhotonNetworkManager_onPhotonRoomJoined;
		PhotonNetworkManager.onPhotonRoomJoinFailed -= PhotonNetworkManager_onPhotonRoomJoinFailed;
	}

	void AddNewRooms()
	{
		foreach (RoomInfo room in PhotonNetwork.GetRoomList())
		{
			if (roomItems.Exists(item => item.thisRoomInfo.name.Equals(room.name)))
			{
				continue;
			}
			RoomItemView roomItem = Instantiate(roomItemPrefab);
			roomItem.transform.SetParent(content, false);
			roomItem.InitRoom(room, this);
			roomItems.Add(roomItem);
		}
	}

	void PhotonNetworkManager_onPhotonRoomJoined()
	{
		CommonUIManager.Instance.loaderView.HideView();
		CommonUIManager.Instance.topBarView.HideView();
		gameObject.SetActive(false);
	}

	void PhotonNetworkManager_onPhotonRoomJoinFailed(string errorMessage)
	{
		CommonUIManager.Instance.loaderView.HideView();
		CommonUIManager.Instance.messageView.ShowMessage(errorMessage);
	}

	public void OnJoinByName()
	{
		PhotonNetwork.JoinRoom(inputFieldRoomName.text);
		CommonUIManager.Instance.loaderView.ShowView(CommonUIManager.GetLocalizationString("JOINING GAME...", "جاري الانضمام"));
	}

	public void OnBack()
	{
		gameObject.SetActive(false);
		CommonUIManager.Instance.connectOptionView.gameObject.SetActive(true);
	}
}
