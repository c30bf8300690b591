/*
 * Shows one room in the room list and keeps that row in step with the lobby. While enabled, it
 * listens for room list updates. It then either refreshes its labels from the room with the same
 * name or removes itself when that room is gone. Clicking join asks PUN to join the room by name
 * and shows the loading view.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ArabicSupport;
public class RoomItemView : MonoBehaviour {

    public RoomListAndJoiningview roomListView;
    public Text roomNameText;
    public Text noOfPlayerText;
    public Text gameModeText;
    public RoomInfo thisRoomInfo;

    void OnEnable()
    {
        PhotonNetworkManager.onPhotonReceivedRoomListUpdate += PhotonNetworkManager_onPhotonReceivedRoomListUpdate;
    }

    void OnDisable()
    {
        PhotonNetworkManager.onPhotonReceivedRoomListUpdate -= PhotonNetworkManager_onPhotonReceivedRoomListUpdate;
    }

   

    /// <summary>
    /// Rooms are matched by name only; the first match refreshes the row and stops the search, and
    /// if nothing matches the row deletes itself.
    /// </summary>
    public void PhotonNetworkManager_onPhotonReceivedRoomListUpdate()
    {
        RoomInfo[] allRooms = PhotonNetwork.GetRoomList();
        foreach (RoomInfo room in allRooms)
        {
            if(room.name.Equals(thisRoomInfo.name))
            {
                InitRoom(room, roomListView);
                return;
            }
        }
        RemoveMe();
    }

    void RemoveMe()
    {
        roomListView.roomItems.Remove(this);
        // The row is taken out of roomItems before it is destroyed, so the list never holds a
        // destroyed entry; DestroyImmediate removes it at once rather than at the end of the
        // frame.
        GameObject.DestroyImmediate(this.gameObject);
    }

    public void InitRoom(RoomInfo roomInfo,RoomListAndJoiningview roomListView)
    {
        this.roomListView = roomListView;
        thisRoomInfo = roomInfo;
        roomNameText.text = ArabicFixer.Fix(roomInfo.name);
        // For example, 3 players in an 8-player room shows "3/8".
        noOfPlayerText.text = roomInfo.playerCount + "/" + roomInfo.maxPlayers;
        // Rooms are expected to carry a RoomType custom property; any value other than DRIFT is
        // shown as CHASE.
        if(roomInfo.customProperties["RoomType"].ToString().Equals("DRIFT"))
        {
            gameModeText.text = CommonUIManager.GetLocalizationString("DRIFT", "هجولة");
        }           
        else
        {
            gameModeText.text = CommonUIManager.GetLocalizationString("CHASE", "مطارادات");
        }
    }

    public void OnJoinRoom()
    {
        // The result comes back through PhotonNetworkManager's room-joined or join-failed events.
        PhotonNetwork.JoinRoom(thisRoomInfo.name);
        CommonUIManager.Instance.loaderView.ShowView(CommonUIManager.GetLocalizationString("JOINING GAME...", "جاري الانضمام"));
    }

}
