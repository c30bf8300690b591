/*
 * Wraps Photon PUN's connection, room and player callbacks and republishes each one as a static C#
 * event, so UI scripts can subscribe without holding a reference to this component. PUN calls the
 * On* methods by name on this MonoBehaviour, and each one forwards to a matching Raise* helper
 * that invokes its event only when something is subscribed. Start begins the connection. The Send*
 * and Inform* methods go out as RPCs through this object's photonView. On receiving clients they
 * arrive at the [PunRPC] methods, which raise the same static events there.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotonNetworkManager : Photon.MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it is only usable after that point; if several managers exist, the one
	/// that woke last is the one reached through this field.
	/// </summary>
	public static PhotonNetworkManager Instance;
    public Text timeText;

	#region Unity

    /// <summary>
    /// Raised in two ways: locally by SendCreateDriftArea on the client that creates the area, and
    /// on every other client by the OnCreateDriftArea RPC.
    /// </summary>
    public delegate void OnDriftAreaCreate(string createrName);
    public static event OnDriftAreaCreate onDriftAreaCreate;
    /// <summary>
    /// Each Raise* helper checks for null first, because invoking an event that has no subscribers
    /// would throw a NullReferenceException.
    /// </summary>
    public static void RaiseOnDriftAreaCreate(string createrName)
    {
        if (onDriftAreaCreate != null)
        {   
            onDriftAreaCreate(createrName);
        }
    }

    public delegate void OnPoliceInfo(string message, int playerID);
    public static event OnPoliceInfo onPoliceInfo;
    public static void RaiseOnPoliceInfo(string message, int playerID)
    {
        if (onPoliceInfo != null)
        {
            onPoliceInfo(message, playerID);
        }
    }


    public delegate void OnPhotonRoomJoined();
    public static event OnPhotonRoomJoined onPhotonRoomJoined;

    public static void RaiseOnPhotonRoomJoined()
    {
        if (onPhotonRoomJoined != null)
        {
            onPhotonRoomJoined();
        }
    }

    public delegate void OnPhotonDisconnected();
    public static event OnPhotonDisconnected onPhotonDisconnected;
    public static void RaiseOnPhotonDisconnected()
    {
        if (onPhotonDisconnected != null)
        {
            onPhotonDisconnected();
        }
    }

    public delegate void OnPhotonConnected();
    public static event OnPhotonConnected onPhotonConnected;
    public static void RaiseOnPhotonConnected()
    {
        if (onPhotonConnected != null)
        {
            onPhotonConnected();
        }
    }

    public delegate void OnPhotonConnectionFailed();
    public static event OnPhotonConnectionFailed onPhotonConnectionFailed;
    public static void RaiseOnPhotonConnectionFailed()
    {
        if (onPhotonConnectionFailed != null)
        {
            onPhotonConnectionFailed();
        }
    }

    public delegate void OnPhotonRoomJoinFailed(string errorMessage);
    public static event OnPhotonRoomJoinFailed onPhotonRoomJoinFailed;

    public static void RaiseOnPhotonRoomJoinFailed(string errorMessage)
    {
        if (onPhotonRoomJoinFailed != null)
        {
            onPhotonRoomJoinFailed(errorMessage);
        }
    }

    public delegate void OnPhotonRoomCreated();
    public static event OnPhotonRoomCreated onPhotonRoomCreated;

    public static void RaiseOnPhotonRoomCreated()
    {
        if (onPhotonRoomCreated != null)
        {
            onPhotonRoomCreated();
        }
    }

    public delegate void OnPhotonRoomCreatedFailed(string errorMessage);
    public static event OnPhotonRoomCreatedFailed onPhotonRoomCreateFailed;

    public static void RaiseOnPhotonRoomCreateFailed(string errorMessage)
    {
        if (onPhotonRoomCreateFailed != null)
        {
            onPhotonRoomCreateFailed(errorMessage);
        }
    }

    public delegate void OnPhotonReceivedRoomListUpdate();
    public static event OnPhotonReceivedRoomListUpdate onPhotonReceivedRoomListUpdate;

    public static void RaiseOnPhotonReceivedRoomListUpdate()
    {
        if (onPhotonReceivedRoomListUpdate != null)
        {
            onPhotonReceivedRoomListUpdate();
        }
    }

    /// <summary>
    /// isMessageSendByMe is always false on the RPC path in this class; only a caller raising the
    /// event for its own message could pass true.
    /// </summary>
    public delegate void OnChatMessage(string sender, string message, bool isMessageSendByMe);
    public static event OnChatMessage onChatMessage;

    public static void RaiseOnChatMessage(string sender, string message, bool isMessageSendByMe)
    {
        if (onChatMessage != null)
        {
            onChatMessage(sender, message, isMessageSendByMe);
        }
    }

    public delegate void OnPlayerConnected(PhotonPlayer newPlayer);
    public static event OnPlayerConnected onPlayerConnected;
    public static void RaiseOnPlayerConnected(PhotonPlayer newPlayer)
    {
        if (onPlayerConnected != null)
        {
            onPlayerConnected(newPlayer);
        }
    }

    public delegate void OnPlayerDisConnected(PhotonPlayer newPlayer);
    public static event OnPlayerDisConnected onPlayerDisConnected;
    public static void RaiseOnPlayerDisConnected(PhotonPlayer newPlayer)
    {
        if (onPlayerDisConnected != null)
        {
            onPlayerDisConnected(newPlayer);
        }
    }

    private void Awake()
    {
        Instance = this;
    }

	 void Start () 
    {
        ConnectToPhoton();
     
	}

	 void Update () {
	  
	   
    }

    /// <summary>
    /// Passed to ConnectUsingSettings as the game version; PUN keeps clients with different values
    /// apart, so builds that must meet in the same rooms need the same string.
    /// </summary>
    public string connectionVersion = "1.0";

    public void ConnectToPhoton()
    {
        // Guard so that repeated calls while already connected do nothing, rather than starting a
        // second connection.
        if (!PhotonNetwork.connected)
        {
            Debug.Log("Connecting To Photon");
            PhotonNetwork.ConnectUsingSettings(connectionVersion);
            // With this on, PUN joins the default lobby after reaching the master server.
            PhotonNetwork.autoJoinLobby = true;
        }
    }

    public void OnConnectedToPhoton()
    {
        Debug.Log("OnConnected");
      
        RaiseOnPhotonConnected();
    }

    /// <summary>
    /// Raises the same event as OnConnectedToPhoton, so a subscriber is called once for each of
    /// these two PUN callbacks that fires.
    /// </summary>
    public void OnConnectedToMaster()
    {
        Debug.Log("OnConnectedToMaster() was called by PUN. Now this client is connected and could join a room. Calling: PhotonNetwork.JoinRandomRoom();");
        RaiseOnPhotonConnected();
    }

    public void OnPhotonRandomJoinFailed()
    {
        Debug.Log("OnPhotonRandomJoinFailed() was called by PUN. No random room available, so we create one. Calling: PhotonNetwork.CreateRoom(null, new RoomOptions() {maxPlayers = 4}, null);");
    }	

    public void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        Debug.LogError("Cause: " + cause);
        RaiseOnPhotonConnectionFailed();
    }

    public void OnJoinedRoom()
    {
        RaiseOnPhotonRoomJoined();     
    }

    public void OnLeftRoom()
    {
      
      
    }

    /// <summary>
    /// PUN passes the error as an array; only element 1 is forwarded, turned into text, and element
    /// 0 is dropped.
    /// </summary>
    public void OnPhotonCreateRoomFailed(object[] codeAndMsg)
    {
        RaiseOnPhotonRoomCreateFailed(codeAndMsg[1].ToString());
    }

    public void OnPhotonJoinRoomFailed(object[] codeAndMsg)
    {        
        RaiseOnPhotonRoomJoinFailed(codeAndMsg[1].ToString());
    }

    public void OnCreatedRoom()
    {       
       RaiseOnPhotonRoomCreated();
    }

    public void OnDisconnectedFromPhoton()
    {
        RaiseOnPhotonDisconnected();
    }

    public void OnReceivedRoomListUpdate()
    {
        RaiseOnPhotonReceivedRoomListUpdate();
    }

    /// <summary>
    /// The player and disconnect handlers below pass PUN's PhotonPlayer straight through to
    /// subscribers, unchanged.
    /// </summary>
    public void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        RaiseOnPlayerConnected(newPlayer);
    }

    public void OnPhotonPlayerDisconnected(PhotonPlayer newPlayer)
    {
        RaiseOnPlayerDisConnected(newPlayer);
    }

    

    /// <summary>
    /// RPC receiver for SendChat; since that call targets only other clients, the message is always
    /// marked as not sent by this client.
    /// </summary>
    [PunRPC]
    public void OnChat(string senderName, string message)
    {
        RaiseOnChatMessage(senderName, message, false);
    }

    [PunRPC]
    public void InformPolice(string player, int playerID)
    {
        RaiseOnPoliceInfo(player, playerID);
    }

    [PunRPC]
    public void OnCreateDriftArea(string createrName)
    {
        RaiseOnDriftAreaCreate(createrName);
    }

   
    /// <summary>
    /// PhotonTargets.All includes the sender, so InformPolice runs here as well and onPoliceInfo
    /// fires on every client, this one included.
    /// </summary>
    public void InformPoliceAboutThisPlayer(string playerName, int playerID)
    {
        photonView.RPC("InformPolice", PhotonTargets.All, playerName, playerID);
    }

    /// <summary>
    /// PhotonTargets.Others excludes the sender, so nothing here raises onChatMessage locally; the
    /// caller must show its own message if it wants it shown.
    /// </summary>
    public void SendChat(string senderName,string message)
    {
        photonView.RPC("OnChat", PhotonTargets.Others, senderName, message);
    }

    /// <summary>
    /// Raises the event locally first, then sends to Others only, so every client, the sender
    /// included, raises onDriftAreaCreate exactly once.
    /// </summary>
    public void SendCreateDriftArea(string createrName)
    {
        RaiseOnDriftAreaCreate(createrName);
        photonView.RPC("OnCreateDriftArea", PhotonTargets.Others, createrName);
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {     
          
            
        }
    }
    
    #endregion
}
