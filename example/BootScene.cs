/*
 * Creates the two objects the boot scene keeps for later scenes: a DataManager filled with four
 * level records and the police ranks, and a CommonUIManager canvas whose views are built as hidden
 * children and stored in its fields or wired to button handlers. Each root comes from Root
 * inactive and is switched on only after all its fields and children are set. Level turns
 * positional arguments into a LevelInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;

/// <summary>
/// Scene builders, one a scene, each doing what Unity's scene file would.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Scene 0: the saved data and the common canvas; both live on across scenes.
	/// </summary>
	public static void Boot()
	{
		GameObject dataGo = Root("DataManager");
		DataManager data = dataGo.Add<DataManager>();
		// Only level 0 starts open, with 3 stars and no cost; each later level is locked and needs
		// more: Desert 10 gold and 5000 cash, Harbour 50 and 20000, Mountain 100 and 50000.
		data.levels = List(Level(0, "Downtown", true, 3, 0, 0), Level(1, "Desert", false, 0, 10, 5000), Level(2, "Harbour", false, 0, 50, 20000), Level(3, "Mountain", false, 0, 100, 50000));
		// Art.PoliceRanks is set by Art.Create, which Game.Register runs before scene 0 is loaded.
		data.policeLevels = Art.PoliceRanks;
		dataGo.SetActive(true);

		GameObject root = Root("CommonUIManager");
		// The root gets a RectTransform so it is a UI parent for the views that Ui attaches
		// beneath it.
		root.AddComponent<RectTransform>();
		CommonUIManager common = root.Add<CommonUIManager>();

		// Passing false keeps each view hidden; the manager reaches a view only through the field
		// it is assigned to.
		GameObject top = Ui("TopBarView", root, false);
		TopBarView topBar = common.topBarView = top.Add<TopBarView>();
		topBar.textCash = Label(top, "TextCash");
		topBar.textGold = Label(top, "TextGold");
		GameObject toggleGo = topBar.gameModeToggle = Ui("GameModeToggle", top, false);
		GameModeToggle toggle = toggleGo.Add<GameModeToggle>();
		toggle.driftObj = Label(toggleGo, "DriftObj", "DRIFT").gameObject;
		toggle.arcadeObj = Label(toggleGo, "ArcadeObj", "ARCADE").gameObject;
		// Btn adds Toggle as the button's only onClick listener.
		Btn(toggleGo, "Toggle", toggle.Toggle);

		GameObject fadeGo = Ui("FadeView", root, false);
		FadeView fade = common.fadeView = fadeGo.Add<FadeView>();
		fade.canvasGroup = fadeGo.Add<CanvasGroup>();
		fade.canvasGroup.alpha = 0f;

		GameObject popGo = Ui("PopUpView", root, false);
		PopUpView pop = common.popUpView = popGo.Add<PopUpView>();
		pop.popupAnimator = popGo.Add<Animator>();
		pop.popupAnimator.defaultState = "Idle";
		pop.textTitle = Label(popGo, "TextTitle");
		pop.textDiscription = Label(popGo, "TextDiscription");
		// With a null action Btn adds no listener, so these buttons do nothing until other code
		// adds one.
		pop.buttonPositive = Btn(popGo, "ButtonPositive", null);
		pop.textPositive = Label(pop.buttonPositive.gameObject, "TextPositive");
		pop.buttonNegative = Btn(popGo, "ButtonNegative", null);
		pop.textNegative = Label(pop.buttonNegative.gameObject, "TextNegative");

		GameObject processGo = Ui("ProcessView", root, false);
		common.processView = processGo.Add<ProcessView>();
		Label(processGo, "TextProcess", "PLEASE WAIT...");

		// The AuthView is not stored on CommonUIManager; GameModeView.authView is its only link
		// here.
		GameObject authGo = Ui("AuthView", root, false);
		AuthView auth = authGo.Add<AuthView>();
		Btn(authGo, "OnSignIN", auth.OnSignIN);
		Btn(authGo, "OnRegistration", auth.OnRegistration);
		Btn(authGo, "OnPlayAsGuest", auth.OnPlayAsGuest);
		auth.confirmationContent = Ui("ConfirmationContent", authGo, false);
		Label(auth.confirmationContent, "TextConfirmation", "Play as guest?");
		Btn(auth.confirmationContent, "OnPlayAsGuestConfirmationYes", auth.OnPlayAsGuestConfirmationYes);
		Btn(auth.confirmationContent, "OnPlayAsGuestConfirmationNo", auth.OnPlayAsGuestConfirmationNo);

		GameObject modeGo = Ui("GameModeView", root, false);
		GameModeView mode = common.gameModeView = modeGo.Add<GameModeView>();
		mode.authView = auth;
		Btn(modeGo, "OnOfflineMode", mode.OnOfflineMode);
		Btn(modeGo, "OnOnlineMode", mode.OnOnlineMode);

		GameObject nameGo = Ui("EnterNameView", root, false);
		EnterNameView enterName = common.enterNameView = nameGo.Add<EnterNameView>();
		enterName.inputFieldName = Field(nameGo, "InputFieldName");
		Btn(nameGo, "OnOK", enterName.OnOK);

		GameObject connectGo = Ui("ConnectOptionView", root, false);
		ConnectOptionView connect = common.connectOptionView = connectGo.Add<ConnectOptionView>();
		Btn(connectGo, "OnCreateChaseRoom", connect.OnCreateChaseRoom);
		Btn(connectGo, "OnCreateDriftRoom", connect.OnCreateDriftRoom);
		Btn(connectGo, "OnJoinRoom", connect.OnJoinRoom);
		GameObject roomNameGo = Ui("EnterRoomNameView", connectGo, false);
		EnterRoomNameView roomName = connect.roomNameView = roomNameGo.Add<EnterRoomNameView>();
		// The back reference lets the room name view reach the options view that holds it.
		roomName.connectOptionView = connect;
		roomName.inputFieldRoomName = Field(roomNameGo, "InputFieldRoomName");
		Btn(roomNameGo, "OnCreate", roomName.OnCreate);

		GameObject loaderGo = Ui("LoaderView", root, false);
		LoaderView loader = common.loaderView = loaderGo.Add<LoaderView>();
		loader.textMessage = Label(loaderGo, "TextMessage");

		GameObject listGo = Ui("RoomListAndJoiningview", root, false);
		RoomListAndJoiningview list = common.roomJoiningView = listGo.Add<RoomListAndJoiningview>();
		list.roomItemPrefab = Prefabs.RoomItem;
		// Content is created active, so it shows whenever the list view does.
		list.content = Ui("Content", listGo).transform;
		list.inputFieldRoomName = Field(listGo, "InputFieldRoomName");
		Btn(listGo, "OnJoinByName", list.OnJoinByName);
		Btn(listGo, "OnBack", list.OnBack);

		GameObject messageGo = Ui("MessageView", root, false);
		MessageView message = common.messageView = messageGo.Add<MessageView>();
		message.textMessage = Label(messageGo, "TextMessage");
		Btn(messageGo, "OnOK", message.OnOK);

		common.parentShop = Rect(Ui("ParentShop", root));
		root.SetActive(true);
	}

	/// <summary>
	/// Level(1, "Desert", false, 0, 10, 5000) gives levelNo 1, isOpen false, collectedStar 0,
	/// requiredGold 10, requiredCash 5000.
	/// </summary>
	static LevelInfo Level(int no, string name, bool open, int stars, int gold, int cash)
	{
		return new LevelInfo { levelNo = no, levelName = name, isOpen = open, collectedStar = stars, requiredGold = gold, requiredCash = cash };
	}
}
