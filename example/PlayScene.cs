/*
 * Builds the gameplay scene in code for the offline scene and the online rooms, and chooses
 * between them only by the scene number. Play creates the managers, the two cameras, the person
 * controller, the spawn locations and the waypoints. It then calls Hud, which builds the HUD and,
 * for online rooms, the chat. Last, it adds either the networked pedestrian spawner or the local
 * traffic cars and a timed pedestrian spawner. Each root object is filled in before its
 * SetActive(true) call. Hud links the arrest blink into the MultiplayerGameManager made at the top
 * of Play, so Play must build that manager first.
 */
using System.Collections.Generic;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Scenes 2 (offline), 4 (chase room) and 5 (drift room). Offline has the traffic and the
	/// pedestrian spawner; the rooms have the chat and the networked pedestrians.
	/// </summary>
	public static void Play(int scene)
	{
		// Only scene 2 counts as offline. Any other number, including ones other than 4 and 5,
		// takes the online branches below.
		bool online = scene != 2;
		GameObject managerGo = Root("MultiplayerGameManager");
		SceneView(managerGo, 2);
		MultiplayerGameManager manager = managerGo.Add<MultiplayerGameManager>();
		manager.isMapThere = true;
		manager.posters = Art.Posters;
		manager.playerPrefabName = Prefabs.PlayerName;
		// The spawn object is activated here and handed to the manager as its spawnPoint.
		GameObject spawn = Root("SpawnPoint");
		spawn.SetActive(true);
		manager.spawnPoint = spawn.transform;

		GameObject network = Root("PhotonNetworkManager");
		SceneView(network, 1);
		network.Add<PhotonNetworkManager>();

		// The GameManager and its five traffic colours exist only offline, matching the traffic
		// cars placed at the end of Play.
		if (!online)
		{
			GameObject gmGo = Root("GameManager");
			gmGo.Add<GameManager>().trafficCarColors = List(Color.white, Color.black, new Color(0.8f, 0.1f, 0.1f), new Color(0.1f, 0.3f, 0.8f), new Color(0.9f, 0.8f, 0.1f));
			gmGo.SetActive(true);
		}
		// These are activated after the optional GameManager, so offline all three become active
		// in that order.
		managerGo.SetActive(true);
		network.SetActive(true);

		GameObject inputGo = Root("InputManager");
		inputGo.Add<InputManager>();
		inputGo.SetActive(true);

		GameObject soundGo = Root("SoundManager");
		SoundManager sound = soundGo.Add<SoundManager>();
		sound.audioSource = soundGo.Add<AudioSource>();
		sound.audioSource.playOnAwake = false;
		sound.policeInformClip = Art.Clip("Police Radio");
		soundGo.SetActive(true);

		GameObject rccGo = Root("RCC_Camera");
		RCC_Camera rcc = rccGo.Add<RCC_Camera>();
		// The RCC camera's Camera sits on a child object. The same Camera is later given to
		// PersonController as its mainCamera.
		rcc.cam = Go("MainCamera", rccGo).Add<Camera>();
		rccGo.SetActive(true);

		GameObject rig = Root("Parent");
		// The hangout camera is a child of the Parent rig and also gets that rig as its parent
		// field. The rig is activated once both are set.
		HangoutCamera hangout = Go("HangoutCamera", rig).Add<HangoutCamera>();
		hangout.gameObject.Add<Camera>();
		hangout.parent = rig.transform;
		rig.SetActive(true);

		GameObject probe = Root("ReflectionProb");
		probe.SetActive(true);
		GameObject personGo = Root("PersonController");
		// The person controller needs the RCC camera (driving behaviour) and the hangout camera
		// (hangout behaviour), so both must be built before this point.
		PersonController person = personGo.Add<PersonController>();
		person.mainCamera = rcc.cam;
		person.reflectionProb = probe.transform;
		person.drivingModeBehavirous.Add(rcc);
		person.hangoutBehaviours.Add(hangout);
		personGo.SetActive(true);

		// Three spawn locations on the line z = -10, six units apart: i = 0, 1, 2 gives x = -6, 0
		// and 6, named SpawnLocation1 to SpawnLocation3.
		for (int i = 0; i < 3; i++)
		{
			GameObject location = Root("SpawnLocation" + (i + 1));
			location.At(-6f + 6f * i, 0f, -10f).Add<SpawnSelection>();
			location.SetActive(true);
		}

		Waypoints();
		// Hud needs the manager and the RCC camera created above; the online flag only decides
		// whether chat is added.
		Hud(online, manager, rcc);

		if (online)
		{
			// Online pedestrians: 3 prewarmed and at most 10, using the name that Prefabs
			// registers its online walker under.
			GameObject spawner = Root("PhotonCharacterSpawner");
			SceneView(spawner, 3);
			PhotonCharacterSpawner people = spawner.Add<PhotonCharacterSpawner>();
			people.prewarmCount = 3;
			people.maxSpawnCount = 10;
			people.malePrefabName = Prefabs.OnlinePedestrianName;
			spawner.SetActive(true);
		}
		else
		{
			// Three traffic cars: yaw 180 and 0 make them face opposite ways along z. Each looks
			// up its own name plus " Body" as its material.
			Traffic("TrafficCar1", 0f, 25f, 180f);
			Traffic("TrafficCar2", 4f, 40f, 0f);
			Traffic("TrafficCar3", -4f, -30f, 180f);
			// The offline pedestrian prefab comes from Prefabs.Pedestrian, so Prefabs.Register
			// must have run first. The spawner settings are 3 prewarmed, a cap of 6, a 5 second
			// spawn time and AutoDestroy off.
			GameObject spawnerGo = Root("SpawnOnTime");
			SpawnOnTime spawner = spawnerGo.Add<SpawnOnTime>();
			spawner.Prefabs = new Transform[] { Prefabs.Pedestrian.transform };
			spawner.AutoDestroy = false;
			spawner.prewarmCount = 3;
			spawner.maxSpawnCount = 6;
			spawner.SpawnTime = 5f;
			spawnerGo.SetActive(true);
		}
	}

	/// <summary>
	/// Builds one car with traffic true and police false, so it gets the traffic driver and no
	/// PhotonView, then places it. For example, Traffic("TrafficCar2", 4, 40, 0) puts the car at
	/// (4, 0, 40) with yaw 0.
	/// </summary>
	static void Traffic(string name, float x, float z, float yaw)
	{
		GameObject car = Prefabs.Car(name, Art.Material(name + " Body"), true, false);
		car.transform.position = new Vector3(x, 0f, z);
		car.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
		car.SetActive(true);
	}

	/// <summary>
	/// Path 0 loops round a block; path 1 is walked to its end and back.
	/// </summary>
	static void Waypoints()
	{
		GameObject go = Root("WaypointManager");
		WaypointManager manager = go.Add<WaypointManager>();
		Vector3[][] points =
		{
			new[] { new Vector3(8f, 0f, 0f), new Vector3(8f, 0f, 20f), new Vector3(-8f, 0f, 20f), new Vector3(-8f, 0f, 5f), new Vector3(0f, 0f, 5f) },
			new[] { new Vector3(12f, 0f, -10f), new Vector3(12f, 0f, 10f), new Vector3(20f, 0f, 10f) }
		};
		// Each point array becomes one path object, and the array index is the path id.
		for (int p = 0; p < points.Length; p++)
		{
			GameObject pathGo = Go("Path" + p, go);
			PeopleWaypoints path = pathGo.Add<PeopleWaypoints>();
			path.path.id = p;
			// The type depends only on the index, so any path after the first is PingPong.
			path.path.type = p == 0 ? WaypointPathType.Loop : WaypointPathType.PingPong;
			path.paths = new Transform[points[p].Length];
			// Point order in the array is the order of the child transforms: five for path 0 and
			// three for path 1.
			for (int i = 0; i < points[p].Length; i++) path.paths[i] = Go("Point" + i, pathGo).At(points[p][i].x, points[p][i].y, points[p][i].z).transform;
			manager.points.Add(path);
		}
		go.SetActive(true);
	}

	static void Hud(bool online, MultiplayerGameManager manager, RCC_Camera rcc)
	{
		GameObject go = Root("GamePlayView");
		go.AddComponent<RectTransform>();
		GamePlayView hud = go.Add<GamePlayView>();
		// The notification label is created with an empty string.
		hud.gamePlayNotificationText = Label(go, "GamePlayNotificationText", "", false);

		GameObject driftGo = Ui("CreateDriftAreaPopup", go, false);
		hud.driftAreaPopup = driftGo.Add<CreateDriftAreaPopup>();
		Btn(driftGo, "OnCreate", hud.driftAreaPopup.OnCreate);
		// The drift popup has no opener of its own; this root button shows it by activating its
		// object directly.
		Btn(go, "ShowDriftAreaPopup", () => driftGo.SetActive(true));

		GameObject deathGo = Ui("DeathView", go, false);
		hud.deathView = deathGo.Add<DeathView>();
		Label(deathGo, "TextDeath", "YOU DIED");
		Btn(deathGo, "OnRespawn", hud.deathView.OnRespawn);

		GameObject rankGo = Ui("PoliceLevelUpPopup", go, false);
		hud.policeLevelPopup = rankGo.Add<PoliceLevelUpPopup>();
		hud.policeLevelPopup.textRank = Label(rankGo, "TextRank");
		Btn(rankGo, "OnOK", hud.policeLevelPopup.OnOK);

		hud.imageStar = Img(go, "ImageStar");
		hud.imageStar.fillAmount = 0f;
		hud.imageHealth = Img(go, "ImageHealth");
		hud.textCash = Label(go, "TextCash");
		hud.cashFX = Ui("CashFX", go, false).Add<CashFX>();
		hud.prefabCashMove = Label(go, "PrefabCashMove", "", false);
		// Cash move endpoints are (0, -200) and (400, 480). All three curves run over normalized
		// time 0 to 1.
		hud.cashStart = Rect(Ui("CashStart", go).At(0f, -200f, 0f));
		hud.cashEnd = Rect(Ui("CashEnd", go).At(400f, 480f, 0f));
		hud.cashMoveScale = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		// Alpha rises from 0 to 1 by 0.2, holds until 0.8, and is back to 0 at 1.
		hud.cashMoveAlpha = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.2f, 1f), new Keyframe(0.8f, 1f), new Keyframe(1f, 0f));
		hud.cashMovePosition = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);

		GameObject share = hud.shareScreenShotPanel = Ui("ShareScreenShotPanel", go, false);
		Btn(share, "ShareScreenShot", hud.ShareScreenShot);
		Btn(share, "ShareOnTwitter", hud.ShareOnTwitter);
		Btn(share, "ShareOnInstagram", hud.ShareOnInstagram);
		Btn(share, "CancelSharing", hud.CancelSharing);
		// Unlike the other share buttons, the Facebook one is kept on the HUD as
		// facebookShareButton.
		hud.facebookShareButton = Holder(share, "FacebookShareButton", "ShareOnFacebook", hud.ShareOnFacebook);
		Btn(go, "OnTimeToggle", hud.OnTimeToggle);
		Btn(go, "OnScreenCapture", hud.OnScreenCapture);
		Btn(go, "OnShare", hud.OnShare);
		// The button's Image is kept so its sprite can be swapped. It starts on the "on" sprite,
		// which is also stored as policeSoundOnSprite.
		hud.policeSoundImage = Btn(go, "OnPoliceSoundToggle", hud.OnPoliceSoundToggle).GetComponent<Image>();
		hud.policeSoundOnSprite = hud.policeSoundImage.sprite = Art.Sprite("Police Sound On");
		hud.policeSoundOffSprite = Art.Sprite("Police Sound Off");

		GameObject lookGo = Ui("LookBackCamera", go);
		LookBackCamera look = lookGo.Add<LookBackCamera>();
		look.image = lookGo.Add<Image>();
		// The look-back camera follows the RCC camera's transform with an offset of 1.5 up and 3
		// along z.
		look.target = rcc.transform;
		look.offset = new Vector3(0f, 1.5f, 3f);
		look.goCamera = Go("GoCamera", lookGo);
		look.goCamera.Add<Camera>();
		look.normalColor = Color.white;
		look.pressedColor = new Color(0.6f, 0.6f, 0.6f);

		GameObject arrestGo = Ui("ArrestInfoBlink", go, false);
		// The blink is placed in the HUD but is held by the manager through arrestInfo, which is
		// why Hud takes the manager.
		ArrestInfoBlink arrest = manager.arrestInfo = arrestGo.Add<ArrestInfoBlink>();
		arrest.arrestInfoText = Label(arrestGo, "ArrestInfoText");
		arrest.fadeInTime = 0.5f;
		// The blink curve goes 0 to 1 at half time and back to 0 at the end, after a 0.5 fade-in
		// time.
		arrest.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));

		GameObject mainPopup = Ui("MainPopup", go, false);
		GameObject policeGo = Ui("PolicePopupConfirmation", mainPopup);
		PolicePopupConfirmation police = policeGo.Add<PolicePopupConfirmation>();
		police.mainPopup = mainPopup;
		Label(policeGo, "TextQuestion", "Leave the game?");
		Btn(policeGo, "OnMainMenu", police.OnMainMenu);
		Btn(policeGo, "OnContinue", police.OnContinue);
		// This button gets two listeners that run in the order added: first the main popup is
		// activated, then police.ShowView is called.
		Btn(go, "ShowPolicePopup", () => mainPopup.SetActive(true)).onClick.AddListener(police.ShowView);

		// Chat is built only in online rooms, and before the HUD root is activated.
		if (online) Chat(go);
		go.SetActive(true);
	}

	static void Chat(GameObject parent)
	{
		GameObject go = Ui("ChatView", parent);
		ChatView chat = go.Add<ChatView>();
		chat.chatCounterText = Label(go, "ChatCounterText");
		chat.chatCounterAnimation = chat.chatCounterText.gameObject.Add<ChatCounterAnimation>();
		chat.chatCounterAnimation.targetRect = chat.chatCounterText.rectTransform;
		chat.chatCounterAnimation.scaleAnimationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
		GameObject window = chat.chatHistoryWindow = Ui("ChatHistoryWindow", go);
		chat.chatContentAnimation = window.Add<ChatContentAnimation>();
		chat.chatContentAnimation.targetRect = Rect(window);
		chat.chatContentAnimation.positionAnimationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		// fromPos and the window's starting anchoredPosition are both -600 on x, so the window
		// starts where its slide begins. Keep the two values equal.
		chat.chatContentAnimation.fromPos = new Vector3(-600f, 0f, 0f);
		Rect(window).anchoredPosition = new Vector2(-600f, 0f);
		chat.chatText = Label(window, "ChatText");
		chat.chatInputField = Field(window, "ChatInputField");
		// Both listeners ignore the string they receive. A value change re-reads the input field
		// itself, and ending an edit sends the chat, just as the SendChat button does.
		chat.chatInputField.onValueChanged.AddListener(text => chat.OnValueChange(chat.chatInputField));
		chat.chatInputField.onEndEdit.AddListener(text => chat.SendChat());
		chat.dummyInputText = Label(window, "DummyInputText");
		Btn(window, "SendChat", chat.SendChat);
		Btn(go, "OnChatIcon", chat.OnChatIcon);
	}
}
