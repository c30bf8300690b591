using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks the name of a room to create.
/// </summary>
public class EnterRoomNameView : MonoBehaviour
{
	public ConnectOptionView connectOptionView;
	public InputField inputFieldRoomName;

	public void ShowView(bool isChase) { throw new System.NotImplementedException(); }
	public void OnCreate() { throw new System.NotImplementedException(); }
	public void OnBack() { throw new System.NotImplementedException(); }
}
