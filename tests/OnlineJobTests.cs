/*
 * Plays online rooms as the guest, with remote players, rooms and incoming RPCs simulated by net
 * commands. Each RPC sent prints a line with its target, so tests assert on the printed calls as
 * well as on the scene. CreateRoom reaches the room and runs its before commands at car selection,
 * for example choosing police.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Online rooms (scene 4 chase, 5 drift) with simulated remote players.
/// </summary>
public class OnlineJobTests : GameTest
{
	[Fact]
	public void CreatingAChaseRoomShowsTheLoaderThenTheRoomsScene()
	{
		ToOnlineCarSelection();
		Run("click CarSelectionView/OnPlay", "wait 0.6", "click OnCreateChaseRoom", "type EnterRoomNameView/InputFieldRoomName \"Ali's room\"", "click EnterRoomNameView/OnCreate");
		// The loader text is read before the one-second wait, while the room is still being
		// created, and the quoted name keeps its apostrophe as one argument.
		Assert.Equal("CREATING CHASE GAME...", Text("LoaderView/TextMessage"));
		Assert.Contains("Loaded scene 4 ChaseRoom", Run("wait 1"));
		Assert.Equal("Ali's room", PhotonNetwork.room.name);
	}

	[Fact]
	public void RoomsAreListedAndJoiningByNameFollowsTheCreatorsScene()
	{
		ToOnlineCarSelection();
		Run("click CarSelectionView/OnPlay", "wait 0.6", "net room R1 DRIFT 3 8", "click OnJoinRoom");
		// The room is listed with 3 of 8 players in drift mode, and joining by name loads scene 5
		// to match the room's mode; the joiner is not master.
		Assert.Equal("3/8", Text("RoomItemView/NoOfPlayerText"));
		Assert.Equal("DRIFT", Text("RoomItemView/GameModeText"));
		Assert.Contains("Loaded scene 5 DriftRoom", Run("type RoomListAndJoiningview/InputFieldRoomName R1", "click OnJoinByName", "wait 1"));
		Assert.False(PhotonNetwork.isMasterClient);
		Assert.False(Shown("TopBarView"));
	}

	[Fact]
	public void ChatShowsMeAndTheSenderAndCountsUnreadUntilOpened()
	{
		CreateRoom("Chase", "C1");
		Assert.Contains("RPC OnChat(Ali, hello there) -> Others", Run("net join Bob", "type ChatInputField hello there"));
		Run("net rpc PhotonNetworkManager OnChat Bob \"hi Ali\"");
		// Own messages are labelled Me in blue and others by their sender in yellow, each followed
		// by a blank line.
		Assert.Equal("<color=blue>Me : </color>hello there\n\n<color=yellow>Bob : </color>hi Ali\n\n", Text("ChatView/ChatText"));
		// The counter counts both the sent and the received message, and opening chat clears it to
		// an empty string.
		Assert.Equal("2", Text("ChatCounterText"));
		Run("click OnChatIcon");
		Assert.Equal("", Text("ChatCounterText"));
	}

	[Fact]
	public void AThiefHittingAPedestrianIsWantedThePoliceAlertedAndThePedestrianReplacedEverywhere()
	{
		CreateRoom("Chase", "C1");
		string printed = Run("net join Cop", "move ArabMale[0] 0 0 1", "wait 0.1");
		// The hit sends InformPolice to all with 1, marks the car WANTED and broadcasts the
		// pedestrian's death, after which networkCharacters holds 3 entries.
		Assert.Contains("RPC InformPolice(Ali, 1) -> All", printed);
		Assert.Equal("WANTED", Text("Car1/PlayerInfo/WantedText"));
		Assert.Contains("RPC OnPlayerDie({\"diePlayerID\":0,", printed);
		Assert.True(Get<PhotonPeopleSystem>("ArabMale[0]").isPlayerDie);
		Assert.Equal(3, PhotonCharacterSpawner.Instance.networkCharacters.Count);
	}

	[Fact]
	public void ThePoliceSeeTheBlinkingArrestNoticeForAThief()
	{
		CreateRoom("Chase", "C1", "click OnTogglePlayer1");
		// The police toggle before the room makes the local player police, so a remote car's
		// InformPolice shows the arrest text, plays the sound and marks that car wanted.
		Run("net join Bob", "net spawn Bob Cars/Car2 10 0 0", "net rpc PhotonNetworkManager InformPolice Bob 2", "wait 0.2");
		Assert.Equal("Bob player hit people arrest him.", Text("ArrestInfoBlink/ArrestInfoText"));
		Assert.True(Get<AudioSource>("SoundManager").isPlaying);
		Assert.True(Shown("Car2/PlayerInfo/WantedText"));
	}

	[Fact]
	public void AJoiningPlayerReceivesThePedestriansWhereTheMasterPlacedThem()
	{
		Run("net room Room9 CHASE 2");
		ToOnlineCarSelection();
		Run("click CarSelectionView/OnPlay", "wait 0.6", "click OnJoinRoom", "type RoomListAndJoiningview/InputFieldRoomName Room9", "click OnJoinByName", "wait 1");
		// Json turns single quotes into escaped double quotes, so the array passes as one argument
		// that places one pedestrian at -2.1, 0, 20.6.
		Run("net rpc PhotonCharacterSpawner OnCharacterInfos " + Json("[{'positions':[-2.1,0,20.6],'angels':[0,266.5,0],'pathID':2,'playerID':4}]") + " 3.0");
		Assert.Single(PhotonCharacterSpawner.Instance.networkCharacters);
		Assert.Equal(new Vector3(-2.1f, 0f, 20.6f), PhotonCharacterSpawner.Instance.networkCharacters[0].transform.position);
		// A trigger with the alarm tag, placed on the pedestrian, must make its waypoint bot run
		// within 0.1 seconds.
		GameObject alarm = new GameObject("Alarm") { tag = "Allarm" };
		alarm.AddComponent<BoxCollider>().isTrigger = true;
		alarm.transform.position = PhotonCharacterSpawner.Instance.networkCharacters[0].transform.position;
		Run("wait 0.1");
		Assert.True(PhotonCharacterSpawner.Instance.networkCharacters[0].GetComponent<PhotonWaypointBot>().run);
	}

	[Fact]
	public void ARemoteCarAsksForTheOwnersLooksAndShowsThem()
	{
		CreateRoom("Drift", "D1");
		// Spawning a remote car sends a settings request addressed only to its owner.
		Assert.Contains("RPC RequestForCarSettings() -> Bob", Run("net join Bob", "net spawn Bob Cars/Car3 20 0 0"));
		Run("net rpc Car3 SychCarInfo " + Json("{'wheelName':'Wheel - 4','carInfo':{'color':{'r':1,'a':1},'textColor':{'b':1,'a':1},'text':'BOB','frontIndex':1},'isWanted':true,'health':4}"));
		Assert.Equal("BOB", Text("Car3/TextWriting"));
		Assert.Equal(1f, Get<MeshRenderer>("Car3/Body").material.color.r);
		Assert.Equal(0f, Get<MeshRenderer>("Car3/Body").material.color.g);
		Assert.NotNull(Find("Car3/WheelFL/Wheel - 4"));
		// Health 4 fills the bar to 4/6, and colour fields left out of the JSON read as 0, so
		// green is 0.
		Assert.Equal(4f / 6f, Get<UnityEngine.UI.Image>("Car3/PlayerHealthProgrees").fillAmount, 3);
	}

	[Fact]
	public void AnotherPlayersClothesAndSwitchToWalkingAreShown()
	{
		CreateRoom("Drift", "D1");
		string printed = Run("net join Bob", "net spawn Bob Player 3 0 0");
		Assert.Contains("RPC RequestForClothConfig_RPC(1) -> Bob", printed);
		Assert.Contains("RPC PlayerStatus_RPC(1) -> Bob", printed);
		// Sending 2, 1 and then 0 ends on DRIVING; after the cloth config, 1 shows preset 2 and
		// the player walking.
		Run("net rpc Player[1] SwitchControll_RPC 2 2", "net rpc Player[1] SwitchControll_RPC 1 2", "net rpc Player[1] SwitchControll_RPC 0 2");
		Assert.Equal(PlayerControllMode.DRIVING, Get<PlayerNetworkObjerver>("Player[1]").currentPlayerMode);
		Run("net spawn Bob Cars/Car3 0 0 0", "net rpc Player[1] ClothConfig_RPC " + Json("{'IsPresetSelected':true,'PresetID':2,'HeadID':1}"), "net rpc Player[1] SwitchControll_RPC 1 2");
		Assert.True(Shown("Player[1]/Preset2"));
		Assert.Equal(PlayerControllMode.WALKING, Get<PlayerNetworkObjerver>("Player[1]").currentPlayerMode);
	}

	[Fact]
	public void HNearAnotherPlayersCarRidesAlongUntilItsOwnerLeaves()
	{
		CreateRoom("Drift", "D1");
		// The own car is moved away, so after L only the remote Car3 is close to the player.
		Run("net join Bob", "move Car1 30 0 0", "net spawn Bob Cars/Car3 0 0 0", "key L", "move Player[0] 0 0 -4 0", "wait 0.1");
		Assert.Contains("RPC SwitchControll_RPC(2, 2) -> Others", Run("key H", "wait 0.1"));
		Assert.Equal(PlayerControllMode.HANGOUT_IN_CAR, PersonController.Instance.playerControllMode);
		Assert.True(Get<GameCar>("Car3").otherSitsConfig[0].isUsed);
		Run("move Car3 10 0 20", "wait 0.1");
		// While riding along, the player stays at the passenger seat as the car moves.
		Assert.Equal(Find("Car3/PassengerSeat").transform.position, Find("Player[0]").transform.position);
		// When the owner leaves, the rider goes back to walking.
		Run("net leave Bob", "wait 0.1");
		Assert.Equal(PlayerControllMode.WALKING, PersonController.Instance.playerControllMode);
	}

	[Fact]
	public void AKilledCharacterSeesTheDeathViewAfterThreeSecondsAndRespawns()
	{
		CreateRoom("Chase", "C1");
		// The death view must be hidden at 2.9 seconds and shown at 3.1, which brackets a
		// three-second delay.
		Run("net join Bob", "key L", "call Player PlayerNetworkObjerver.OnDie", "wait 2.9");
		Assert.False(Shown("DeathView"));
		Run("wait 0.2");
		Assert.True(Shown("DeathView"));
		Assert.Contains("RPC RPC_Spawn1((", Run("click DeathView/OnRespawn"));
		// Respawn puts the player back alive at z -10.
		Assert.Equal(-10f, Find("Player").transform.position.z);
		Assert.False(Get<PlayerNetworkObjerver>("Player").isDeath);
	}

	[Fact]
	public void CreatingADriftAreaNotifiesEveryPlayerForThreeSecondsFromTheLatest()
	{
		CreateRoom("Drift", "D1");
		Assert.Contains("RPC OnCreateDriftArea(Ali) -> Others", Run("net join Bob", "click ShowDriftAreaPopup", "click CreateDriftAreaPopup/OnCreate"));
		// Areas are created at 0 and 2 seconds. At 3.2 the notice still shows the second creator,
		// and at 5.1, which is 3.1 seconds after the latest, it hides, so each new area restarts
		// the three seconds.
		Run("net join Cat", "net rpc PhotonNetworkManager OnCreateDriftArea Bob", "wait 2", "net rpc PhotonNetworkManager OnCreateDriftArea Cat", "wait 1.2");
		Assert.Equal("Cat created drift area.", Text("GamePlayNotificationText"));
		Assert.True(Shown("GamePlayNotificationText"));
		Run("wait 1.9");
		Assert.False(Shown("GamePlayNotificationText"));
	}
}
