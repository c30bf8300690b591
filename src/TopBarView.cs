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

	void OnEnable()
	{
		UpdateView();
	}

	public void UpdateView()
	{
		textCash.text = DataManager.Instance.Cash.ToString();
		textGold.text = DataManager.Instance.Gold.ToString();
	}

	public void ShowView()
	{
		gameObject.SetActive(true);
	}

	public void HideView()
	{
		gameObject.SetActive(false);
	}
}
