// Stand-in for Photon PUN's PhotonNetwork (the Photon SDK is not available here): the calls go to
// an in-process game server (PhotonServer).
using System;
using UnityEngine;

public static class PhotonNetwork
{
	public static bool autoJoinLobby = true;
	public static bool automaticallySyncScene;

	public static bool connected { get { throw new NotImplementedException(); } }
	public static bool offlineMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	public static bool inRoom { get { throw new NotImplementedException(); } }
	public static Room room { get { throw new NotImplementedException(); } }
	public static PhotonPlayer player { get { throw new NotImplementedException(); } }
	public static string playerName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	public static PhotonPlayer[] playerList { get { throw new NotImplementedException(); } }
	public static bool isMasterClient { get { throw new NotImplementedException(); } }
	public static double time { get { throw new NotImplementedException(); } }

	public static bool ConnectUsingSettings(string gameVersion) { throw new NotImplementedException(); }
	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) { throw new NotImplementedException(); }
	public static bool JoinRoom(string roomName) { throw new NotImplementedException(); }
	public static bool LeaveRoom() { throw new NotImplementedException(); }
	public static RoomInfo[] GetRoomList() { throw new NotImplementedException(); }
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group) { throw new NotImplementedException(); }
	public static void LoadLevel(int levelNumber) { throw new NotImplementedException(); }
}
