using UnityEngine;

/// <summary>
/// The menu scene's views.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager Instance;

	public HomeView homeView;
	public CarSelectionView carSelectionView;
}
