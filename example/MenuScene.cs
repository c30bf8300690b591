/*
 * Builds scene 1 in code: a network manager with a fixed scene PhotonView ID, a showcase camera
 * aimed at a target point, the character's clothing objects, and the UIManager canvas holding
 * home, level selection and car selection with its tuning, sharing, character and popup views. As
 * in the boot scene, each root starts inactive and is switched on after its fields are set, and
 * most child views start hidden. Builder helpers return what they create so the caller stores it
 * in a view field or passes it to a later builder, which fixes the order: the showcase camera
 * comes before car selection, and the paint and writing views before character selection.
 */
using System.Collections.Generic;
using com.FenteRel.DOTweenExtension;
using DG.Tweening;
using Soomla.Store.Example;
using TorveVel.Templates.CarConfigurations.UI;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Scene 1: home, level selection, car selection with tuning and the character.
	/// </summary>
	public static void Menu()
	{
		GameObject network = Root("PhotonNetworkManager");
		// The scene's PhotonView gets the fixed ID 1.
		SceneView(network, 1);
		network.Add<PhotonNetworkManager>();
		network.SetActive(true);

		GameObject target = Root("Target");
		// The target sits at (0, 1, 0); the camera below is placed at (0, 2.5, -7), 7 units behind
		// it and 1.5 above.
		target.At(0f, 1f, 0f).SetActive(true);
		GameObject showcaseGo = Root("ShowcaseCamera");
		showcaseGo.At(0f, 2.5f, -7f);
		Camera showcaseCam = showcaseGo.Add<Camera>();
		ShowcaseCamera showcase = showcaseGo.Add<ShowcaseCamera>();
		showcase.target = target.transform;
		showcaseGo.SetActive(true);

		GameObject playerGo = Root("PlayerSelectionController");
		PlayerSelectionController player = playerGo.Add<PlayerSelectionController>();
		// Cloths returns lists in a fixed order, so index 0 to 6 here must match its kinds array.
		List<GameObject>[] cloths = Cloths(playerGo);
		player.presets = cloths[0];
		player.heads = cloths[1];
		player.shirts = cloths[2];
		player.paint = cloths[3];
		player.shoes = cloths[4];
		player.policePreset = cloths[5];
		player.policeRankArrows = cloths[6];
		playerGo.SetActive(true);

		GameObject root = Root("UIManager");
		root.AddComponent<RectTransform>();
		UIManager ui = root.Add<UIManager>();
		// Home is created active, so it is the one view shown when the canvas is switched on.
		GameObject homeGo = Ui("HomeView", root);
		HomeView home = ui.homeView = homeGo.Add<HomeView>();
		// Level selection is built before the home buttons because the lambda below captures its
		// object.
		GameObject levelsGo = LevelSelection(root);
		Btn(homeGo, "OnFB", home.OnFB);
		Btn(homeGo, "OnTwitter", home.OnTwitter);
		Btn(homeGo, "OnInstagram", home.OnInstagram);
		Btn(homeGo, "OnYouTube", home.OnYouTube);
		Btn(homeGo, "OnPlay", home.OnPlay);
		Btn(homeGo, "OnShop", home.OnShop);
		// Shows level selection and hides home; the level view's own OnBack button handles the way
		// back.
		Btn(homeGo, "LevelSelectionButton", () => { levelsGo.SetActive(true); homeGo.SetActive(false); });
		Text title = Label(homeGo, "ColorBlending", "CAR GAME");
		ColorBlending blending = title.gameObject.Add<ColorBlending>();
		blending.target = title;
		blending.allColors = new Color[] { Color.white, Color.yellow, Color.blue };
		blending.blendingCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		blending.blendingTime = 1f;
		Tweens(homeGo);
		// Car selection gets the showcase camera, its Camera and the target, which is why those
		// roots are built first.
		ui.carSelectionView = CarSelection(root, showcase, showcaseCam, target.transform);
		root.SetActive(true);

		GameObject example = Root("Example");
		example.Add<Example>();
		example.SetActive(true);
		// ExampleWindow's root is never activated in this scene.
		Root("ExampleWindow").Add<ExampleWindow>();
	}

	/// <summary>
	/// Cloth objects in the order of the config's lists: presets, heads, shirts, paint, shoes, police
	/// presets, police rank arrows.
	/// </summary>
	public static List<GameObject>[] Cloths(GameObject parent)
	{
		string[] kinds = { "Preset", "Head", "Shirt", "Paint", "Shoes", "PolicePreset", "PoliceRankArrow" };
		// Three objects of each kind, two police presets and four rank arrows, named like "Head0"
		// to "Head2", all created inactive.
		int[] counts = { 3, 3, 3, 3, 3, 2, 4 };
		List<GameObject>[] lists = new List<GameObject>[kinds.Length];
		for (int k = 0; k < kinds.Length; k++)
		{
			lists[k] = new List<GameObject>();
			for (int i = 0; i < counts[k]; i++) lists[k].Add(Go(kinds[k] + i, parent, false));
		}
		return lists;
	}

	static GameObject LevelSelection(GameObject root)
	{
		GameObject go = Ui("LevelSelectionView", root, false);
		LevelSelectionView view = go.Add<LevelSelectionView>();
		view.levelSprites = Art.LevelSprites;
		// Four items, matching the four LevelSprites and the four levels in DataManager.
		view.levelItems = new LevelSelectionItem[4];
		for (int i = 0; i < 4; i++)
		{
			// Object names count from 1 while the array counts from 0: item 0 is
			// "LevelSelectionItem1".
			GameObject itemGo = Ui("LevelSelectionItem" + (i + 1), go);
			LevelSelectionItem item = view.levelItems[i] = itemGo.Add<LevelSelectionItem>();
			item.textLevelNo = Label(itemGo, "TextLevelNo");
			item.imageLevel = Img(itemGo, "ImageLevel");
			item.textLevelName = Label(itemGo, "TextLevelName");
			// The fields hold GameObjects, so the labels' objects are stored.
			item.goLevelOpen = Label(itemGo, "GoLevelOpen", "OPEN").gameObject;
			item.goLevelClose = Label(itemGo, "GoLevelClose", "LOCKED").gameObject;
			item.imageFillStars = Img(itemGo, "ImageFillStars");
			item.textGold = Label(itemGo, "TextGold");
			item.textCash = Label(itemGo, "TextCash");
			Btn(itemGo, "OnClick", item.OnClick);
		}
		Btn(go, "OnBack", view.OnBack);
		return go;
	}

	/// <summary>
	/// A tween whose in/out also plays a group of two child tweens.
	/// </summary>
	static void Tweens(GameObject parent)
	{
		UITween tween = Tween(parent, "UITween");
		GameObject groupGo = Ui("UITweenGroup", tween.gameObject);
		UITweenGroup group = tween.uiTweenGroup = groupGo.Add<UITweenGroup>();
		tween.playTweenGroup = true;
		// group.group is not null here because Add fills a script's empty serializable class
		// fields with fresh instances.
		group.group.uiTweenerGroup = new UITweenerGroup[]
		{
			new UITweenerGroup { uiTween = Tween(groupGo, "UITweenItem1"), executionDelay = 0f },
			new UITweenerGroup { uiTween = Tween(groupGo, "UITweenItem2"), executionDelay = 0.2f }
		};
	}

	static UITween Tween(GameObject parent, string name)
	{
		GameObject go = Ui(name, parent);
		UITween tween = go.Add<UITween>();
		tween.rectTrans = Rect(go);
		tween.image = go.Add<Image>();
		tween.canvasGroup = go.Add<CanvasGroup>();
		// inTween already exists for the same reason: Add filled it. The fade has priority 0.25,
		// the other two 0.
		tween.inTween.uiTweeners = new UITweener[]
		{
			new UITweener { tweenType = UITweenType.Position, positionTweener = new UIPositionTweener { toPos = new Vector3(0f, 100f, 0f), settings = Settings(0f, Ease.OutQuad) } },
			new UITweener { tweenType = UITweenType.Scale, scaleTweener = new UIScaleTweener { toScale = Vector3.one, settings = Settings(0f, Ease.OutBack) } },
			new UITweener { tweenType = UITweenType.Fade, fadeTweener = new UIFadeTweener { toValue = 1f, settings = Settings(0.25f, Ease.Linear) } }
		};
		// The out tween rotates to 90 degrees on z, moves back to zero and fades out along a curve
		// instead of an ease.
		tween.outTween.uiTweeners = new UITweener[]
		{
			new UITweener { tweenType = UITweenType.Rotation, roatationTweener = new UIRotationTweener { toRotation = new Vector3(0f, 0f, 90f), settings = Settings(0f, Ease.InQuad) } },
			new UITweener { tweenType = UITweenType.Position, positionTweener = new UIPositionTweener { toPos = Vector3.zero, settings = Settings(0f, Ease.InQuad) } },
			new UITweener { tweenType = UITweenType.Fade, fadeTweener = new UIFadeTweener { toValue = 0f, settings = new UITweenerSettings { duration = 0.5f, easeType = UITweenEaseType.Curve, easeCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f) } } }
		};
		return tween;
	}

	static UITweenerSettings Settings(float priority, Ease ease)
	{
		// Every tweener built here lasts 0.5 seconds; only priority and ease differ.
		return new UITweenerSettings { priority = priority, duration = 0.5f, ease = ease };
	}

	static CarSelectionView CarSelection(GameObject root, ShowcaseCamera showcase, Camera showcaseCam, Transform target)
	{
		GameObject go = Ui("CarSelectionView", root, false);
		CarSelectionView view = go.Add<CarSelectionView>();
		// This CanvasGroup is handed to character selection as the car selection panel's group.
		CanvasGroup group = go.Add<CanvasGroup>();
		// A copy, so changes the view makes to its list leave Prefabs.CarNames as it is.
		view.carResourcesNames = new List<string>(Prefabs.CarNames);
		view.showcaseCamera = showcase;

		// The tuning buttons and each of their markers start hidden.
		GameObject tuning = view.goTuningButtons = Ui("GoTuningButtons", go, false);
		Btn(tuning, "OnWriting", view.OnWriting);
		Btn(tuning, "OnPaint", view.OnPaint);
		Btn(tuning, "OnWheels", view.OnWheels);
		Btn(tuning, "OnPoster", view.OnPoster);
		Btn(tuning, "OnTurbo", view.OnTurbo);
		Btn(tuning, "OnSuspension", view.OnSuspension);
		view.goMarkerWriting = Ui("GoMarkerWriting", tuning, false);
		view.goMarkerPaint = Ui("GoMarkerPaint", tuning, false);
		view.goMarkerWheels = Ui("GoMarkerWheels", tuning, false);
		view.goMarkerPoster = Ui("GoMarkerPoster", tuning, false);
		view.goMarkerTurbo = Ui("GoMarkerTurbo", tuning, false);
		view.goMarkerSuspension = Ui("GoMarkerSuspension", tuning, false);

		// Holder returns an object holding the button, and the view field points at that object
		// rather than at the button.
		view.leftArrowButton = Holder(go, "LeftArrowButton", "OnLeftArrow", view.OnLeftArrow);
		view.rigthArrowButton = Holder(go, "RigthArrowButton", "OnRigthArrow", view.OnRigthArrow);
		GameObject bottom = view.goBottom = Ui("GoBottom", go);
		Btn(bottom, "OnTuning", view.OnTuning);
		Btn(bottom, "OnShare", view.OnShare);
		Btn(bottom, "OnFollow", view.OnFollow);
		Btn(bottom, "OnTwitter", view.OnTwitter);
		Btn(bottom, "OnFB", view.OnFB);
		Btn(bottom, "OnBack", view.OnBack);
		// These four holders start hidden; the rate-us holder above them starts shown.
		view.goPlayButton = Holder(go, "GoPlayButton", "OnPlay", view.OnPlay, false);
		view.unlockButton = Holder(go, "UnlockButton", "OnUnlockCar", view.OnUnlockCar, false);
		view.videoAdButton = Holder(go, "VideoAdButton", "OnWatchAdAndPlay", view.OnWatchAdAndPlay, false);
		view.followButton = Holder(go, "FollowButton", "FollowOnInstagram", view.FollowOnInstagram, false);
		view.rateUsButton = Holder(go, "RateUsButton", "OnRateButton", view.OnRateButton);
		view.rateUsPanel = Ui("RateUsPanel", go, false);
		Btn(view.rateUsPanel, "OnRateUS", view.OnRateUS);
		view.chartBoost = Ui("ChartBoost", go);

		// These sub-views must exist before Character runs, since it reads paintView and
		// writingView from the view.
		view.writingView = Writing(go);
		view.paintView = Paint(go);
		view.wheelsView = Wheels(go);
		view.posterView = Poster(go);
		view.turboView = Turbo(go);
		view.suspensionView = Suspension(go, view);
		view.carSharingView = Sharing(go);
		view.carSelectionFollowView = Follow(go);

		GameObject toggleGo = view.playerTogglePanel = Ui("PlayerTogglePanel", go);
		TogglePoliceAndPlayerView toggle = toggleGo.Add<TogglePoliceAndPlayerView>();
		// Index 0 is the normal marker and 1 the police marker, matching the indices the two
		// buttons below pass.
		toggle.selectedItem = List(Ui("NormalSelected", toggleGo, false), Ui("PoliceSelected", toggleGo, false));
		Btn(toggleGo, "OnTogglePlayer0", () => toggle.OnTogglePlayer(0));
		Btn(toggleGo, "OnTogglePlayer1", () => toggle.OnTogglePlayer(1));
		// Built after the toggle because it stores it; the button below captures the returned
		// object to show it.
		GameObject character = Character(go, view, group, showcase, toggle);
		Btn(toggleGo, "CharacterSelectionButton", () => character.SetActive(true));

		GameObject popupGo = Ui("CarElementFloatPopup", go, false);
		CarElementFloatPopup popup = popupGo.Add<CarElementFloatPopup>();
		popup.parent = Rect(go);
		GameObject window = Ui("PopupWindow", popupGo);
		// The window's RectTransform goes into both fields.
		popup.popupWindow = popup.animationTarget = Rect(window);
		window.Add<CanvasGroup>();
		Label(window, "TextPart", "WHEELS");
		popup.jointLine = Rect(Img(popupGo, "JointLine").gameObject);
		// The window sits 150 units right and 80 up from the tracked point.
		popup.relativePosition = new Vector2(150f, 80f);
		popup.animationTime = 0.3f;
		popup.alphaCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		popup.scaleCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		popup.targetObject = target;
		popup.carCamera = showcaseCam;
		return view;
	}

	static Image Palette(GameObject parent)
	{
		Image image = Img(parent, "ImageColor");
		// Anchors make the image span 60% to 95% of the parent's width and 20% to 80% of its
		// height.
		image.rectTransform.anchorMin = new Vector2(0.6f, 0.2f);
		image.rectTransform.anchorMax = new Vector2(0.95f, 0.8f);
		return image;
	}

	static WritingView Writing(GameObject parent)
	{
		GameObject go = Ui("WritingView", parent, false);
		WritingView view = go.Add<WritingView>();
		view.imageColor = Palette(go);
		// Writing and paint share the 512×512 palette texture from Art.
		view.texture = Art.Palette;
		view.inputFieldText = Field(go, "InputFieldText");
		// The listener ignores the new text and passes the input field itself.
		view.inputFieldText.onValueChanged.AddListener(text => view.OnValueChange(view.inputFieldText));
		view.dummyInputText = Label(go, "DummyInputText");
		Btn(go, "OnBack", view.OnBack);
		return view;
	}

	static PaintView Paint(GameObject parent)
	{
		GameObject go = Ui("PaintView", parent, false);
		PaintView view = go.Add<PaintView>();
		view.imageColor = Palette(go);
		view.texture = Art.Palette;
		Btn(go, "OnBack", view.OnBack);
		return view;
	}

	static WheelsView Wheels(GameObject parent)
	{
		GameObject go = Ui("WheelsView", parent, false);
		WheelsView view = go.Add<WheelsView>();
		view.wheelData = new WheelData[6];
		// Six entries named "Wheel - 1" to "Wheel - 6".
		for (int i = 0; i < view.wheelData.Length; i++) view.wheelData[i] = new WheelData { resourceName = "Wheel - " + (i + 1) };
		Btn(go, "OnChange", view.OnChange);
		Btn(go, "OnBack", view.OnBack);
		return view;
	}

	static PosterView Poster(GameObject parent)
	{
		GameObject go = Ui("PosterView", parent, false);
		PosterView view = go.Add<PosterView>();
		view.unselectedButtonImageAlpha = 0.4f;
		view.posters = Art.Posters;
		// Button images in the order front, back, left, right.
		view.buttonImages = new Image[]
		{
			Btn(go, "OnFrontSide", view.OnFrontSide).GetComponent<Image>(),
			Btn(go, "OnBackSide", view.OnBackSide).GetComponent<Image>(),
			Btn(go, "OnLeftSide", view.OnLeftSide).GetComponent<Image>(),
			Btn(go, "OnRightSide", view.OnRightSide).GetComponent<Image>()
		};
		GameObject posters = Ui("Posters", go);
		// One hidden marker per poster, six in all.
		view.goSelected = new GameObject[Art.Posters.Length];
		for (int i = 0; i < Art.Posters.Length; i++)
		{
			Button b = Btn(posters, "Poster" + i, null);
			// t is declared inside the loop body, so each listener captures its own poster's
			// transform.
			Transform t = b.transform;
			b.onClick.AddListener(() => view.OnSelectPoster(t));
			// Each button shows the poster sprite with the same index.
			b.GetComponent<Image>().sprite = Art.Posters[i];
			view.goSelected[i] = Ui("Selected" + i, b.gameObject, false);
		}
		Btn(go, "OnBack", view.OnBack);
		return view;
	}

	static TurboView Turbo(GameObject parent)
	{
		GameObject go = Ui("TurboView", parent, false);
		TurboView view = go.Add<TurboView>();
		view.upgrade = Ui("Upgrade", go);
		view.textUpgrade = Label(view.upgrade, "TextUpgrade");
		view.textValue = Label(view.upgrade, "TextValue");
		Btn(view.upgrade, "OnUpgrade", view.OnUpgrade);
		view.upgradeVisuals = new GameObject[] { Ui("UpgradeVisual1", go), Ui("UpgradeVisual2", go), Ui("UpgradeVisual3", go) };
		Btn(go, "OnBack", view.OnBack);
		return view;
	}

	static SuspensionView Suspension(GameObject parent, CarSelectionView carSelection)
	{
		GameObject go = Ui("SuspensionView", parent, false);
		SuspensionView view = go.Add<SuspensionView>();
		view.carSelectionView = carSelection;
		// The slider's new value is discarded; the handlers take no argument.
		view.frontSuspension = Slide(go, "FrontSuspension", value => view.OnFrontSuspensionValueChanged());
		view.rearSuspension = Slide(go, "RearSuspension", value => view.OnRearSuspensionValueChanged());
		Btn(go, "OnBack", view.OnBack);
		return view;
	}

	static CarSelectionSharingView Sharing(GameObject parent)
	{
		GameObject go = Ui("CarSelectionSharingView", parent, false);
		CarSelectionSharingView view = go.Add<CarSelectionSharingView>();
		view.facebookShareButton = Holder(go, "FacebookShareButton", "ShareOnFacebook", view.ShareOnFacebook);
		GameObject content = view.shareContent = Ui("ShareContent", go);
		Btn(content, "ShareOnTwitter", view.ShareOnTwitter);
		Btn(content, "ShareOnInstagram", view.ShareOnInstagram);
		Btn(content, "CancelSharing", view.CancelSharing);
		return view;
	}

	static CarSelectionFollowView Follow(GameObject parent)
	{
		GameObject go = Ui("CarSelectionFollowView", parent, false);
		CarSelectionFollowView view = go.Add<CarSelectionFollowView>();
		view.carSelectionFollowText = Label(go, "CarSelectionFollowText");
		Btn(go, "FollowOnFacebook", view.FollowOnFacebook);
		Btn(go, "FollowOnYoutube", view.FollowOnYoutube);
		Btn(go, "FollowOnTwitter", view.FollowOnTwitter);
		Btn(go, "FollowOnInstagram", view.FollowOnInstagram);
		Btn(go, "CancelFollowing", view.CancelFollowing);
		return view;
	}

	static GameObject Character(GameObject parent, CarSelectionView carSelection, CanvasGroup carSelectionGroup, ShowcaseCamera showcase, TogglePoliceAndPlayerView toggle)
	{
		GameObject go = Ui("CharacterSelectionView", parent, false);
		CharacterSelectionView view = go.Add<CharacterSelectionView>();
		view.panelCanvasGroup = go.Add<CanvasGroup>();
		view.panelCarSelectionCanvasGroup = carSelectionGroup;
		view.fadeCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		view.cameraCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		view.showcaseCamera = showcase;
		// The camera transform is the showcase camera's own.
		view.targetCamera = showcase.transform;
		view.paintView = carSelection.paintView;
		view.writingView = carSelection.writingView;
		view.policeToggleView = toggle;
		GameObject normal = view.normalPlayerOptions = Ui("NormalPlayerOptions", go);
		string[] tabs = { "SelectedPresets", "SelectedHeads", "SelectedShirts", "SelectedPaint", "SelectedShoes" };
		for (int i = 0; i < tabs.Length; i++)
		{
			// Copying i keeps each lambda's own index; capturing i itself would make every button
			// pass 5, the value after the loop.
			int type = i;
			Btn(normal, "OnClothingType" + i, () => view.OnClothingType(type));
			// selectedItems is a list here because Add gives a null list field a new empty list.
			view.selectedItems.Add(Ui(tabs[i], normal, false));
		}
		view.policePlayerOptions = Ui("PolicePlayerOptions", go);
		// Police options have one button, for clothing type 5.
		Btn(view.policePlayerOptions, "OnClothingType5", () => view.OnClothingType(5));
		Btn(go, "OnArrowLeft", view.OnArrowLeft);
		Btn(go, "OnArrowRight", view.OnArrowRight);
		Btn(go, "OnDone", view.OnDone);
		return go;
	}
}
