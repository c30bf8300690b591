/*
 * Drives the online room menu: it creates invisible chase or drift rooms, opens the join list, and
 * reacts to Photon room events raised by PhotonNetworkManager. Handlers are attached while enabled
 * and detached on disable. A created room shows a joining loader, and a failure hides the loader
 * and shows the error. A join hides this menu and fades into a view chosen by the room's RoomType.
 */
using UnityEngine;
using System.Collections;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using ExitGames.Client.Photon;

public class ConnectOptionView : MonoBehaviour
{
	public EnterRoomNameView roomNameView;
	void OnEnable()
	{
		// Makes clients in the room follow the master client's scene loads.
		PhotonNetwork.automaticallySyncScene = true;
		PhotonNetworkManager.onPhotonRoomCreated += PhotonNetworkManager_onPhotonRoomCreated;
		PhotonNetworkManager.onPhotonRoomJoined += PhotonNetworkManager_onPhotonRoomJoined;
		PhotonNetworkManager.onPhotonRoomCreateFailed += PhotonNetworkManager_onPhotonRoomCreateFailed;
	}

	void OnDisable()
	{
		PhotonNetworkManager.onPhotonRoomCreated -= PhotonNetworkManager_onPhotonRoomCreated;
		PhotonNetworkManager.onPhotonRoomCreateFailed -= PhotonNetworkManager_onPhotonRoomCreateFailed;
		PhotonNetworkManager.onPhotonRoomJoined -= PhotonNetworkManager_onPhotonRoomJoined;
	}
	void PhotonNetworkManager_onPhotonRoomJoined()
	{
		CommonUIManager.Instance.loaderView.HideView();
		gameObject.SetActive(false);
		Hashtable properties = PhotonNetwork.room.customProperties;
		// Rooms made by CreateGameRoom always carry RoomType. DRIFT passes 5 to ShowViewPhoton,
		// and any other value passes 4.
		if (properties["RoomType"].ToString().Equals("DRIFT"))
		{
			CommonUIManager.Instance.fadeView.ShowViewPhoton(5, CommonUIManager.Instance.topBarView.HideView);

		}
		else
		{
			CommonUIManager.Instance.fadeView.ShowViewPhoton(4, CommonUIManager.Instance.topBarView.HideView);

		}
	}

	void PhotonNetworkManager_onPhotonRoomCreated()
	{
		CommonUIManager.Instance.loaderView.ShowView("JOINING GAME...");
	}

	void PhotonNetworkManager_onPhotonRoomCreateFailed(string errorMessage)
	{
		CommonUIManager.Instance.loaderView.HideView();
		CommonUIManager.Instance.messageView.ShowMessage(errorMessage);
	}
	public void OnCreateChaseRoom()
	{
		// true is passed for chase rooms and false for drift rooms.
		roomNameView.ShowView(true);
	}

	public void OnCreateDriftRoom()
	{
		roomNameView.ShowView(false);

	}

	public void CreateGameRoom(string roomName, string mode)
	{
		Hashtable properties = new Hashtable();
		properties.Add("RoomType", mode);
		// The room is hidden from lobby listings, holds up to eight players and exposes RoomType
		// to the lobby; the loader is shown right after the request.
		PhotonNetwork.CreateRoom(roomName, new RoomOptions() { IsVisible = false, MaxPlayers = 8, CustomRoomProperties = properties, CustomRoomPropertiesForLobby = new string[] { "RoomType" } }, null);
		// Any mode other than DRIFT shows the chase message.
		if (mode.Equals("DRIFT"))
		{
			CommonUIManager.Instance.loaderView.ShowView(CommonUIManager.GetLocalizationString("CREATING DRIFT GAME...", "انشاء سيرفر هجولة وتطعيس\n"));

		}
		else
		{
			CommonUIManager.Instance.loaderView.ShowView(CommonUIManager.GetLocalizationString("CREATING CHASE GAME...", "انشاء سيرفر مطاردات"));

		}
	}
	public void OnJoinRoom()
	{
		gameObject.SetActive(false);
		CommonUIManager.Instance.roomJoiningView.gameObject.SetActive(true);
	}
}
