/*
 * Confirmation popup that either leaves the network room and returns to the UI scene, or hides
 * itself and the main popup.
 */
using UnityEngine;
using DG.Tweening;

public class PolicePopupConfirmation : MonoBehaviour
{
	public GameObject mainPopup;


    public void ShowView()
    {
		gameObject.SetActive (true);
    }

    public void HideView()
    {
		gameObject.SetActive (false);
    }

    public void OnMainMenu()
    {
        PhotonNetwork.LeaveRoom();
        // Restores normal game speed before the scene change, in case it was altered.
        Time.timeScale = 1;
        // The top bar's ShowView is passed as the callback for the fade to the UI scene.
        CommonUIManager.Instance.fadeView.ShowView(Enums.Scene.UI, CommonUIManager.Instance.topBarView.ShowView);
        HideView();
        GamePlayView.bannerAd.Hide();
    }

    public void OnContinue()
    {
        mainPopup.SetActive(false);
        HideView();
    }
}
