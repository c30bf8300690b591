/*
 * Remembers whether a chase or drift room was asked for, then on create hands the typed name and
 * its mode tag to connectOptionView.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks the name of a chase or drift room to create.
/// </summary>
public class EnterRoomNameView : MonoBehaviour
{
	public ConnectOptionView connectOptionView;
	public InputField inputFieldRoomName;

	bool isChase;

	public void ShowView(bool isChase)
	{
		this.isChase = isChase;
		gameObject.SetActive(true);
	}

	public void OnCreate()
	{
		string roomName = inputFieldRoomName.text;
		// A fully empty name is refused and the view stays open; a name of only spaces passes.
		if (roomName == string.Empty)
		{
			CommonUIManager.Instance.messageView.ShowMessage(CommonUIManager.GetLocalizationString("Please enter a room name.", "اكتب اسم السيرفر"));
			return;
		}

		gameObject.SetActive(false);
		connectOptionView.CreateGameRoom(roomName, isChase ? "CHASE" : "DRIFT");
	}
}
