using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A message with OK; OK hides it and runs the action given with it.
/// </summary>
public class MessageView : MonoBehaviour
{
	public Text textMessage;

	public void ShowMessage(string message) { throw new System.NotImplementedException(); }
	public void ShowMessageWithAction(string message, UnityAction action) { throw new System.NotImplementedException(); }
	public void OnOK() { throw new System.NotImplementedException(); }
}
