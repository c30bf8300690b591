// The in-process game server behind the Photon PUN stand-in (not PUN API): the host drives the
// other players through it.
using System.Collections.Generic;
using UnityEngine;

public static class PhotonServer
{
	internal static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();

	/// <summary>
	/// Each view's last written state, by view ID.
	/// </summary>
	internal static readonly Dictionary<int, List<object>> states = new Dictionary<int, List<object>>();

	/// <summary>
	/// Another player's room appears, or changes when the name is listed already. The room type is
	/// "DRIFT" or "CHASE"; it plays scene 5 or 4. Its players are named Player1, Player2…, the
	/// first being the master.
	/// </summary>
	public static void SetRoom(string name, string roomType, int players, int maxPlayers)
	{
		Room listed;
		if (!rooms.TryGetValue(name, out listed)) rooms[name] = listed = new Room { name = name, customProperties = new ExitGames.Client.Photon.Hashtable() };
		listed.customProperties["RoomType"] = roomType;
		listed.playerCount = players;
		listed.maxPlayers = (byte)maxPlayers;
		listed.scene = roomType == "DRIFT" ? 5 : 4;
		PhotonNetwork.ListChanged();
	}

	public static void RemoveRoom(string name)
	{
		rooms.Remove(name);
		PhotonNetwork.ListChanged();
	}

	/// <summary>
	/// A remote player joins the current room.
	/// </summary>
	public static PhotonPlayer Join(string playerName)
	{
		if (!PhotonNetwork.inRoom)
		{
			Debug.Log("Not in a room");
			return null;
		}
		PhotonPlayer joined = new PhotonPlayer(false, PhotonNetwork.nextActor++, playerName);
		PhotonNetwork.others.Add(joined);
		PhotonNetwork.room.playerCount++;
		PhotonNetwork.Later("OnPhotonPlayerConnected", joined);
		return joined;
	}

	/// <summary>
	/// A remote player leaves the current room; its views are destroyed.
	/// </summary>
	public static void Leave(string playerName)
	{
		PhotonPlayer left = Find(playerName);
		if (left == null) return;
		PhotonNetwork.others.Remove(left);
		PhotonNetwork.room.playerCount--;
		foreach (PhotonView view in PhotonNetwork.Views())
		{
			if (view.ownerId == left.ID) Object.Destroy(view.gameObject);
		}
		PhotonNetwork.Later("OnPhotonPlayerDisconnected", left);
	}

	/// <summary>
	/// An RPC from a remote player arrives on the view. Text arguments are parsed to the method's
	/// parameter types.
	/// </summary>
	public static void ReceiveRpc(PhotonView view, string methodName, params object[] parameters)
	{
		view.Execute(methodName, parameters, true);
	}

	/// <summary>
	/// A remote player instantiates a registered prefab: a copy it owns, not mine here.
	/// </summary>
	public static GameObject Spawn(string playerName, string prefabName, Vector3 position, Quaternion rotation)
	{
		PhotonPlayer spawner = Find(playerName);
		return spawner == null ? null : PhotonNetwork.InstantiateFor(spawner.ID, prefabName, position, rotation);
	}

	/// <summary>
	/// The second view reads the first view's last written state.
	/// </summary>
	public static void Relay(PhotonView from, PhotonView to)
	{
		List<object> values;
		if (states.TryGetValue(from.viewID, out values)) to.Serialize(new PhotonStream(false, values));
		else Debug.Log("No state written by view " + from.viewID);
	}

	static PhotonPlayer Find(string playerName)
	{
		PhotonPlayer found = PhotonNetwork.others.Find(p => p.name == playerName);
		if (found == null) Debug.Log("No player " + playerName + " in the room");
		return found;
	}
}
