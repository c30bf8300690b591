using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Announces a new police rank.
/// </summary>
public class PoliceLevelUpPopup : MonoBehaviour
{
	public Text textRank;

	public void ShowPopup(int rankIndex) { throw new System.NotImplementedException(); }
	public void OnOK() { throw new System.NotImplementedException(); }
}
