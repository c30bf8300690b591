// Stand-in for Photon PUN's PhotonNetwork (the Photon SDK is not available here): the calls go to
// an in-process game server (PhotonServer).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class PhotonNetwork
{
	public static bool autoJoinLobby = true;
	public static bool automaticallySyncScene;

	static bool isConnected, isOffline;
	static string localName = "";
	static PhotonPlayer local = new PhotonPlayer(true, -1, "");
	internal static Room currentRoom;
	internal static readonly List<PhotonPlayer> others = new List<PhotonPlayer>();
	internal static int nextActor;
	static readonly Dictionary<int, int> lastViewNumber = new Dictionary<int, int>();
	static float lastSend;

	static PhotonNetwork()
	{
		StandIn.OnReset += Reset;
		StandIn.OnFrameStart += SendViews;
	}

	public static bool connected { get { return isConnected; } }

	/// <summary>
	/// On: connected without a server. Off: out of the offline room, disconnected.
	/// </summary>
	public static bool offlineMode
	{
		get { return isOffline; }
		set
		{
			if (value == isOffline) return;
			isOffline = isConnected = value;
			SetRoom(null, -1);
		}
	}

	public static bool inRoom { get { return currentRoom != null; } }
	public static Room room { get { return currentRoom; } }
	public static PhotonPlayer player { get { return local; } }

	public static string playerName
	{
		get { return localName; }
		set { localName = local.name = value; }
	}

	public static PhotonPlayer[] playerList
	{
		get
		{
			if (!inRoom) return new PhotonPlayer[0];
			List<PhotonPlayer> list = new List<PhotonPlayer> { local };
			list.AddRange(others);
			return list.ToArray();
		}
	}

	/// <summary>
	/// The player in the room with the lowest ID.
	/// </summary>
	public static PhotonPlayer masterClient
	{
		get
		{
			PhotonPlayer master = null;
			foreach (PhotonPlayer p in playerList)
			{
				if (master == null || p.ID < master.ID) master = p;
			}
			return master;
		}
	}

	public static bool isMasterClient { get { return inRoom && local.Equals(masterClient); } }
	/// <summary>
	/// Returns the local scaled game time, not the server-synchronised time PUN gives, so clients
	/// do not share it.
	/// </summary>
	public static double time { get { return Time.time; } }

	/// <summary>
	/// Always succeeds and ignores the game version and the project's server settings, whereas PUN
	/// connects asynchronously and can fail with OnFailedToConnectToPhoton.
	/// </summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		isConnected = true;
		Later("OnConnectedToPhoton");
		ToLobby();
		return true;
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!isOffline && PhotonServer.rooms.ContainsKey(roomName))
		{
			Later("OnPhotonCreateRoomFailed", (object)new object[] { 32766, "A game with the specified id already exist." });
			return true;
		}
		RoomOptions options = roomOptions ?? new RoomOptions();
		Room created = new Room { name = roomName, maxPlayers = options.MaxPlayers, customProperties = options.CustomRoomProperties ?? new ExitGames.Client.Photon.Hashtable(), visible = options.IsVisible };
		if (!isOffline) PhotonServer.rooms[roomName] = created;
		SetRoom(created, 1);
		Later("OnCreatedRoom");
		Later("OnJoinedRoom");
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		Room joined;
		if (!PhotonServer.rooms.TryGetValue(roomName, out joined))
		{
			Later("OnPhotonJoinRoomFailed", (object)new object[] { 32758, "Game does not exist" });
			return true;
		}
		if (joined.maxPlayers > 0 && joined.playerCount >= joined.maxPlayers)
		{
			Later("OnPhotonJoinRoomFailed", (object)new object[] { 32765, "Game full" });
			return true;
		}
		int count = joined.playerCount;
		SetRoom(joined, count + 1);
		for (int id = 1; id <= count; id++)
		{
			others.Add(new PhotonPlayer(false, id, "Player" + id));
		}
		StandIn.RunNextFrame(() =>
		{
			StandIn.SendMessageToAll("OnJoinedRoom");
			if (automaticallySyncScene && joined.scene >= 0) SceneManager.LoadScene(joined.scene);
		});
		return true;
	}

	public static bool LeaveRoom()
	{
		if (!inRoom) return false;
		foreach (PhotonView view in Views())
		{
			if (view.ownerId == local.ID) UnityEngine.Object.Destroy(view.gameObject);
		}
		if (--currentRoom.playerCount == 0 && !isOffline) PhotonServer.rooms.Remove(currentRoom.name);
		SetRoom(null, -1);
		Later("OnLeftRoom");
		if (!isOffline) ToLobby();
		return true;
	}

	/// <summary>
	/// The visible rooms of other players (and ours, when made visible).
	/// </summary>
	public static RoomInfo[] GetRoomList()
	{
		List<RoomInfo> list = new List<RoomInfo>();
		foreach (Room listed in PhotonServer.rooms.Values)
		{
			if (listed.visible) list.Add(listed);
		}
		return list.ToArray();
	}

	/// <summary>
	/// The group argument is ignored here; in PUN it puts the new object's views in that interest
	/// group.
	/// </summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		if (!inRoom)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room.");
			return null;
		}
		return InstantiateFor(local.ID, prefabName, position, rotation);
	}

	/// <summary>
	/// The master sets the room's scene (with automaticallySyncScene), then the scene loads.
	/// </summary>
	public static void LoadLevel(int levelNumber)
	{
		if (automaticallySyncScene && isMasterClient) currentRoom.scene = levelNumber;
		SceneManager.LoadScene(levelNumber);
	}

	/// <summary>
	/// Copies the prefab with new view IDs owned by the player, set before the copy wakes.
	/// </summary>
	internal static GameObject InstantiateFor(int ownerId, string prefabName, Vector3 position, Quaternion rotation)
	{
		GameObject prefab = (GameObject)Resources.Load(prefabName);
		List<PhotonView> views = new List<PhotonView>();
		Collect(prefab.transform, views);
		int n;
		lastViewNumber.TryGetValue(ownerId, out n);
		foreach (PhotonView view in views)
		{
			view.viewID = ownerId * 1000 + ++n;
			view.ownerId = ownerId;
		}
		lastViewNumber[ownerId] = n;
		GameObject copy = UnityEngine.Object.Instantiate(prefab, position, rotation);
		foreach (PhotonView view in views)
		{
			view.viewID = view.ownerId = 0;
		}
		return copy;
	}

	internal static void Later(string callback, params object[] args)
	{
		StandIn.RunNextFrame(() => StandIn.SendMessageToAll(callback, args));
	}

	internal static void ListChanged()
	{
		if (isConnected && !isOffline && !inRoom && autoJoinLobby) Later("OnReceivedRoomListUpdate");
	}

	/// <summary>
	/// Every PhotonView in the scene (kept objects included).
	/// </summary>
	internal static List<PhotonView> Views()
	{
		List<PhotonView> views = new List<PhotonView>();
		foreach (GameObject root in StandIn.GetRootObjects())
		{
			Collect(root.transform, views);
		}
		return views;
	}

	static void Collect(Transform t, List<PhotonView> views)
	{
		views.AddRange(t.GetComponents<PhotonView>());
		foreach (Transform child in t)
		{
			Collect(child, views);
		}
	}

	static void ToLobby()
	{
		Later("OnConnectedToMaster");
		if (!autoJoinLobby) return;
		Later("OnJoinedLobby");
		Later("OnReceivedRoomListUpdate");
	}

	static void SetRoom(Room entered, int localId)
	{
		currentRoom = entered;
		others.Clear();
		nextActor = localId + 1;
		local = new PhotonPlayer(true, localId, localName);
		if (entered != null) entered.playerCount = localId;
		lastViewNumber.Clear();
	}

	/// <summary>
	/// Ten times a second each started view owned here writes its observed components to the server.
	/// </summary>
	static void SendViews()
	{
		if (!inRoom || isOffline || Time.time - lastSend < 0.099f) return;
		lastSend = Time.time;
		foreach (PhotonView view in Views())
		{
			if (!view.isMine || !view.started || !view.gameObject.activeInHierarchy) continue;
			List<object> values = new List<object>();
			view.Serialize(new PhotonStream(true, values));
			PhotonServer.states[view.viewID] = values;
		}
	}

	static void Reset()
	{
		isConnected = isOffline = automaticallySyncScene = false;
		autoJoinLobby = true;
		localName = "";
		SetRoom(null, -1);
		lastSend = 0f;
		PhotonServer.rooms.Clear();
		PhotonServer.states.Clear();
	}
}
