/*
 * Runs the car selection screen. It keeps currentCarIndex into carResourcesNames, instantiates the
 * matching prefab from Resources for display, and chooses one action button (play, video ad,
 * follow or unlock) for that car. Tuning mode swaps the arrow and bottom controls for tuning
 * buttons and shows one sub-view with its marker at a time. On exit it saves the car info to
 * DataManager, and before play it copies the car's look onto the game prefab. It also loads
 * interstitial and rewarded ads, and a finished rewarded video leads to OnPlay. Instance is set in
 * Awake for access from other code.
 */
using System.Collections.Generic;
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using I2.Loc;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;



public class CarSelectionView : MonoBehaviour
{

	public InterstitialAd interstitial;

	void Awake()
	{
		// Instance is set before anything else. The scene-0 load below does not return early, so
		// the ad setup after it still runs.
		Instance = this;

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		if (DataManager.Instance == null)
		{
			Application.LoadLevel(0);
		}
		CreateIntertitialAndLoad();
		CreateRewardedAndLoad();
	}




	/// <summary>
	/// Every closed interstitial starts a new load, so the next ShowIntertitial has an ad ready.
	/// </summary>
	void Interstitial_OnAdClosed(object sender, System.EventArgs e)
	{
		LoadIntertitialAd();
	}

	private void CreateIntertitialAndLoad()
	{

		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

		interstitial = new InterstitialAd(adUnitId);
		interstitial.OnAdClosed += Interstitial_OnAdClosed;
		LoadIntertitialAd();
	}

	public RewardBasedVideoAd rewardBasedVideo;

	private void CreateRewardedAndLoad()
	{

		// RewardBasedVideoAd.Instance is a shared singleton that outlives this view, which is why
		// OnDestroy removes the handler.
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdClosed += RewardBasedVideo_OnAdClosed;
		LoadRewardedVideoAd();
	}

	void OnDestroy()
	{
		rewardBasedVideo.OnAdClosed -= RewardBasedVideo_OnAdClosed;
	}

	/// <summary>
	/// Only OnAdClosed is handled, so closing the rewarded video starts play whether or not the
	/// reward was earned. A fresh ad is then loaded.
	/// </summary>
	void RewardBasedVideo_OnAdClosed(object sender, System.EventArgs e)
	{
		OnPlay();
		LoadRewardedVideoAd();
	}

	/// <summary>
	/// If no ad is loaded, this only requests one, and the player has to trigger it again.
	/// </summary>
	void ShowRewardedVideo()
	{
		if (rewardBasedVideo != null)
		{
			if (rewardBasedVideo.IsLoaded())
			{
				Debug.Log("Admob Rewarded Video Show");
				rewardBasedVideo.Show();
			}
			else
			{
				LoadRewardedVideoAd();
			}
		}
	}

	public void ShowIntertitial()
	{
		if (interstitial != null)
		{
			if (interstitial.IsLoaded())
			{
				Debug.Log("Admob intertitial show");
				interstitial.Show();
			}
			else
			{
				Debug.Log("No Admob intertitial");
				LoadIntertitialAd();
			}
		}
	}

	/// <summary>
	/// Both ad types use this request, with the same targeting and keywords.
	/// </summary>
	private AdRequest GetAdRequest()
	{

		return new AdRequest.Builder()
			.SetGender(Gender.Male)
			.SetBirthday(new System.DateTime(1995, 8, 19))
			.TagForChildDirectedTreatment(false)
			.AddKeyword("Game")
			.AddKeyword("Car Racing")
			.AddKeyword("Car Driting")
			.AddKeyword("العاب")
			.AddKeyword("Drift")
			.AddKeyword("Need for speed")
			.Build();
	}

	private void LoadIntertitialAd()
	{

		interstitial.LoadAd(GetAdRequest());
	}
	private void LoadRewardedVideoAd()
	{

		string adUnitId = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";


		rewardBasedVideo.LoadAd(GetAdRequest(), adUnitId);
	}

	public static CarSelectionView Instance;
	public List<string> carResourcesNames;
	public SelectionCar selectionCar;
	public int currentCarIndex;

	[Space]
	public GameObject goTuningButtons;
	public GameObject leftArrowButton;
	public GameObject rigthArrowButton;
	public GameObject goBottom;
	public GameObject goPlayButton;
	public GameObject unlockButton;
	public GameObject videoAdButton;
	public GameObject followButton;

	[Space]
	public GameObject goMarkerWriting;
	public GameObject goMarkerPaint;
	public GameObject goMarkerWheels;
	public GameObject goMarkerPoster;
	public GameObject goMarkerTurbo;
	public GameObject goMarkerSuspension;



	[Space]

	public ShowcaseCamera showcaseCamera;

	public WritingView writingView;
	public PaintView paintView;
	public WheelsView wheelsView;
	public PosterView posterView;
	public TurboView turboView;
	public SuspensionView suspensionView;

	public CarSelectionSharingView carSharingView;
	public CarSelectionFollowView carSelectionFollowView;


	public GameObject rateUsButton;
	public GameObject rateUsPanel;
	public GameObject chartBoost;
	public GameObject playerTogglePanel;

	/// <summary>
	/// Prices indexed by currentCarIndex. Example: index 7 costs 13999, and an entry of 0 passes
	/// any cash check.
	/// </summary>
	List<int> carsPrices = new List<int>()
	{
		0,0,0,0,0,0,10500,13999,19999,40000,50000,80000,30000,70000,0,0,0,0,0,0,0,0,0
	};


	void Start()
	{
		 
		ShowIntertitial();
	}

	void OnInAppRequest(string productId)
	{

	}

	/// <summary>
	/// Restores the last chosen car from DataManager, spawns it and picks its action button each
	/// time the screen shows.
	/// </summary>
	void OnEnable()
	{
		playerTogglePanel.SetActive(true);
		goTuningButtons.SetActive(false);
		currentCarIndex = DataManager.Instance.SelectedCarIndex;
		LoadSelectedCar();
		SetPlayOrUnlockButton(true);

		CommonUIManager.Instance.topBarView.gameModeToggle.SetActive(true);
		SetRateUsButton();
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

    }

	void OnDisable()
	{
		// The null check lets this run safely if the top bar has already been torn down.
		if (CommonUIManager.Instance.topBarView != null)
		{
			CommonUIManager.Instance.topBarView.gameModeToggle.SetActive(false);
		}
	}


	/// <summary>
	/// The rate button shows only while the IsRated key is absent.
	/// </summary>
	public void SetRateUsButton()
	{
		rateUsButton.SetActive(false);

		if (!ObscuredPrefs.HasKey("IsRated"))
		{
			rateUsButton.SetActive(true);
		}
	}


	/// <summary>
	/// Stores IsRated and re-runs SetRateUsButton, so the button is hidden and this 1000-cash
	/// reward is not offered again. It then opens both store pages.
	/// </summary>
	public void OnRateUS()
	{

		rateUsPanel.SetActive(false);
		ObscuredPrefs.SetBool("IsRated", true);
		SetRateUsButton();
		DataManager.Instance.Cash += 1000;
		CommonUIManager.Instance.topBarView.UpdateView();

		Application.OpenURL("http://play.google.com/store/apps/details?id=com.quavizo.LegendOfDrift");
		Application.OpenURL("itunes.apple.com/app/id0000000000");
	}


	public void OnRateButton()
	{
		rateUsPanel.SetActive(true);
	}




	public void OnUnlockCar()
	{

		string title = ArabicFixer.Fix("");
		// The text is built from the current price. Example: English at index 6 gives "You need
		// 10500 Cash To Unlock Car. ".
		string description = GetLocalizationString("You need ", "") + carsPrices[currentCarIndex] + GetLocalizationString(" Cash To Unlock Car. ", "لفتح السيارة");


		CommonUIManager.Instance.popUpView.ShowPopUp(new PopUpDetail()
		{
			title = string.Empty + GetLocalizationString("Unlock Car", "دق الموتر"),
			discription = description,
			positiveAction = UnlockCar,
			positiveButtonText = GetLocalizationString("Unlock", "فتح الموتر"),
			negativeButtonText = GetLocalizationString("No", "لا"),
			negativeAction = NoUnlcok,

		});
	}


	/// <summary>
	/// English is returned as is when that is the current language. Any other language gets the
	/// Arabic word shaped by ArabicFixer. The method is static so other screens can call it.
	/// </summary>
	public static string GetLocalizationString(string englishWord, string arabicWord)
	{
		if (LocalizationManager.CurrentLanguage == "English")
		{
			return englishWord;
		}
		return ArabicFixer.Fix(arabicWord);
	}

	public void NoUnlcok()
	{
		CommonUIManager.Instance.popUpView.HidePopUp();
	}

	public void UnlockCar()
	{
		// Example: with cash 12000 at index 6 (price 10500), the car unlocks and 1500 remains.
		// With too little cash, the shop opens and the popup closes instead.
		if (DataManager.Instance.Cash >= carsPrices[currentCarIndex])
		{
			DataManager.Instance.Cash -= carsPrices[currentCarIndex];
			DataManager.Instance.UnlockCar(currentCarIndex);
			CommonUIManager.Instance.topBarView.UpdateView();
			CommonUIManager.Instance.popUpView.HidePopUp();
			SetPlayOrUnlockButton(true);

		}
		else
		{

			CommonUIManager.Instance.OpenShopView();
			CommonUIManager.Instance.popUpView.HidePopUp();
		}

	}


	public void OnWatchAdAndPlay()
	{
		ShowRewardedAd();
	}


	public void OnEnterToTuning()
	{
		leftArrowButton.SetActive(false);
		rigthArrowButton.SetActive(false);
		goBottom.SetActive(false);
		goTuningButtons.SetActive(true);
		// Passing false clears all action buttons while tuning.
		SetPlayOrUnlockButton(false);
	}

	public void OnExitFromTuning()
	{
		playerTogglePanel.SetActive(true);
		showcaseCamera.enabled = true;
		// Car info is saved before the normal controls return, so any tuning changes are stored.
		SaveCarInfo();
		SetArrowButtons();
		goBottom.SetActive(true);
		goTuningButtons.SetActive(false);
		SetPlayOrUnlockButton(true);
	}

	public void SaveCarInfo()
	{
		DataManager.Instance.SetCarInfo(selectionCar.info);
	}


	public void FollowOnInstagram()
	{
		// Sets followRequest and stores CarUnlocked_19 once, then leaves the app. When the app
		// resumes, OnApplicationPause refreshes the action button.
		followRequest = true;
		if (!ObscuredPrefs.HasKey("CarUnlocked_19"))
		{
			ObscuredPrefs.SetBool("CarUnlocked_19", true);
		}
		Application.OpenURL("instagram://user?username=QUAVIZO");
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// Acts only on a resume (pauseStatus false) that follows a follow request, and clears the
		// flag so it runs once.
		if (!pauseStatus && followRequest)
		{
			SetPlayOrUnlockButton(true);
			followRequest = false;
		}
	}

	bool followRequest;
	bool isPlayRequest;

	/// <summary>
	/// DeactiveAll runs first, so at most one action button shows. Checks run in order: unlocked
	/// cars get play, listed indexes get the video ad, index 19 gets follow, and the rest get
	/// unlock. Example: a locked car at index 11 gets the video ad button, not unlock.
	/// </summary>
	public void SetPlayOrUnlockButton(bool active)
	{
		DeactiveAll();
		if (active)
		{

			if (DataManager.Instance.IsCarUnlocked(currentCarIndex))
			{
				goPlayButton.SetActive(true);
			}
			else if (currentCarIndex == 3 || currentCarIndex == 4 || currentCarIndex == 5 || currentCarIndex == 11 || currentCarIndex == 14 || currentCarIndex == 16 || currentCarIndex == 17 || currentCarIndex == 18 || currentCarIndex == 21 || currentCarIndex == 22||currentCarIndex == 23||currentCarIndex==24)
			{
				videoAdButton.SetActive(true);
			}
			else if (currentCarIndex == 19)
			{
				followButton.SetActive(true);
			}
			else
			{
				unlockButton.SetActive(true);
			}
		}
	}
	void DeactiveAll()
	{
		goPlayButton.SetActive(false);
		unlockButton.SetActive(false);
		videoAdButton.SetActive(false);
		followButton.SetActive(false);
	}


	void HideAllMarker()
	{
		goMarkerWriting.SetActive(false);
		goMarkerPaint.SetActive(false);
		goMarkerWheels.SetActive(false);
		goMarkerPoster.SetActive(false);
		goMarkerTurbo.SetActive(false);
		goMarkerSuspension.SetActive(false);
	}


	void HideAllView()
	{
		writingView.gameObject.SetActive(false);
		paintView.gameObject.SetActive(false);
		wheelsView.gameObject.SetActive(false);
		posterView.gameObject.SetActive(false);
		turboView.gameObject.SetActive(false);
		suspensionView.gameObject.SetActive(false);
	}

	void SetArrowButtons()
	{
		leftArrowButton.SetActive(true);
		rigthArrowButton.SetActive(true);
	}

	/// <summary>
	/// The old display car is destroyed first. The index and resource name are then written to
	/// DataManager, and the new car spawns at (0, 2, 0) with its stored info applied.
	/// </summary>
	void LoadSelectedCar()
	{
		if (selectionCar != null)
		{
			Destroy(selectionCar.gameObject);
			Resources.UnloadUnusedAssets();
		}
		DataManager.Instance.SelectedCarIndex = currentCarIndex;
		DataManager.Instance.SelectedCar = carResourcesNames[currentCarIndex];
		GameObject carObject = Instantiate(Resources.Load("CarSelection/" + carResourcesNames[currentCarIndex]) as GameObject,
										   new Vector3(0, 2, 0), Quaternion.identity);
		selectionCar = carObject.GetComponent<SelectionCar>();
		selectionCar.SetCarInfo(DataManager.Instance.GetCarInfo(currentCarIndex));

		SetArrowButtons();


	}




	public void OnShare()
	{
		carSharingView.gameObject.SetActive(true);
	}
	public void OnFollow()
	{
		carSelectionFollowView.gameObject.SetActive(true);
	}

	public void ApplyToGameCar()
	{
		// The setters are called on the prefab asset loaded from Cars/, not on a spawned instance.
		GameObject prefab = Resources.Load<GameObject>("Cars/" + carResourcesNames[currentCarIndex]);
		GameCar gameCar = prefab.GetComponent<GameCar>();
		gameCar.SetWriting(selectionCar.textWriting.text, selectionCar.textWriting.color);
		gameCar.SetPainting(selectionCar.goBody.GetComponent<MeshRenderer>().material.color);
		gameCar.SetPoster(selectionCar.imageFront.sprite, selectionCar.imageBack.sprite, selectionCar.imageLeft.sprite, selectionCar.imageRight.sprite);

		gameCar.SetSuspensions(selectionCar.info);


	}

	public void OnPlay()
	{

		// The look is copied onto the game prefab before PlayGame starts the game.
		ApplyToGameCar();


		CommonUIManager.Instance.PlayGame();

	}

	public void OnLeftArrow()
	{

		// Wraps around. Example: with 23 names, left from index 0 goes to 22.
		if (currentCarIndex == 0)
		{
			currentCarIndex = carResourcesNames.Count - 1;
		}
		else
		{
			currentCarIndex--;
		}
		LoadSelectedCar();
		SetPlayOrUnlockButton(true);
	}

	public void OnRigthArrow()
	{

		// Wraps from the last index back to 0, then reloads the car and its button.
		if (currentCarIndex == carResourcesNames.Count - 1)
		{
			currentCarIndex = 0;
		}
		else
		{
			currentCarIndex++;
		}

		LoadSelectedCar();
		SetPlayOrUnlockButton(true);
	}

	/// <summary>
	/// Like the other tab methods, this hides every marker and view and then shows one pair, so
	/// exactly one tab is active.
	/// </summary>
	public void OnWriting()
	{
		HideAllMarker();
		goMarkerWriting.SetActive(true);
		HideAllView();
		writingView.gameObject.SetActive(true);
	}

	public void OnPaint()
	{
		HideAllMarker();
		goMarkerPaint.SetActive(true);
		HideAllView();
		paintView.gameObject.SetActive(true);
	}


	public void OnWheels()
	{
		HideAllMarker();
		goMarkerWheels.SetActive(true);
		HideAllView();
		wheelsView.gameObject.SetActive(true);
	}
	public void OnSuspension()
	{
		HideAllMarker();
		goMarkerSuspension.SetActive(true);
		HideAllView();
		suspensionView.gameObject.SetActive(true);
	}


	public void OnPoster()
	{
		HideAllMarker();
		goMarkerPoster.SetActive(true);
		HideAllView();
		posterView.gameObject.SetActive(true);
	}

	public void OnTurbo()
	{
		HideAllMarker();
		goMarkerTurbo.SetActive(true);
		HideAllView();
		turboView.gameObject.SetActive(true);
	}


	public void OnFB()
	{
		print("OnFB");

	}

	public void OnTwitter()
	{
		Application.OpenURL("twitter://user?user_id=0000000000");
	}


	public void OnBack()
	{
		// Fades back to the UI scene, passing null as the second argument.
		CommonUIManager.Instance.fadeView.ShowView(Enums.Scene.UI, null);



	}



	public void OnTuning()
	{
		// Tuning always opens on the writing tab, with the player toggle panel hidden.
		OnEnterToTuning();
		OnWriting();
		playerTogglePanel.SetActive(false);
	}




	public void ShowRewardedAd()
	{
		Debug.Log("Video Ad Request");
		// Unity Ads is tried first. If it is not ready, the rewarded video is shown if loaded, and
		// otherwise only a load is requested.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Debug.Log("SHOW Ad Request");
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			Debug.Log("No Ad");
			if (rewardBasedVideo != null)
			{
				if (rewardBasedVideo.IsLoaded())
				{
					Debug.Log("Admob Rewarded Video Show");
					rewardBasedVideo.Show();
				}
				else
				{
					LoadRewardedVideoAd();
				}
			}

		}
	}

	/// <summary>
	/// Only a finished Unity Ads video starts play. A skipped or failed video only logs.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				OnPlay();
				Debug.Log("The ad was successfully shown.");
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}




}
