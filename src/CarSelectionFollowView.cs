/*
 * Drives a "follow us" panel that pays in-game cash for social actions. While enabled, it listens
 * for iOS post results and adds 500 cash for each successful post. Each Follow button always opens
 * the network's page, but only the first press per network stores an ObscuredPrefs flag, adds 1000
 * cash, refreshes the top bar and recomputes the title. The title offers the reward until all four
 * flags exist. Its text is English when that is the current language, and otherwise Arabic shaped
 * by ArabicFixer.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionFollowView : MonoBehaviour
{

	/// <summary>
	/// Every handler added here is removed again in OnDisable, so results reach this panel only
	/// while it is shown. The title is recomputed on each show, so flags set elsewhere are picked
	/// up.
	/// </summary>
	void OnEnable()
	{
		IOSSocialManager.OnTwitterPostResult += IOSSocialManager_OnTwitterPostResult;
		IOSSocialManager.OnFacebookPostResult += IOSSocialManager_OnFacebookPostResult;
		IOSSocialManager.OnInstagramPostResult += IOSSocialManager_OnInstagramPostResult;

		SetFollowUsTitle();
	}




	/// <summary>
	/// Removes the same three handlers that OnEnable added. Without this, a hidden or destroyed
	/// panel would keep getting post results and paying cash.
	/// </summary>
	void OnDisable()
	{

		IOSSocialManager.OnTwitterPostResult -= IOSSocialManager_OnTwitterPostResult;
		IOSSocialManager.OnFacebookPostResult -= IOSSocialManager_OnFacebookPostResult;
		IOSSocialManager.OnInstagramPostResult -= IOSSocialManager_OnInstagramPostResult;
	}


	void SetFollowUsTitle()
	{
		// The reward wording stays until the Facebook, YouTube, Twitter and Instagram keys all exist.
		if (!ObscuredPrefs.HasKey("IsRewardedFB") ||
			!ObscuredPrefs.HasKey("IsRewardedYoutube") ||
			!ObscuredPrefs.HasKey("IsRewardedTwitter") ||
			!ObscuredPrefs.HasKey("IsRewardedInstagram"))
		{
			carSelectionFollowText.text = GetFollowAndRewardText();
		}
		else
		{
			carSelectionFollowText.text = GetFollowText();
		}
	}

	/// <summary>
	/// Any language other than exactly "English" gets the Arabic text, run through ArabicFixer.Fix
	/// so it displays correctly.
	/// </summary>
	string GetFollowText()
	{
		if (I2.Loc.LocalizationManager.CurrentLanguage == "English")
		{
			return "Follow US";
		}
		return ArabicSupport.ArabicFixer.Fix("تابعنا هنا");
	}


	string GetFollowAndRewardText()
	{
		if (I2.Loc.LocalizationManager.CurrentLanguage == "English")
		{
			return "Follow US And get 1000 coins.";
		}
		return ArabicSupport.ArabicFixer.Fix("تابعنا هنا ونجيب لك ١٠٠٠ هدية لكل شبكة");
	}




	/// <summary>
	/// No once-only flag guards this payout, so each successful Instagram post adds 500 cash.
	/// Success or failure, the shared process view is hidden at the end.
	/// </summary>
	void IOSSocialManager_OnInstagramPostResult(SA.Common.Models.Result result)
	{
		if (result.IsSucceeded)
		{
			IOSNativePopUpManager.showMessage("Posting Instagram", "Post Success!");

			DataManager.Instance.Cash += 500;
			CommonUIManager.Instance.topBarView.UpdateView();
		}
		else
		{
			IOSNativePopUpManager.showMessage("Posting Instagram", "Post Failed :(");
		}
		CommonUIManager.Instance.processView.gameObject.SetActive(false);
	}

	/// <summary>
	/// Same pattern as the Instagram handler: 500 cash per successful post, then the process view
	/// is hidden.
	/// </summary>
	void IOSSocialManager_OnFacebookPostResult(SA.Common.Models.Result result)
	{

		if (result.IsSucceeded)
		{
			IOSNativePopUpManager.showMessage("Posting Facebook", "Post Success!");

			DataManager.Instance.Cash += 500;
			CommonUIManager.Instance.topBarView.UpdateView();
		}
		else
		{
			IOSNativePopUpManager.showMessage("Posting Facebook", "Post Failed :(");
		}

		CommonUIManager.Instance.processView.gameObject.SetActive(false);
	}

	void IOSSocialManager_OnTwitterPostResult(SA.Common.Models.Result result)
	{
		if (result.IsSucceeded)
		{
			IOSNativePopUpManager.showMessage("Posting Twitter", "Post Success!");
			DataManager.Instance.Cash += 500;
			CommonUIManager.Instance.topBarView.UpdateView();
		}
		else
		{
			IOSNativePopUpManager.showMessage("Posting Twitter", "Post Failed ");
		}

		CommonUIManager.Instance.processView.gameObject.SetActive(false);
	}



	public void FollowOnFacebook()
	{
		// The page opens on every press. The key is written before the cash is added, so a second
		// press skips the whole block. Example: cash 200 becomes 1200 on the first press and stays
		// 1200 on the second.
		Application.OpenURL("https://www.facebook.com/VelneVelStudio/");
		if (!ObscuredPrefs.HasKey("IsRewardedFB"))
		{
			ObscuredPrefs.SetBool("IsRewardedFB", true);
			DataManager.Instance.Cash += 1000;
			CommonUIManager.Instance.topBarView.UpdateView();
			// Once this is the last of the four keys to be set, the label switches to the plain
			// follow text.
			SetFollowUsTitle();
		}
	}

	public void FollowOnYoutube()
	{
        Application.OpenURL("https://www.youtube.com/VelneVel1");
        if (!ObscuredPrefs.HasKey("IsRewardedYoutube"))
		{
			ObscuredPrefs.SetBool("IsRewardedYoutube", true);
			DataManager.Instance.Cash += 1000;
			CommonUIManager.Instance.topBarView.UpdateView();
			SetFollowUsTitle();
		}
	}

	public void FollowOnTwitter()
	{
		Application.OpenURL("https://twitter.com/quavizo");
		if (!ObscuredPrefs.HasKey("IsRewardedTwitter"))
		{
			ObscuredPrefs.SetBool("IsRewardedTwitter", true);
			DataManager.Instance.Cash += 1000;
			CommonUIManager.Instance.topBarView.UpdateView();
			SetFollowUsTitle();
		}
	}

	public void FollowOnInstagram()
	{
		Application.OpenURL("https://www.instagram.com/quavizo/");
		if (!ObscuredPrefs.HasKey("IsRewardedInstagram"))
		{
			ObscuredPrefs.SetBool("IsRewardedInstagram", true);
			DataManager.Instance.Cash += 1000;
			CommonUIManager.Instance.topBarView.UpdateView();
			SetFollowUsTitle();
		}

	}

	/// <summary>
	/// Only hides the panel, and OnDisable then drops the subscriptions.
	/// </summary>
	public void CancelFollowing()
	{
		gameObject.SetActive(false);
	}


	/// <summary>
	/// Label that SetFollowUsTitle writes to. It must be assigned before the first OnEnable, which
	/// uses it straight away.
	/// </summary>
	public Text carSelectionFollowText;

}
