using UnityEngine;

/// <summary>
/// The cash effect of the HUD.
/// </summary>
public class CashFX : MonoBehaviour
{
	public void Show() { throw new System.NotImplementedException(); }
	public void Hide() { throw new System.NotImplementedException(); }
}
