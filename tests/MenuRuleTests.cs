/*
 * Checks the menu's rules one at a time, each from a fresh save whose balances start at zero
 * unless they are set on DataManager.Instance first. Car selection tests step right through the
 * Right helper, and the index reached decides which of four action buttons shows. Unlocks, rewards
 * and purchases are checked both on the saved balance and on what the view shows after a popup's
 * positive or negative button.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu's rules: car buttons, unlocks, ads, tuning, rewards paid once, level checks, shop and
/// sign-in.
/// </summary>
public class MenuRuleTests : GameTest
{
	/// <summary>
	/// Clicks the right arrow once per step, so starting from the first car it leaves the index
	/// equal to times; zero leaves the first car.
	/// </summary>
	void Right(int times)
	{
		for (int i = 0; i < times; i++) Run("click OnRigthArrow");
	}

	[Theory]
	[InlineData(0, "GoPlayButton")]
	[InlineData(1, "UnlockButton")]
	[InlineData(3, "VideoAdButton")]
	[InlineData(19, "FollowButton")]
	public void TheCarsIndexChoosesItsButton(int index, string button)
	{
		ToCarSelection();
		Right(index);
		// Each of the four buttons must be shown exactly when it is the expected one, so only one
		// is visible; for example index 1 gives UnlockButton.
		foreach (string name in new[] { "GoPlayButton", "UnlockButton", "VideoAdButton", "FollowButton" }) Assert.Equal(name == button, Shown("CarSelectionView/" + name));
	}

	[Fact]
	public void ArrowsWrapAroundBothWays()
	{
		ToCarSelection();
		Run("click OnLeftArrow");
		// Left from the first car wraps to Car25, the last one, and right from there wraps back to
		// Car1.
		Assert.Equal("Car25", DataManager.Instance.SelectedCar);
		Run("click OnRigthArrow");
		Assert.Equal("Car1", DataManager.Instance.SelectedCar);
	}

	[Fact]
	public void UnlockingWithTooLittleCashOpensTheShopAndKeepsTheCarLocked()
	{
		ToCarSelection();
		Right(6);
		Run("click OnUnlockCar", "click ButtonPositive", "wait 1");
		Assert.True(Shown("ParentShop/ShopView"));
		// With zero cash, the positive button leads to the shop and car 6 stays locked in
		// DataManager.
		Assert.False(DataManager.Instance.IsCarUnlocked(6));
	}

	[Fact]
	public void FollowingOnInstagramUnlocksCar19OnReturnToTheApp()
	{
		ToCarSelection();
		Right(19);
		Assert.Contains("OpenURL instagram://user?username=QUAVIZO", Run("click FollowButton/FollowOnInstagram"));
		Assert.True(Shown("FollowButton"));
		Run("pause", "resume");
		// The follow only counts after a pause and resume, that is, a return to the app; before
		// that the follow button stays shown.
		Assert.True(Shown("CarSelectionView/GoPlayButton"));
	}

	[Fact]
	public void ASkippedVideoStartsNothing()
	{
		ToCarSelection();
		Right(3);
		Run("set static Advertisement.showResult Skipped", "click OnWatchAdAndPlay", "wait 1");
		// A Skipped result loads no scene, which is checked across all output of the test.
		Assert.DoesNotContain("Loaded scene 2", Printed);
	}

	[Fact]
	public void WithoutUnityAdsAdMobsVideoPlaysAndClosingItStartsPlayAfterAReturnToTheMenu()
	{
		ToCarSelection();
		Run("click CarSelectionView/OnBack", "wait 0.6");
		ToCarSelection();
		Right(3);
		// With Unity Ads marked uninitialized, the AdMob rewarded video plays instead, and scene 2
		// loads within a second.
		Assert.Contains("AdMob rewarded video show", Run("set static Advertisement.initialized false", "click OnWatchAdAndPlay"));
		Assert.Contains("Loaded scene 2 GamePlay", Run("wait 1"));
	}

	[Fact]
	public void TheWritingColourComesFromATouchOnThePalette()
	{
		ToCarSelection();
		Run("click OnTuning", "touch 1200 300");
		// A touch at 1200, 300 must take the writing colour from palette pixel 36, 66.
		Assert.Equal(Art.Palette.GetPixel(36, 66), Get<SelectionCar>("Car1").textWriting.color);
	}

	[Fact]
	public void WheelsCycleAndTheChoiceIsKeptForPlay()
	{
		ToCarSelection();
		Run("click OnTuning", "click OnWheels", "click WheelsView/OnChange", "wait 0.1");
		// One change moves the wheels to Wheel - 2, and both the wheel object and the saved name
		// show it.
		Assert.NotNull(Find("Car1/WheelFL/Wheel - 2"));
		Assert.Equal("Wheel - 2", DataManager.Instance.SelectedWheelResourceName);
	}

	[Fact]
	public void SuspensionSlidersSetTheWheelsAndCarryToTheGameCar()
	{
		ToCarSelection();
		Run("click OnTuning", "click OnSuspension", "slide FrontSuspension 0.9", "click SuspensionView/OnBack", "click CarSelectionView/OnPlay", "wait 1");
		// The front slider at 0.9 must give a suspension distance of 0.41 on the game car, to
		// three decimals.
		Assert.Equal(0.41f, Get<GameCar>("Car1").frontSuspension[0].suspensionDistance, 3);
	}

	[Fact]
	public void TurboWithTooLittleCashOffersTheShop()
	{
		ToCarSelection();
		Run("click OnTuning", "click OnTurbo", "click OnUpgrade");
		Assert.Equal("OUT OF CASH", Text("PopUpView/TextTitle"));
		Run("click ButtonPositive", "wait 0.6");
		Assert.True(Shown("ParentShop/ShopView"));
		// With no cash, the turbo index stays at 0.
		Assert.Equal(0, Get<SelectionCar>("Car1").info.turboIndex);
	}

	[Fact]
	public void TurboLevelsAreBoughtWithCashUntilTheLastHidesTheUpgrade()
	{
		// The 6500 pays for three levels and leaves 500, so the three cost 6000 in all; after the
		// third, the upgrade hides and the saved index is 3.
		DataManager.Instance.Cash = 6500;
		ToCarSelection();
		Run("click OnTuning", "click OnTurbo", "click OnUpgrade", "click ButtonPositive");
		// After the first purchase, the button offers level 2.
		Assert.Equal("TURBO 2 UPGRADE", Text("TurboView/TextUpgrade"));
		Run("click OnUpgrade", "click ButtonPositive", "click OnUpgrade", "click ButtonPositive");
		Assert.False(Shown("TurboView/Upgrade"));
		Assert.Equal(500, Cash);
		Assert.Equal(3, DataManager.Instance.GetCarInfo(0).turboIndex);
	}

	[Fact]
	public void ClothArrowsWrapAroundBothWays()
	{
		ToCarSelection();
		Run("click CharacterSelectionButton", "wait 0.6", "click OnClothingType2", "click OnArrowRight", "click OnArrowRight", "click OnArrowRight");
		// Three right presses from the first shirt wrap back to Shirt0, and one left from the
		// first head wraps to Head2.
		Assert.True(Shown("PlayerSelectionController/Shirt0"));
		Run("click OnClothingType1", "click OnArrowLeft");
		Assert.True(Shown("PlayerSelectionController/Head2"));
	}

	[Fact]
	public void ThePoliceToggleDressesThePlayerFromThePoliceOptions()
	{
		ToCarSelection();
		Run("click OnTogglePlayer1", "click CharacterSelectionButton", "wait 0.6");
		// The police toggle swaps the normal options for police ones; one right arrow then picks
		// preset 1, and the saved config marks a police player.
		Assert.True(Shown("PlayerTogglePanel/PoliceSelected"));
		Assert.False(Shown("NormalPlayerOptions"));
		Run("click OnArrowRight", "click OnDone", "wait 0.7");
		Assert.True(Shown("PlayerSelectionController/PolicePreset1"));
		Assert.True(DataManager.Instance.PlayerClothConf.IsPolicePlayer);
	}

	[Fact]
	public void FollowRewardsArePaidOncePerNetworkAndThenTheTitleStopsOfferingThem()
	{
		ToCarSelection();
		Run("click OnFollow", "click FollowOnTwitter", "click FollowOnTwitter", "click FollowOnYoutube", "click FollowOnInstagram");
		// Twitter twice, YouTube and Instagram give 3000, which is 1000 per network with the
		// repeated Twitter click paying nothing. The title still offers coins until Facebook is
		// followed too.
		Assert.Equal(3000, Cash);
		Assert.Equal("Follow US And get 1000 coins.", Text("CarSelectionFollowText"));
		Run("click FollowOnFacebook");
		Assert.Equal("Follow US", Text("CarSelectionFollowText"));
	}

	[Fact]
	public void ASharePanelReopenedHandlesEachResultOnce()
	{
		ToCarSelection();
		Run("click OnShare", "wait 0.1", "click CancelSharing", "click OnShare", "wait 0.1");
		string printed = Run("click ShareOnTwitter", "wait 0.1");
		// Splitting into two pieces means the callback line appears exactly once, so reopening the
		// panel does not leave a second handler.
		Assert.Equal(2, printed.Split("[HandleOnShareIntentCallback]").Length);
		Assert.Equal(500, Cash);
	}

	[Fact]
	public void SharingTheCarToInstagramPaysOnce()
	{
		ToCarSelection();
		Run("click OnShare", "wait 0.1", "click ShareOnInstagram", "wait 0.1", "click MessageView/OnOK", "click ShareOnInstagram", "wait 0.1");
		Assert.Equal("Post Successful", Text("MessageView/TextMessage"));
		// The second Instagram share still reports success but adds nothing to the 500.
		Assert.Equal(500, Cash);
	}

	[Theory]
	[InlineData(0, 0, "OUT OF GOLD")]
	[InlineData(60, 0, "OUT OF CASH")]
	public void ALockedLevelChecksGoldBeforeCashAndOffersTheShop(int gold, int cash, string title)
	{
		DataManager.Instance.Gold = gold;
		DataManager.Instance.Cash = cash;
		Run("click LevelSelectionButton", "wait 0.1", "click LevelSelectionItem2/OnClick");
		Assert.Equal(title, Text("PopUpView/TextTitle"));
		Run("click ButtonPositive", "wait 0.6");
		Assert.True(Shown("ParentShop/ShopView"));
	}

	[Fact]
	public void NoOnTheLevelConfirmationSpendsNothing()
	{
		DataManager.Instance.Gold = 60;
		DataManager.Instance.Cash = 30000;
		Run("click LevelSelectionButton", "wait 0.1", "click LevelSelectionItem2/OnClick", "click ButtonNegative");
		// The negative button leaves the level closed and the 30000 cash unspent.
		Assert.True(Shown("LevelSelectionItem2/GoLevelClose"));
		Assert.Equal(30000, Cash);
	}

	[Fact]
	public void AnOpenLevelIsSelectedAndBackReturnsHome()
	{
		// The first level item selects level 0.
		Assert.Contains("OnLevelSelect 0", Run("click LevelSelectionButton", "wait 0.1", "click LevelSelectionItem1/OnClick"));
		Run("click LevelSelectionView/OnBack", "wait 0.6");
		Assert.True(Shown("HomeView"));
	}

	[Fact]
	public void APaidPackAddsItsCash()
	{
		Run("click HomeView/OnShop", "wait 0.5");
		// The next purchase is paid rather than cancelled, so the 200000 pack adds its full value,
		// and the overlay is gone 0.1 seconds later.
		StoreInventory.PayNextPurchase();
		Run("click ShopView/OnBuyCash200000", "wait 0.1");
		Assert.Equal("200000", Text("TopBarView/TextCash"));
		Assert.False(Shown("ProcessView"));
	}

	[Fact]
	public void RestoreShowsItsPopupAndBackClosesTheShop()
	{
		Run("click HomeView/OnShop", "wait 0.5", "click ShopView/OnRestore", "wait 0.1");
		Assert.Equal("Transactions Restore Successfully.", Text("PopUpView/TextDiscription"));
		Run("click ButtonPositive", "click ShopView/OnBack", "wait 0.6");
		// Back must remove the shop view from ParentShop entirely.
		Assert.Equal(0, Find("ParentShop").transform.childCount);
	}

	[Fact]
	public void GuestNoKeepsTheSignInAndSignInClosesIt()
	{
		Run("click HomeView/OnPlay", "click OnOnlineMode", "click OnPlayAsGuest", "click OnPlayAsGuestConfirmationNo");
		// Answering no to playing as a guest keeps the sign-in view and skips name entry.
		Assert.True(Shown("AuthView"));
		Assert.False(Shown("EnterNameView"));
		Run("click OnSignIN");
		Assert.False(Shown("AuthView"));
	}

	[Fact]
	public void AGuestIsNotAskedToSignInAgain()
	{
		ToOnlineCarSelection();
		Run("click CarSelectionView/OnBack", "wait 1", "click HomeView/OnPlay", "click OnOnlineMode", "wait 0.1");
		// Once a guest has entered a name, going online again skips sign-in and goes straight to
		// name entry.
		Assert.False(Shown("AuthView"));
		Assert.True(Shown("EnterNameView"));
	}
}
