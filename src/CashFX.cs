using UnityEngine;

/// <summary>
/// The HUD's cash effect.
/// </summary>
public class CashFX : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
