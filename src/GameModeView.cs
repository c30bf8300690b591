using UnityEngine;

/// <summary>
/// Offline or online play; online asks for sign-in (unless playing as guest) and a name.
/// </summary>
public class GameModeView : MonoBehaviour
{
	public AuthView authView;

	public void OnOfflineMode() { throw new System.NotImplementedException(); }
	public void OnOnlineMode() { throw new System.NotImplementedException(); }
	public void OnBack() { throw new System.NotImplementedException(); }
}
