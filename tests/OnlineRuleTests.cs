/*
 * Drives the game through online play against a simulated network and checks the rules it
 * enforces. It covers room creation, the room list, chat, police hits on wanted cars, busts, catch
 * counts, and police ranks. It also covers the syncing of pedestrians, cars and players, and
 * riding along. Each test builds its scene with CreateRoom or ToRoomOptions, then feeds text
 * commands to Run. "net …" commands stand for other players or the server, and the printed output
 * is searched for sent RPCs. Assertions read UI text, visibility, DataManager fields and
 * PhotonNetwork state.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The online rules: rooms, chat, police and wanted, catches and ranks, syncing of pedestrians,
/// cars and players, riding along.
/// </summary>
public class OnlineRuleTests : GameTest
{
	/// <summary>
	/// Goes to the online car selection, runs the given commands there (typically to announce
	/// rooms), then presses play and waits 0.6 so the room options view is showing.
	/// </summary>
	void ToRoomOptions(params string[] before)
	{
		ToOnlineCarSelection();
		Run(before);
		Run("click CarSelectionView/OnPlay", "wait 0.6");
	}

	[Fact]
	public void ARoomNameInUseShowsTheServersMessage()
	{
		// The room "Taken" is announced before the view opens, so creating one with the same name
		// hits the server's refusal rather than a local check.
		ToRoomOptions("net room Taken CHASE 2");
		Run("click OnCreateChaseRoom", "type EnterRoomNameView/InputFieldRoomName Taken", "click EnterRoomNameView/OnCreate", "wait 0.1");
		Assert.Equal("A game with the specified id already exist.", Text("MessageView/TextMessage"));
		Assert.False(Shown("LoaderView"));
	}

	[Fact]
	public void AnEmptyRoomNameIsRefused()
	{
		ToRoomOptions();
		// The empty string is passed in quotes so the field is really cleared; the refusal happens
		// before any join, which is why the player stays out of a room.
		Run("click OnCreateDriftRoom", "type EnterRoomNameView/InputFieldRoomName \"\"", "click EnterRoomNameView/OnCreate", "wait 0.1");
		Assert.Equal("Please enter a room name.", Text("MessageView/TextMessage"));
		Assert.False(PhotonNetwork.inRoom);
	}

	[Fact]
	public void RoomRowsFollowTheRoomListEvenWhileClosedAndAFullRoomRefusesTheJoin()
	{
		// R1 starts at 3 of 4 players and R2 at 1 of 8.
		ToRoomOptions("net room R1 CHASE 3 4", "net room R2 DRIFT 1 8");
		// While the list is open, R1 fills to 4/4 and R2 disappears, so one row should remain
		// showing the updated count.
		Run("click OnJoinRoom", "net room R1 CHASE 4 4", "net unroom R2", "wait 0.1");
		Assert.Equal("4/4", Text("RoomItemView/NoOfPlayerText"));
		Assert.Equal(1, Find("RoomListAndJoiningview/Content").transform.childCount);
		Run("click RoomItemView/OnJoinRoom", "wait 0.1");
		Assert.Equal("Game full", Text("MessageView/TextMessage"));
		Run("click MessageView/OnOK", "click RoomListAndJoiningview/OnBack");
		Assert.True(Shown("ConnectOptionView"));
		// R1 is removed and R3 added while the list is closed, so reopening it must rebuild from
		// the current room list instead of keeping stale rows.
		Run("net unroom R1", "net room R3 DRIFT 2", "wait 0.1", "click OnJoinRoom");
		Assert.Equal(1, Find("RoomListAndJoiningview/Content").transform.childCount);
		Assert.Equal("R3", Text("RoomItemView/RoomNameText"));
	}

	[Fact]
	public void ChatArrivingWhileOpenIsReadAndArabicIsReshaped()
	{
		CreateRoom("Chase", "C1");
		// The chat view is open before the message arrives, so the unread counter stays empty.
		Run("click OnChatIcon", "net rpc PhotonNetworkManager OnChat Bob \"مرحبا\"");
		Assert.Equal("", Text("ChatCounterText"));
		// The expected text is the same word in joined, right-to-left presentation forms, as
		// produced by the Arabic reshaping.
		Assert.Contains("ﺎﺒﺣﺮﻣ", Text("ChatView/ChatText"));
	}

	[Fact]
	public void AnEmptyChatMessageIsNotSent()
	{
		CreateRoom("Chase", "C1");
		// Run returns what was printed, so the absence of an OnChat RPC shows nothing went out.
		Assert.DoesNotContain("RPC OnChat", Run("net join Bob", "type ChatInputField \"\""));
		Assert.Equal("", Text("ChatView/ChatText"));
	}

	/// <summary>
	/// Rows: a car that is not wanted is left alone; a wanted car at health 6 drops to 5; a wanted
	/// car at health 1 drops to 0 and pays the police player 1000.
	/// </summary>
	[Theory]
	[InlineData(false, 6, null, 0)]
	[InlineData(true, 6, "RPC OnPlayerHealth(5) -> All", 0)]
	[InlineData(true, 1, "RPC OnPlayerHealth(0) -> All", 1000)]
	public void APoliceCarHittingAWantedCarTakesAStarAndTheLastPaysThePolice(bool wanted, int health, string sent, int cash)
	{
		CreateRoom("Chase", "C1", "click OnTogglePlayer1");
		Run("net join Bob", "net spawn Bob Cars/Car2 10 0 0", "net rpc Car2 OnPlayerHealth " + health);
		if (wanted) Run("net rpc PhotonNetworkManager InformPolice Bob 2");
		// Police1 is placed 4.4 units behind Car2 on z to produce the collision.
		string printed = Run("move Car2 10 0 0", "move Police1 10 0 -4.4", "wait 0.1");
		if (sent == null) Assert.DoesNotContain("RPC OnPlayerHealth", printed);
		else Assert.Contains(sent, printed);
		Assert.Equal(cash, Cash);
	}

	[Fact]
	public void ABustedThiefIsToldThenLeavesTheRoomForTheMenu()
	{
		CreateRoom("Chase", "C1");
		// Health 0 on our own car is the bust; the message freezes the game with timeScale 0 until
		// OK loads scene 1 and leaves the room.
		Run("net rpc Car1 OnPlayerHealth 0");
		Assert.Equal("Ops ! you r busted.", Text("MessageView/TextMessage"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Loaded scene 1 UI", Run("click MessageView/OnOK", "wait 1"));
		Assert.False(PhotonNetwork.inRoom);
	}

	/// <summary>
	/// Rows trace the threshold: level 0 with 0 catches ranks up to 1 on the first catch. Level 1
	/// going from 1 to 2 catches stays at 1, and level 3 going from 9 to 10 stays at 3. The popup
	/// shows only when the level changed.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 1)]
	[InlineData(1, 1, 1)]
	[InlineData(3, 9, 3)]
	public void AReportedKillCountsACatchAndRanksUpOnlyAtTheNextThreshold(int level, int catches, int newLevel)
	{
		DataManager.Instance.PoliceLevel = level;
		DataManager.Instance.TotalPlayerCatch = catches;
		CreateRoom("Chase", "C1");
		Run("net join Bob", "net rpc MultiplayerGameManager PlayerDie 1002");
		Assert.Equal(catches + 1, DataManager.Instance.TotalPlayerCatch);
		Assert.Equal(newLevel, DataManager.Instance.PoliceLevel);
		Assert.Equal(newLevel != level, Shown("PoliceLevelUpPopup"));
	}

	[Fact]
	public void AKillByAnotherPlayerCountsNoCatch()
	{
		CreateRoom("Chase", "C1");
		// Only the 1002 report counts as a catch; 2001 leaves the catch total at 0.
		Run("net join Bob", "net rpc MultiplayerGameManager PlayerDie 2001");
		Assert.Equal(0, DataManager.Instance.TotalPlayerCatch);
	}

	[Fact]
	public void APedestrianHitElsewhereDiesHereAndTheSeededOneAppears()
	{
		Run("net room R9 CHASE 2");
		ToRoomOptions();
		Run("click OnJoinRoom", "type RoomListAndJoiningview/InputFieldRoomName R9", "click OnJoinByName", "wait 1");
		// Seeds two pedestrians in slots 0 and 1 with positions, angles and path ids, plus a
		// trailing 3.0 argument.
		Run("net rpc PhotonCharacterSpawner OnCharacterInfos " + Json("[{'positions':[8,0,4.9],'angels':[0,0,0],'pathID':1,'playerID':0},{'positions':[-2.1,0,20.6],'angels':[0,266.5,0],'pathID':2,'playerID':1}]") + " 3.0");
		GameObject hit = PhotonCharacterSpawner.Instance.networkCharacters[1];
		// The dying pedestrian keeps its object and is flagged dead, while slot 1 is replaced by a
		// new bot with the given id. That bot's position is fixed by the seed.
		Run("net rpc PhotonCharacterSpawner OnPlayerDie " + Json("{'diePlayerID':1,'direction':{'z':-1},'force':50,'newPlayerID':2,'seed':834}"));
		Assert.True(hit.GetComponent<PhotonPeopleSystem>().isPlayerDie);
		GameObject added = PhotonCharacterSpawner.Instance.networkCharacters[1];
		Assert.Equal(2, added.GetComponent<PhotonWaypointBot>().playerID);
		Assert.Equal(new Vector3(-0.4552393f, 0f, 20f), added.transform.position);
	}

	[Fact]
	public void ARemoteCarFollowsTheOwnersMotionAndEngineSound()
	{
		CreateRoom("Drift", "D1", "call static ObscuredPrefs.SetFloat SoundVolume 0.5");
		// Local volumes are set so the remote copies can be checked against them after the 0.5
		// sound volume is applied.
		Run("net join Bob", "wait 0.1", "net spawn Bob Cars/Car3 0 0 0", "set \"Car1/Engine Sound On AudioSource\" AudioSource.pitch 1.8", "set \"Car1/Engine Sound On AudioSource\" AudioSource.volume 0.8", "set \"Car1/Skid Sound AudioSource\" AudioSource.volume 0.6");
		// Car1's motion and effects are relayed to Car3 for 0.5 seconds of holding forward.
		Run("set Car1/WheelColliderFL/Particles1 ParticleSystem.emission.enabled true", "hold UpArrow 1", "net relay Car1 Car3", "wait 0.5");
		Assert.True(Find("Car3").transform.position.z > 4f);
		Assert.Equal(1.8f, Get<AudioSource>("Car3/Engine Sound On AudioSource").pitch);
		// Pitch is copied as is, but volumes are scaled by the saved sound volume: engine 0.8 ×
		// 0.5 = 0.4 and skid 0.6 × 0.5 = 0.3.
		Assert.Equal(0.4f, Get<AudioSource>("Car3/Engine Sound On AudioSource").volume, 3);
		Assert.Equal(0.3f, Get<PhotonCarSoundObserver>("Car3").skidMark.volume, 3);
		Assert.True(Get<ParticleSystem>("Car3/WheelFL/Grass Particles").emission.enabled);
		Assert.False(Get<ParticleSystem>("Car3/WheelFL/Sand Particles").emission.enabled);
	}

	[Fact]
	public void OurCarAnswersAnotherPlayersRequestWithItsLooks()
	{
		// Tuning writes "ALI" on our car, and the reply to another player's request must carry
		// that text.
		CreateRoom("Drift", "D1", "click OnTuning", "type InputFieldText ALI", "click WritingView/OnBack");
		Assert.Contains("\"text\":\"ALI\"", Run("net join Bob", "net rpc Car1 RequestForCarSettings"));
	}

	[Fact]
	public void ANewcomerIsToldEachPlayersStateAndClothes()
	{
		CreateRoom("Drift", "D1");
		Run("net join Bob", "net spawn Bob Player 3 0 0");
		// Each request from player 2 is answered to Bob alone, first with the player state and
		// then with the clothing config.
		Assert.Contains("RPC PlayerInitialConfig_RPC(0, 1, False) -> Bob", Run("net rpc Player[0] PlayerStatus_RPC 2"));
		Assert.Contains("RPC ClothConfig_RPC({\"IsPolicePlayer\":false,", Run("net rpc Player[0] RequestForClothConfig_RPC 2"));
	}

	[Theory]
	[InlineData("hasInterior false")]
	[InlineData("otherSitsConfig.0.isUsed true")]
	public void RidingAlongNeedsAnInteriorWithTheFirstSeatFree(string condition)
	{
		CreateRoom("Drift", "D1");
		// Car1 is moved away so Car3 is the nearest car; the player gets out with L, stands by
		// Car3 and tries to ride with H.
		Run("net join Bob", "move Car1 30 0 0", "net spawn Bob Cars/Car3 0 0 0", "set Car3 GameCar." + condition, "key L", "move Player[0] 0 0 -4 0", "wait 0.1", "key H", "wait 0.1");
		Assert.Equal(PlayerControllMode.WALKING, PersonController.Instance.playerControllMode);
		Assert.Equal("Car3(Clone)", Get<CarSelector>("Player[0]").nearestCar.name);
	}
}
