/*
 * Plays offline from car selection into scene 2 and checks driving, taking traffic cars,
 * pedestrian hits, traffic braking, screenshots and the return to the menu. Every test starts
 * through PlayOffline, which leaves the player driving in offline Photon mode.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Offline play in scene 2.
/// </summary>
public class OfflineJobTests : GameTest
{
	[Fact]
	public void PlayingOfflineSpawnsTheCarThatTheArrowKeysDrive()
	{
		PlayOffline();
		Assert.True(PhotonNetwork.offlineMode);
		Run("hold UpArrow 1");
		// Holding the up arrow for one second must carry the car past z = 3.
		Assert.True(Find("Car1").transform.position.z > 3f);
	}

	[Fact]
	public void LeavingTheCarAndPressingLNearATrafficCarTakesIt()
	{
		PlayOffline();
		// The first L leaves the car and the player moves 4 along z to a traffic car. The second L
		// takes that car, which stops being traffic, while the old car's first collider is turned
		// off.
		Run("wait 2", "key L", "move Player 0 0 4 0", "wait 0.1", "key L", "wait 0.1");
		Assert.Equal(Find("TrafficCar1"), PersonController.Instance.currentCar);
		Assert.False(Get<CarControllSwitcher>("TrafficCar1").isTrafficCar);
		Assert.False(Get<CarControllSwitcher>("Car1").rccCarConfig.colliders[0].enabled);
		Assert.Equal(PlayerControllMode.DRIVING, PersonController.Instance.playerControllMode);
	}

	[Fact]
	public void HittingAPedestrianScreamsBleedsAndAddsAWantedStar()
	{
		PlayOffline();
		Run("move Pedestrian[0] 0 0 1", "wait 0.6");
		Assert.Equal(0.2f, Get<UnityEngine.UI.Image>("GamePlayView/ImageStar").fillAmount, 3);
		Assert.True(Get<PeopleSystem>("Pedestrian").useRagdoll);
		Assert.True(Get<AudioSource>("Pedestrian").isPlaying);
		Assert.NotNull(Find("Blood"));
	}

	[Fact]
	public void TrafficAheadBrakesAndIsReleasedOnceFar()
	{
		PlayOffline();
		Run("wait 2");
		// After two seconds, the traffic car ahead has been braked; reversing for 2.5 seconds
		// moves far enough to release it.
		Assert.False(Get<TSSimpleCar>("TrafficCar1").canUpdatePhysics);
		Run("hold DownArrow 2.5");
		Assert.True(Get<TSSimpleCar>("TrafficCar1").canUpdatePhysics);
	}

	[Fact]
	public void AScreenshotPausesOfflinePlayAndCancelKeepsSlowMotion()
	{
		PlayOffline();
		Run("click OnTimeToggle", "click OnScreenCapture", "wait 0.1");
		Assert.True(Shown("ShareScreenShotPanel"));
		Assert.Equal(0f, Time.timeScale);
		Run("click GamePlayView/CancelSharing");
		// The time toggle sets slow motion of 0.25, the screenshot pauses to 0, and cancel
		// restores 0.25 rather than 1.
		Assert.Equal(0.25f, Time.timeScale);
	}

	[Fact]
	public void MainMenuOnThePolicePopupLeavesTheRoomForTheMenu()
	{
		PlayOffline();
		Run("click ShowPolicePopup", "click OnMainMenu", "wait 1");
		// Only output after scene 2 loaded is searched, so the menu load counts only if it came
		// afterwards.
		Assert.Contains("Loaded scene 1 UI", Printed.Substring(Printed.IndexOf("Loaded scene 2")));
		Assert.False(PhotonNetwork.inRoom);
		Assert.False(PhotonNetwork.offlineMode);
	}
}
