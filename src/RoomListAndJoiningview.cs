using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the lobby's rooms as rows; joins by row or by name.
/// </summary>
public class RoomListAndJoiningview : MonoBehaviour
{
	public List<RoomItemView> roomItems = new List<RoomItemView>();
	public RoomItemView roomItemPrefab;
	public Transform content;
	public InputField inputFieldRoomName;

	public void OnJoinByName() { throw new System.NotImplementedException(); }
	public void OnBack() { throw new System.NotImplementedException(); }
}
