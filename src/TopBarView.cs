using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top bar with the player's cash and gold.
/// </summary>
public class TopBarView : MonoBehaviour
{
	public Text textCash;
	public Text textGold;
	public GameObject gameModeToggle;

	public void UpdateView() { throw new System.NotImplementedException(); }
	public void ShowView() { throw new System.NotImplementedException(); }
	public void HideView() { throw new System.NotImplementedException(); }
}
