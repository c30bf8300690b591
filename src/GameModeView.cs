using UnityEngine;

/// <summary>
/// Offline or online play; online asks for sign-in (unless playing as guest) and a name.
/// </summary>
public class GameModeView : MonoBehaviour
{
	public AuthView authView;

	public void OnOfflineMode()
	{
		CommonUIManager.Instance.isOnlineMode = false;
		UIManager.Instance.OpenCarSelection(gameObject);
	}

	public void OnOnlineMode()
	{
		if (!DataManager.Instance.isPlayAsGuest)
		{
			authView.ShowView();
			return;
		}

		CommonUIManager.Instance.isOnlineMode = true;
		gameObject.SetActive(false);
		CommonUIManager.Instance.enterNameView.gameObject.SetActive(true);
	}
}
