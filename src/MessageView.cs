using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A message with OK; OK hides it and runs the action given with it.
/// </summary>
public class MessageView : MonoBehaviour
{
	public Text textMessage;

	UnityAction okAction;

	public void ShowMessage(string message)
	{
		ShowMessageWithAction(message, null);
	}

	public void ShowMessageWithAction(string message, UnityAction action)
	{
		textMessage.text = message;
		okAction = action;
		gameObject.SetActive(true);
	}

	public void OnOK()
	{
		gameObject.SetActive(false);
		if (okAction != null)
		{
			okAction();
		}
	}
}
