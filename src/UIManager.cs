using UnityEngine;

/// <summary>
/// The menu scene's views.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager Instance;

	public HomeView homeView;
	public CarSelectionView carSelectionView;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Leaves the home view and the given mode view for car selection.
	/// </summary>
	public void OpenCarSelection(GameObject modeView)
	{
		CommonUIManager.Instance.fadeView.ShowView(new GameObject[] { carSelectionView.gameObject }, new GameObject[] { modeView, homeView.gameObject }, null);
	}
}
