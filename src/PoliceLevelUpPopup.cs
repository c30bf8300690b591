/*
 * Shows the chosen rank from DataManager's police levels until OK hides it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Announces a new police rank.
/// </summary>
public class PoliceLevelUpPopup : MonoBehaviour
{
	public Text textRank;

	public void ShowPopup(int rankIndex)
	{
		// Underscores in the enum name become spaces for display.
		textRank.text = DataManager.Instance.policeLevels.policeRanks[rankIndex].PoliceRankType.ToString().Replace('_', ' ');
		gameObject.SetActive(true);
	}

	public void OnOK()
	{
		gameObject.SetActive(false);
	}
}
