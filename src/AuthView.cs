/*
 * Shows and hides the authentication screen: sign-in and registration just hide it, while guest
 * play opens a confirmation panel whose yes choice hides everything, sets the guest flag and
 * starts online mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class AuthView : MonoBehaviour {

	public GameObject confirmationContent;

	public AuthView() {
	}

	public void ShowView() {
		this.gameObject.SetActive(true);
	}

	public void HideView() {
		this.gameObject.SetActive(false);
	}

	public void OnSignIN() {
		HideView();
	}

	public void OnRegistration() {
		HideView();
	}

	public void OnPlayAsGuest() {
		// The view stays open here; it only closes on the yes choice.
		confirmationContent.SetActive(true);
	}

	public void OnPlayAsGuestConfirmationYes() {
		confirmationContent.SetActive(false);
		HideView();

		DataManager.Instance.isPlayAsGuest = true;
		CommonUIManager.Instance.gameModeView.OnOnlineMode();
	}

	public void OnPlayAsGuestConfirmationNo() {
		confirmationContent.SetActive(false);
	}
}
