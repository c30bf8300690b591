/*
 * Drives the in-game HUD. It animates the star, health and cash displays, shows drift-area notices
 * and police rank-up popups, captures and shares screenshots, and loads a top banner ad on start.
 * Awake publishes the view through the static Instance field. OnEnable and OnDisable attach and
 * detach its handlers on static events from the multiplayer, networking and sharing classes.
 * Sharing handlers check persisted prefs flags so each reward is paid once, adding cash through
 * UpdateSharingCash. WaitAndTakeScreenShot opens the share panel and pauses offline play, and
 * ShareScreenShot or CancelSharing closes it and restores currentTimeScale.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using SA.Common.Models;
using GoogleMobileAds.Api;
using System;

public class GamePlayView : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened view; the sharing handlers and other classes
    /// reach the HUD through it.
    /// </summary>
    public static GamePlayView Instance;

    public Text gamePlayNotificationText;

    public CreateDriftAreaPopup driftAreaPopup;

    public DeathView deathView;

    public PoliceLevelUpPopup policeLevelPopup;

    public Image imageStar;
    public Image imageHealth;

    [Header("Cash")]
    public Text textCash;
    public CashFX cashFX;
    public Text prefabCashMove;
    public RectTransform cashStart;
    public RectTransform cashEnd;
    public AnimationCurve cashMoveScale;
    public AnimationCurve cashMoveAlpha;
    public AnimationCurve cashMovePosition;

    public static GoogleMobileAdBanner bannerAli;

    /// <summary>
    /// Speed restored when the share panel closes; OnTimeToggle switches it between 1 and 0.25.
    /// </summary>
    public float currentTimeScale = 1f;
    public bool isPlayingPoliceSound = true;

    public GameObject shareScreenShotPanel;
    public GameObject facebookShareButton;	 

    /// <summary>
    /// Static, so it outlives this view; CreateBannnerAd destroys the banner held here before
    /// creating a new one, so a later Start does not leave the earlier banner loaded through this
    /// field.
    /// </summary>
    public static BannerView bannerAd;

    private void CreateBannnerAd()
    {
        string bannerId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
        if (bannerAd != null)
            bannerAd.Destroy();
        bannerAd = new BannerView(bannerId, AdSize.Banner, AdPosition.Top);

        // The request carries targeting data (gender, birthday, a child-directed flag set to false
        // and several keywords) and is loaded right after the banner is placed at the top of the
        // screen.
        AdRequest request = new AdRequest.Builder()
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1995, 08, 19))
            .TagForChildDirectedTreatment(false)
            .AddKeyword("Game")
            .AddKeyword("Car Racing")
            .AddKeyword("Car Driting")
            .AddKeyword("العاب")
            .AddKeyword("Drift")
            .AddKeyword("Need for speed")
            .Build();
        bannerAd.LoadAd(request);
    }
    private void Start()
    {
        CreateBannnerAd();
    }

    private void OnInAppRequest(string productId)
    {
        Debug.Log("In App Request for product Id: " + productId + " received");
        GoogleMobileAd.RecordInAppResolution(GADInAppResolution.GADInAppResolutionHandled);
    }

    private void Awake ()
    {
        Instance = this;

        // The Facebook share button is hidden as soon as the view wakes.
        facebookShareButton.SetActive (false);
    }

    private void OnDisable ()
    {
        // Mirrors OnEnable: the events are static, so without removing these handlers a disabled
        // or destroyed view would keep receiving callbacks.
        MultiplayerGameManager.onUserDataUpdate -= MultiplayerGameManager_onUserDataUpdate;
        PhotonNetworkManager.onDriftAreaCreate -= PhotonNetworkManager_onDriftAreaCreate;

        AndroidSocialGate.OnShareIntentCallback -= AndroidSocialGate_OnShareIntentCallback;

        AndroidInstagramManager.OnPostingCompleteAction -= OnPostingCompleteAction;
    }

    private void OnEnable ()
    {
        // The cash label is refreshed on each enable from the stored value, since it is not
        // updated while the view is off.
        textCash.text = DataManager.Instance.Cash.ToString();

        MultiplayerGameManager.onUserDataUpdate += MultiplayerGameManager_onUserDataUpdate;
        PhotonNetworkManager.onDriftAreaCreate += PhotonNetworkManager_onDriftAreaCreate;

        AndroidSocialGate.OnShareIntentCallback += AndroidSocialGate_OnShareIntentCallback;

        AndroidInstagramManager.OnPostingCompleteAction += OnPostingCompleteAction;
    }

    /// <summary>
    /// Advances the police rank by at most one step per user-data update. Example: with PoliceLevel
    /// 2, rank 3 unlocking at 50 catches and TotalPlayerCatch at 50, PoliceLevel becomes 3 and the
    /// popup shows rank 3; with 49 catches, only the requirement is logged.
    /// </summary>
    void MultiplayerGameManager_onUserDataUpdate (FireBaseData data)
    {
        int currentRankIndex = DataManager.Instance.PoliceLevel;
        // At the last rank index there is no next rank, so the method stops before indexing past
        // the list.
        if(currentRankIndex == DataManager.Instance.policeLevels.policeRanks.Count - 1)
        {
            return;
        }
        int nextRankIndex = currentRankIndex + 1;
        
        if(DataManager.Instance.policeLevels.policeRanks[nextRankIndex].UnlockAtCatchCount <= DataManager.Instance.TotalPlayerCatch)
        {
            // Level Up Notify
            DataManager.Instance.PoliceLevel += 1;

            policeLevelPopup.ShowPopup(nextRankIndex);
        }
        else{
            Debug.Log("Require Catch : " + DataManager.Instance.policeLevels.policeRanks[nextRankIndex].UnlockAtCatchCount + " , Current Catch : " + DataManager.Instance.TotalPlayerCatch);
        }
    }

    private void IOSSocialManager_OnInstagramPostResult (Result result)
    {
        if (result.IsSucceeded)
        {
            IOSNativePopUpManager.showMessage ("Posting Instagram", "Post Success!");

            // The key's presence marks the reward as already paid, so the 500 cash is granted only
            // on the first successful post.
            if(!ObscuredPrefs.HasKey("IsRewardedInstgramGamePlay"))
            {
                ObscuredPrefs.SetBool("IsRewardedInstgramGamePlay",true);
                Instance.UpdateSharingCash (500);
                CommonUIManager.Instance.topBarView.UpdateView ();
            }
        }
        else
        {
            IOSNativePopUpManager.showMessage ("Posting Instagram", "Post Failed :(");
        }

        // The busy indicator is hidden whether the post succeeded or failed.
        CommonUIManager.Instance.processView.gameObject.SetActive (false); 
    }

    private void OnPostingCompleteAction(InstagramPostResult result)
    {
        CommonUIManager.Instance.processView.gameObject.SetActive (false);
        if(result == InstagramPostResult.Success)
        {
            Debug.Log ("Posting Successful");

            CommonUIManager.Instance.messageView.ShowMessage ("Post Successful");
            if(!ObscuredPrefs.HasKey("IsRewardedInstgramGamePlay"))
            {
                ObscuredPrefs.SetBool("IsRewardedInstgramGamePlay",true);
                Instance.UpdateSharingCash (500);
                CommonUIManager.Instance.topBarView.UpdateView ();
            }
        }
        else
        {
			CommonUIManager.Instance.messageView.ShowMessage ("Sorry ! \n Post Failed");
        }
    }
        

    /// <summary>
    /// Only a successful share through the Twitter package gets a message and a reward. A
    /// successful share through any other package does nothing beyond hiding the busy indicator.
    /// </summary>
    private void AndroidSocialGate_OnShareIntentCallback (bool status, string package)
    {
        Debug.Log ("[HandleOnShareIntentCallback] "+status + " "+package);

        CommonUIManager.Instance.processView.gameObject.SetActive (false);
        if(status)
        {
            if (package.Equals ("com.twitter.android"))
            {
                CommonUIManager.Instance.messageView.ShowMessage ("Post Successful");
                // The iOS Twitter handler checks this same key, so both paths share one reward.
                if(!ObscuredPrefs.HasKey("IsRewardedTwitterGamePlay"))
                {
                    ObscuredPrefs.SetBool("IsRewardedTwitterGamePlay",true);
                    Instance.UpdateSharingCash (500);
                    CommonUIManager.Instance.topBarView.UpdateView ();
                }
            }
        }
        else
        {
            CommonUIManager.Instance.messageView.ShowMessage ("Sorry ! \n Post Failed");
        }
    }

    private void PhotonNetworkManager_onDriftAreaCreate (string createrName)
    {
        gamePlayNotificationText.gameObject.SetActive (true);
        gamePlayNotificationText.text = createrName + " created drift area.";
        // Stopping by name before restarting resets the 3-second timer, so a new notice stays
        // visible for its full time instead of being hidden by the earlier timer. Stopping by name
        // only affects coroutines started by name, which is why the string form is used for both
        // calls.
        StopCoroutine ("ShowNotifcationAndDeactive");
        StartCoroutine ("ShowNotifcationAndDeactive");
    }

    IEnumerator ShowNotifcationAndDeactive ()
    {
        yield return new WaitForSeconds (3f);
        gamePlayNotificationText.gameObject.SetActive (false);
    }

    private void IOSSocialManager_OnFacebookPostResult (Result result)
    {
        if (result.IsSucceeded)
        {
            IOSNativePopUpManager.showMessage ("Posting Facebook", "Post Success!");

            if(!ObscuredPrefs.HasKey("IsRewardedFBGamePlay"))
            {
                ObscuredPrefs.SetBool("IsRewardedFBGamePlay",true);
                Instance.UpdateSharingCash (500);
                CommonUIManager.Instance.topBarView.UpdateView ();
            }
        }
        else
        {
            IOSNativePopUpManager.showMessage ("Posting Facebook", "Post Failed :(");
        }

        CommonUIManager.Instance.processView.gameObject.SetActive (false); 
    }

    private void IOSSocialManager_OnTwitterPostResult (Result result)
    {
        if (result.IsSucceeded)
        {
            IOSNativePopUpManager.showMessage ("Posting Twitter", "Post Success!");

            if(!ObscuredPrefs.HasKey("IsRewardedTwitterGamePlay"))
            {
                ObscuredPrefs.SetBool("IsRewardedTwitterGamePlay",true);
                Instance.UpdateSharingCash (500);
                CommonUIManager.Instance.topBarView.UpdateView ();
            }
        }
        else
        {
            IOSNativePopUpManager.showMessage ("Posting Twitter", "Post Failed ");
        }

        CommonUIManager.Instance.processView.gameObject.SetActive (false); 
    }

    public void SetStar (int star)
    {
        // Stars are clamped to 0..5 and mapped to a fill fraction: 3 gives 0.6, and 7 gives 1.
        StartCoroutine (FillAmoundAnimate (imageStar, Mathf.Clamp (star, 0, 5) / 5f));
    }

    public void SetHealthBar (int health)
    {
        // Health is read on a 0..100 scale, so 75 gives a fill of 0.75.
        StartCoroutine (FillAmoundAnimate (imageHealth, health / 100f));
    }

    /// <summary>
    /// Two independent coroutines run here. The label counts from start to end, while a floating
    /// delta of end minus start moves from cashStart to cashEnd; for example, 150 to 400 shows
    /// +250.
    /// </summary>
    public void ShowCashAnimation (int start, int end)
    {
        StartCoroutine (CashTextAnim (start, end));
        StartCoroutine (CashMoveAnim (end - start));
    }

    /// <summary>
    /// Changes the stored cash and writes the label directly, without the counting animation.
    /// </summary>
    public void UpdateSharingCash (int cashUpdate)
    {
        DataManager.Instance.Cash += cashUpdate;
        textCash.text = DataManager.Instance.Cash.ToString ();
    }

    public void OnScreenCapture ()
    {
        StartCoroutine ("WaitAndTakeScreenShot");
    }

    public Texture2D screenShot;

    IEnumerator WaitAndTakeScreenShot ()
    {
        // ReadPixels must run after rendering finishes, so the capture waits for the end of the
        // frame; reading earlier would copy an incomplete image.
        yield return new WaitForEndOfFrame ();
        // The previous capture is destroyed first, because a Texture2D is a native object that is
        // not freed by garbage collection.
        if (screenShot != null)
            Destroy (screenShot);
        screenShot = new Texture2D (Screen.width, Screen.height);
        screenShot.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
        screenShot.Apply ();
        yield return new WaitForEndOfFrame ();

        shareScreenShotPanel.SetActive (true);

        // Offline play freezes while the panel is open; online play is left running.
        if (!CommonUIManager.Instance.isOnlineMode)
        {
            Time.timeScale = 0;
        }
    }

    public void ShareScreenShot ()
    {
        Debug.Log ("Share");

        // Restores the speed saved in currentTimeScale (1 or 0.25) rather than forcing 1.
        Time.timeScale = currentTimeScale;

        shareScreenShotPanel.SetActive (false);

        NativeShareManager.Instance.ShareScreenShotWithoutCallback ("Share", "Imatge To Share", screenShot);
    }

    public void ShareOnFacebook ()
    {
        NativeShareManager.Instance.ShareGamePlayScreenShotOnFacebook ( DataManager.Instance.GetArabicOfShare ()  ,"http://share.example/game" ,screenShot);	
    }

    public void ShareOnTwitter ()
    {
        Debug.Log ("Android Twitter Sharing");
        AndroidSocialGate.StartShareIntent (DataManager.Instance.GetArabicOfShare () , "http://share.example/game", screenShot,"twi");
    }

    public void ShareOnInstagram ()
    {
        Debug.Log ("Android Instagram Sharing");
        AndroidInstagramManager.Instance.Share (screenShot, DataManager.Instance.GetArabicOfShare () + " \n http://share.example/game");
    }

    public void CancelSharing ()
    {
        Time.timeScale = currentTimeScale;
        shareScreenShotPanel.SetActive (false);
    }

    public void OnTimeToggle ()
    {
        // 1 becomes 0.25, and 0.25 or any other value becomes 1.
        currentTimeScale = currentTimeScale != 1f ? 1f : 0.25f;

        Time.timeScale = currentTimeScale;
    }

    public void OnShare ()
    {
       
    }

    public Image policeSoundImage;
    public Sprite policeSoundOnSprite;
    public Sprite policeSoundOffSprite;
    public void OnPoliceSoundToggle ()
    {
        isPlayingPoliceSound = !isPlayingPoliceSound;
        policeSoundImage.sprite = isPlayingPoliceSound ? policeSoundOnSprite : policeSoundOffSprite;

        // Other listeners learn the new state through PoliceSound's static raise method.
        PoliceSound.RaiseOnPoliceSoundToggle(isPlayingPoliceSound);
    }

    /// <summary>
    /// Moves the fill from its current amount to end in about half a second, since rate 2 brings i
    /// to 1 after 0.5 s of scaled time. It uses Time.deltaTime, so a time scale of 0 freezes it.
    /// The final assignment sets the exact target after the loop.
    /// </summary>
    IEnumerator FillAmoundAnimate (Image img, float end)
    {
        float i = 0;
        float rate = 2;
        float start = img.fillAmount;

        while (i < 1)
        {
            i += Time.deltaTime * rate;
            img.fillAmount = Mathf.Lerp (start, end, i);

            yield return null;
        }

        img.fillAmount = end;
    }

    /// <summary>
    /// The count takes about two seconds at rate 0.5, and the cash effect then stays up two more
    /// seconds before hiding. Mathf.Lerp clamps i, so the last frame shows exactly end.
    /// </summary>
    IEnumerator CashTextAnim (int start, int end)
    {
        cashFX.Show ();

        float i = 0;
        float rate = 0.5f;

        while (i < 1)
        {
            i += Time.deltaTime * rate;
            textCash.text = ((int)Mathf.Lerp (start, end, i)) + string.Empty;

            yield return null;
        }

        yield return new WaitForSeconds (2);

        cashFX.Hide ();
    }

    IEnumerator CashMoveAnim (int value)
    {
        // A clone of the template is parented beside it with worldPositionStays false, so it keeps
        // the template's local layout; it is destroyed when the motion ends.
        Text t = Instantiate (prefabCashMove);
        t.gameObject.SetActive (true);
        t.rectTransform.SetParent (prefabCashMove.transform.parent, false);

        // Positive values need an explicit plus. Negative ones already format with a minus, and
        // zero shows as 0.
        if (value > 0)
        {
            t.text = "+" + value;
        }
        else
        {
            t.text = string.Empty + value;
        }

        Color c = t.color;

        float i = 0;
        float rate = 0.5f;

        while (i < 1)
        {
            i += Time.deltaTime * rate;
            // The curves reshape progress over about two seconds. Vector3.Lerp and Mathf.Lerp
            // clamp their factor, so any curve output outside 0..1 is held at the ends.
            t.rectTransform.position = Vector3.Lerp (cashStart.position, cashEnd.position, cashMovePosition.Evaluate (i));
            t.rectTransform.localScale = Vector3.Lerp (Vector3.zero, Vector3.one, cashMoveScale.Evaluate (i));
            c.a = Mathf.Lerp (0, 1, cashMoveAlpha.Evaluate (i));
            t.color = c;

            yield return null;
        }

        Destroy (t.gameObject);
    }
}
