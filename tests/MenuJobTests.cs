/*
 * Drives the menu screens end to end: each test clicks through the home, shop, level, car
 * selection, tuning, character or share views, then checks texts, shown objects and DataManager
 * values. Several tests call Restart between steps, which rebuilds the game but keeps the save
 * folder, so whatever survives the restart shows what was saved. Balances are set on
 * DataManager.Instance before the menu is used.
 */
using Xunit;

/// <summary>
/// The menu over the common canvas.
/// </summary>
public class MenuJobTests : GameTest
{
	[Fact]
	public void StartShowsTheMenuAndHomeButtonsOpenPagesShopAndModes()
	{
		// Opening a page prints an OpenURL line, so the test checks the output returned by Run.
		string printed = Run("click HomeView/OnFB", "click HomeView/OnYouTube", "click HomeView/OnShop", "wait 0.5");
		Assert.Contains("OpenURL https://www.facebook.com/ExampleStudio/", printed);
		Assert.Contains("OpenURL https://www.youtube.com/ExampleStudio", printed);
		Assert.True(Shown("ParentShop/ShopView"));
		Run("click ShopView/OnBack", "wait 0.5", "click HomeView/OnPlay", "wait 0.1");
		Assert.True(Shown("GameModeView"));
		// A fresh save shows zero gold on the top bar.
		Assert.Equal("0", Text("TopBarView/TextGold"));
	}

	[Fact]
	public void OnlineAsGuestAsksForANameBeforeCarSelection()
	{
		Run("click HomeView/OnPlay", "click OnOnlineMode", "click OnPlayAsGuest", "click OnPlayAsGuestConfirmationYes", "wait 0.1", "click EnterNameView/OnOK");
		Assert.Equal("Please enter your name.", Text("MessageView/TextMessage"));
		Run("click MessageView/OnOK", "type InputFieldName Ali", "click EnterNameView/OnOK", "wait 1");
		Assert.True(Shown("CarSelectionView"));
		Assert.Equal("Ali", PhotonNetwork.playerName);
	}

	[Fact]
	public void DriftModeChosenOnTheTopBarIsKeptAcrossARestart()
	{
		ToCarSelection();
		// Restart keeps only saved data, so the drift choice must already be written when the
		// toggle is clicked.
		Run("click GameModeToggle/Toggle");
		Restart();
		ToCarSelection();
		Assert.True(Shown("GameModeToggle/DriftObj"));
		Assert.False(Shown("GameModeToggle/ArcadeObj"));
	}

	[Fact]
	public void ConfirmingALockedLevelSpendsGoldAndCashAndOpensItForGood()
	{
		DataManager.Instance.Gold = 60;
		DataManager.Instance.Cash = 30000;
		Run("click LevelSelectionButton", "wait 0.1", "click LevelSelectionItem2/OnClick");
		// The popup names both costs, 10 gold and 5000 cash, before anything is spent.
		Assert.Equal("It will need 10 gold and 5000 cash.\nAre you sure?", Text("PopUpView/TextDiscription"));
		Run("click ButtonPositive");
		Assert.True(Shown("LevelSelectionItem2/GoLevelOpen"));
		// The balances are 30000 − 5000 = 25000 cash and 60 − 10 = 50 gold, and after the restart
		// the level is still open with cash still at 25000.
		Assert.Equal("25000", Text("TopBarView/TextCash"));
		Assert.Equal("50", Text("TopBarView/TextGold"));
		Restart();
		Run("click LevelSelectionButton", "wait 0.1");
		Assert.True(Shown("LevelSelectionItem2/GoLevelOpen"));
		Assert.Equal("25000", Text("TopBarView/TextCash"));
	}

	[Fact]
	public void TheCarShownIsRememberedAcrossARestart()
	{
		ToCarSelection();
		// Two right arrows from the first car give index 2, which is saved as Car3, so car names
		// count from 1.
		Run("click OnRigthArrow", "click OnRigthArrow");
		Restart();
		ToCarSelection();
		Assert.Equal(2, Get<CarSelectionView>("CarSelectionView").currentCarIndex);
		Assert.Equal("Car3", DataManager.Instance.SelectedCar);
	}

	[Fact]
	public void UnlockingACarWithEnoughCashShowsPlay()
	{
		DataManager.Instance.Cash = 20000;
		ToCarSelection();
		// Six steps right reach index 6, a locked car that costs 10500.
		for (int i = 0; i < 6; i++) Run("click OnRigthArrow");
		Run("click OnUnlockCar");
		Assert.Equal("You need 10500 Cash To Unlock Car. ", Text("PopUpView/TextDiscription"));
		Run("click ButtonPositive");
		// The unlock leaves 20000 − 10500 = 9500, and the play button replaces the unlock button.
		Assert.Equal(9500, Cash);
		Assert.True(Shown("CarSelectionView/GoPlayButton"));
	}

	[Fact]
	public void RatingPaysAThousandAndOpensTheStores()
	{
		ToCarSelection();
		string printed = Run("click OnRateButton", "click OnRateUS");
		Assert.Contains("OpenURL http://play.google.com/store/apps/details?id=com.quavizo.LegendOfDrift", printed);
		// Rating pays 1000 on a zero balance and hides the rate button.
		Assert.Equal("1000", Text("TopBarView/TextCash"));
		Assert.False(Shown("RateUsButton"));
	}

	[Fact]
	public void AFinishedVideoStartsPlayWithTheVideoCar()
	{
		ToCarSelection();
		// Reaching car selection has already shown an interstitial.
		Assert.Contains("AdMob interstitial show", Printed);
		// Three steps right reach index 3, the video car, and the finished video loads scene 2
		// holding Car4.
		Run("click OnRigthArrow", "click OnRigthArrow", "click OnRigthArrow", "click OnWatchAdAndPlay", "wait 1");
		Assert.Contains("Loaded scene 2 GamePlay", Printed);
		Assert.NotNull(Find("Car4"));
	}

	[Fact]
	public void TuningCarriesToTheGameCar()
	{
		ToCarSelection();
		Run("click OnTuning", "wait 0.1", "type InputFieldText SPEED", "click OnPaint", "touch 1500 800", "click OnPoster", "click OnBackSide", "click Poster3", "click PosterView/OnBack");
		Run("click CarSelectionView/OnPlay", "wait 1");
		Assert.Equal("SPEED", Get<GameCar>("Car1").textWriting.text);
		// The paint touch at 1500, 800 must pick the palette pixel at 265, 461, which is read from
		// Art.Palette rather than written as a fixed colour.
		Assert.Equal(Art.Palette.GetPixel(265, 461), Get<UnityEngine.MeshRenderer>("Car1/Body").material.color);
		Assert.Equal("Poster 3", Get<UnityEngine.UI.Image>("Car1/ImageBack").sprite.name);
	}

	[Fact]
	public void ClothesChosenAreSavedWhenTheCharacterViewCloses()
	{
		ToCarSelection();
		Run("click CharacterSelectionButton", "wait 0.6", "click OnClothingType2", "click OnArrowRight", "click OnDone", "wait 0.7");
		Assert.True(Shown("PlayerSelectionController/Shirt1"));
		// Shirt index 1 is saved once Done closes the view after 0.7 seconds.
		Assert.Equal(1, DataManager.Instance.PlayerClothConf.ShirtID);
	}

	[Fact]
	public void SharingTheCarToTwitterPaysFiveHundred()
	{
		ToCarSelection();
		string printed = Run("click OnShare", "wait 0.1", "click ShareOnTwitter", "wait 0.1");
		Assert.Contains("Share intent to com.twitter.android", printed);
		// Sharing pays 500 on a zero balance.
		Assert.Equal(500, Cash);
		Run("click MessageView/OnOK", "click CancelSharing");
		Assert.False(Shown("CarSelectionSharingView"));
	}

	[Fact]
	public void BuyingAPackShowsTheBusyOverlayUntilTheStoreCancels()
	{
		Run("click HomeView/OnShop", "wait 0.5", "click ShopView/OnBuyCash40000");
		// The busy overlay shows as soon as the purchase starts; 0.1 seconds later the cancel
		// hides it and no cash is added.
		Assert.True(Shown("ProcessView"));
		Run("wait 0.1");
		Assert.False(Shown("ProcessView"));
		Assert.Equal(0, Cash);
	}
}
