using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message shown while waiting for the server.
/// </summary>
public class LoaderView : MonoBehaviour
{
	public Text textMessage;

	public void ShowView(string message)
	{
		textMessage.text = message;
		gameObject.SetActive(true);
	}

	public void HideView()
	{
		gameObject.SetActive(false);
	}
}
