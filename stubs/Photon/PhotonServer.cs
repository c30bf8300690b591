// The in-process game server behind the Photon PUN stand-in (not PUN API): the host drives the
// other players through it.
using System;
using UnityEngine;

public static class PhotonServer
{
	/// <summary>
	/// Another player's room appears, or changes when the name is listed already. The room type is
	/// "DRIFT" or "CHASE"; it plays scene 5 or 4.
	/// </summary>
	public static void SetRoom(string name, string roomType, int players, int maxPlayers) { throw new NotImplementedException(); }

	public static void RemoveRoom(string name) { throw new NotImplementedException(); }

	/// <summary>
	/// A remote player joins the current room.
	/// </summary>
	public static PhotonPlayer Join(string playerName) { throw new NotImplementedException(); }

	public static void Leave(string playerName) { throw new NotImplementedException(); }

	/// <summary>
	/// An RPC from a remote player (the owner of the view unless given) arrives on the view.
	/// </summary>
	public static void ReceiveRpc(PhotonView view, string methodName, params object[] parameters) { throw new NotImplementedException(); }

	/// <summary>
	/// A remote player instantiates a registered prefab: a copy it owns, not mine here.
	/// </summary>
	public static GameObject Spawn(string playerName, string prefabName, Vector3 position, Quaternion rotation) { throw new NotImplementedException(); }

	/// <summary>
	/// The second view reads the first view's last written state.
	/// </summary>
	public static void Relay(PhotonView from, PhotonView to) { throw new NotImplementedException(); }
}
