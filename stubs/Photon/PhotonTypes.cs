// Stand-in for Photon PUN's players, rooms, streams and attributes (the Photon SDK is not available here).
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public interface IPunObservable
{
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}

/// <summary>
/// This stub has only All and Others; PUN also defines MasterClient and buffered and via-server
/// targets.
/// </summary>
public enum PhotonTargets
{
	All,
	Others
}

public enum DisconnectCause
{
}

public class TypedLobby
{
}

/// <summary>
/// Players are equal when their IDs are.
/// </summary>
public class PhotonPlayer
{
	public readonly int ID;
	public string name;
	public readonly bool isLocal;

	public PhotonPlayer(bool isLocal, int actorID, string name)
	{
		this.isLocal = isLocal;
		ID = actorID;
		this.name = name;
	}

	public override bool Equals(object obj)
	{
		PhotonPlayer other = obj as PhotonPlayer;
		return other != null && other.ID == ID;
	}

	public override int GetHashCode() { return ID; }

	public override string ToString() { return string.Format("#{0:00} '{1}'", ID, name); }
}

public class RoomOptions
{
	public bool IsVisible = true;
	public byte MaxPlayers;
	public Hashtable CustomRoomProperties;
	public string[] CustomRoomPropertiesForLobby;
}

public class RoomInfo
{
	public string name { get; internal set; }
	public int playerCount { get; internal set; }
	public byte maxPlayers { get; internal set; }
	public Hashtable customProperties { get; internal set; }
}

public class Room : RoomInfo
{
	internal bool visible = true;
	internal int scene = -1;
}

public class PhotonMessageInfo
{
	public PhotonPlayer sender;
	public double timestamp;
}

/// <summary>
/// Writing appends values; reading takes them back in the same order.
/// </summary>
public class PhotonStream
{
	readonly List<object> values;
	int readIndex;

	public PhotonStream(bool write, List<object> values)
	{
		isWriting = write;
		this.values = values ?? new List<object>();
	}

	public bool isWriting { get; private set; }

	/// <summary>
	/// Unlike PUN, no isWriting check is made here, so writing to a reading stream still appends.
	/// </summary>
	public void SendNext(object obj) { values.Add(obj); }

	public object ReceiveNext() { return values[readIndex++]; }

	internal List<object> Values { get { return values; } }
}
