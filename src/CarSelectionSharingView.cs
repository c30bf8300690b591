/*
 * Runs a share panel that posts a fresh screenshot of the game. Each time it is enabled, it hides
 * its own content, captures the whole screen at the end of the frame, and then shows the content
 * again. The share buttons send that texture with a localized message and link to Facebook, to an
 * Android share intent for Twitter, or to the Android Instagram manager. The result callbacks hide
 * the process view, show a message and pay 500 cash once per network. The ...CarSelection keys
 * that guard these payouts are separate from the follow panel's keys. The iOS handlers follow the
 * same once-per-network rule.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

public class CarSelectionSharingView : MonoBehaviour
{

	public GameObject facebookShareButton;

	void Awake()
	{
		// The Facebook button is hidden on wake, and no code here turns it back on.
		facebookShareButton.SetActive(false);
	}

	public GameObject shareContent;


	void OnEnable()
	{
		// The capture coroutine is started by name. The two subscriptions are undone in OnDisable.
		StartCoroutine("WaitAndTakeScreenShot");
		AndroidSocialGate.OnShareIntentCallback += AndroidSocialGate_OnShareIntentCallback;
		AndroidInstagramManager.OnPostingCompleteAction += OnPostingCompleteAction;
	}

	/// <summary>
	/// The process view is hidden first, whatever the result. Only Success pays, and only once,
	/// through the IsRewardedInstagramCarSelection key it shares with the intent callback and the
	/// iOS handler.
	/// </summary>
	void OnPostingCompleteAction(InstagramPostResult result)
	{
		CommonUIManager.Instance.processView.gameObject.SetActive(false);
		if (result == InstagramPostResult.Success)
		{
			Debug.Log("Posting Successful");
			CommonUIManager.Instance.messageView.ShowMessage("Post Successful");

			// The key stops repeat payouts.
			if (!ObscuredPrefs.HasKey("IsRewardedInstagramCarSelection"))
			{
				ObscuredPrefs.SetBool("IsRewardedInstagramCarSelection", true);
				DataManager.Instance.Cash += 500;
				CommonUIManager.Instance.topBarView.UpdateView();
			}
		}
		else
		{
			CommonUIManager.Instance.messageView.ShowMessage("Sorry ! \n Post Failed");
		}
	}

	/// <summary>
	/// The process view closes on every callback. A successful share is rewarded only when the
	/// package is the Twitter or Instagram Android app. A success from any other package shows no
	/// message and pays nothing.
	/// </summary>
	void AndroidSocialGate_OnShareIntentCallback(bool status, string package)
	{
        Debug.Log("[HandleOnShareIntentCallback] " + status + " " + package);
		CommonUIManager.Instance.processView.gameObject.SetActive(false);

		if (status)
		{
			// The static object.Equals call compares the two strings by value.
			if (Equals(package, "com.twitter.android"))
			{
				CommonUIManager.Instance.messageView.ShowMessage("Post Successful");

				if (!ObscuredPrefs.HasKey("IsRewardedTwitterCarSelection"))
				{
					ObscuredPrefs.SetBool("IsRewardedTwitterCarSelection", true);
					DataManager.Instance.Cash += 500;
					CommonUIManager.Instance.topBarView.UpdateView();
				}

			}
			else if (Equals(package, "com.instagram.android"))
			{

				CommonUIManager.Instance.messageView.ShowMessage("Post Successful");
				if (!ObscuredPrefs.HasKey("IsRewardedInstagramCarSelection"))
				{
					ObscuredPrefs.SetBool("IsRewardedInstagramCarSelection", true);
					DataManager.Instance.Cash += 500;
					CommonUIManager.Instance.topBarView.UpdateView();
				}
			}
		}
		else
		{
			CommonUIManager.Instance.messageView.ShowMessage("Sorry ! \n Post Failed");
		}

	}

	void OnDisable()
	{
		AndroidSocialGate.OnShareIntentCallback -= AndroidSocialGate_OnShareIntentCallback;
		AndroidInstagramManager.OnPostingCompleteAction -= OnPostingCompleteAction;
	}

	IEnumerator WaitAndTakeScreenShot()
	{
		// Hiding shareContent before waiting for the end of the frame keeps the panel's own
		// buttons out of the captured image.
		shareContent.SetActive(false);
		// ReadPixels has to run after the frame has rendered, which is why the capture waits for
		// the end of the frame.
		yield return new WaitForEndOfFrame();
		// The previous capture's texture is destroyed before a new one replaces the field, so
		// repeated opens do not pile up textures.
		if (screenShot != null)
			Destroy(screenShot);
		screenShot = new Texture2D(Screen.width, Screen.height);
		screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		// Apply uploads the pixels read into the texture so the share calls receive the captured
		// image.
		screenShot.Apply();

        shareContent.SetActive(true);
    }

	/// <summary>
	/// Holds the most recent capture. It is null until the first capture finishes after the panel
	/// is first enabled.
	/// </summary>
	public Texture2D screenShot;

	public void ShareOnFacebook()
	{
		NativeShareManager.Instance.ShareGamePlayScreenShotOnFacebook(DataManager.Instance.GetArabicOfShare(), "http://share.example/drift", screenShot);
	}

	public void ShareOnTwitter()
	{
		Debug.Log("Android Twitter Sharing");
		AndroidSocialGate.StartShareIntent(DataManager.Instance.GetArabicOfShare(), "http://share.example/drift", screenShot, "twi");
    }

	public void ShareOnInstagram()
	{
        Debug.Log("Android Instagram Sharing");
        // Instagram gets a single caption: the localized message, a newline, then the link.
        Singleton<AndroidInstagramManager>.Instance.Share(screenShot,DataManager.Instance.GetArabicOfShare()+" \n http://share.example/drift");
	}

	public void CancelSharing()
	{
		gameObject.SetActive(false);
	}



	/// <summary>
	/// Same once-only payout as the Android path, through the same IsRewardedInstagramCarSelection
	/// key.
	/// </summary>
	void IOSSocialManager_OnInstagramPostResult(SA.Common.Models.Result result)
	{
		if (result.IsSucceeded)
		{
			IOSNativePopUpManager.showMessage("Posting Instagram", "Post Success!");
			if (!ObscuredPrefs.HasKey("IsRewardedInstagramCarSelection"))
			{
				ObscuredPrefs.SetBool("IsRewardedInstagramCarSelection", true);
				DataManager.Instance.Cash += 500;
				CommonUIManager.Instance.topBarView.UpdateView();
			}
		}
		else
		{
			IOSNativePopUpManager.showMessage("Posting Instagram", "Post Failed :(");
		}
		CommonUIManager.Instance.processView.gameObject.SetActive(false);
	}

	/// <summary>
	/// Facebook's once-only payout is guarded by IsRewardedFBCarSelection.
	/// </summary>
	void IOSSocialManager_OnFacebookPostResult(SA.Common.Models.Result result)
	{

		if (result.IsSucceeded)
		{
			IOSNativePopUpManager.showMessage("Posting Facebook", "Post Success!");

			if (!ObscuredPrefs.HasKey("IsRewardedFBCarSelection"))
			{
				ObscuredPrefs.SetBool("IsRewardedFBCarSelection", true);
				DataManager.Instance.Cash += 500;
				CommonUIManager.Instance.topBarView.UpdateView();
			}

		}
		else
		{
			IOSNativePopUpManager.showMessage("Posting Facebook", "Post Failed :(");
		}

		CommonUIManager.Instance.processView.gameObject.SetActive(false);
	}

	/// <summary>
	/// Twitter's payout uses IsRewardedTwitterCarSelection, the same key the Android intent path
	/// checks.
	/// </summary>
	void IOSSocialManager_OnTwitterPostResult(SA.Common.Models.Result result)
	{
		if (result.IsSucceeded)
		{
			IOSNativePopUpManager.showMessage("Posting Twitter", "Post Success!");
			if (!ObscuredPrefs.HasKey("IsRewardedTwitterCarSelection"))
			{
				ObscuredPrefs.SetBool("IsRewardedTwitterCarSelection", true);
				DataManager.Instance.Cash += 500;
				CommonUIManager.Instance.topBarView.UpdateView();
			}

		}
		else
		{
			IOSNativePopUpManager.showMessage("Posting Twitter", "Post Failed ");
		}

		CommonUIManager.Instance.processView.gameObject.SetActive(false);
	}

}
