/*
 * Rejects an empty name with a localized message; otherwise sets it as the Photon player name and
 * opens car selection.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks the online player's name before car selection.
/// </summary>
public class EnterNameView : MonoBehaviour
{
	public InputField inputFieldName;

	public void OnOK()
	{
		string playerName = inputFieldName.text;
		// Only an exactly empty string is refused, so a name made only of spaces passes.
		if (playerName == string.Empty)
		{
			CommonUIManager.Instance.messageView.ShowMessage(CommonUIManager.GetLocalizationString("Please enter your name.", "اكتب اسمك"));
			return;
		}

		PhotonNetwork.playerName = playerName;
		UIManager.Instance.OpenCarSelection(gameObject);
	}
}
