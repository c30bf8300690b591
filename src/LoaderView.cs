using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message shown while waiting for the server.
/// </summary>
public class LoaderView : MonoBehaviour
{
	public Text textMessage;

	public void ShowView(string message) { throw new System.NotImplementedException(); }
	public void HideView() { throw new System.NotImplementedException(); }
}
