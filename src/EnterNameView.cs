using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks the online player's name before car selection.
/// </summary>
public class EnterNameView : MonoBehaviour
{
	public InputField inputFieldName;

	public void OnOK() { throw new System.NotImplementedException(); }
}
