using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The room's manager. Gameplay is always a Photon room: offline play makes an offline room. In
/// the room it spawns the player's car and character and hands them to PersonController; it
/// informs the police of a thief and pays the police on a bust.
/// </summary>
public class MultiplayerGameManager : Photon.MonoBehaviour
{
	public static MultiplayerGameManager Instance;

	public Dictionary<PhotonPlayer, Transform> playersByOwner = new Dictionary<PhotonPlayer, Transform>();
	public Dictionary<PhotonPlayer, Transform> carsByOwner = new Dictionary<PhotonPlayer, Transform>();
	public bool isMapThere;
	public Sprite[] posters;
	public ArrestInfoBlink arrestInfo;
	public bool isPlayerPolish;

	public string playerPrefabName;
	public Transform spawnPoint;
	public int bustedReward = 1000;

	public delegate void OnUserDataUpdate(FireBaseData data);
	public static event OnUserDataUpdate onUserDataUpdate;

	public static void RaiseOnUserDataUpdate(FireBaseData data)
	{
		if (onUserDataUpdate != null)
		{
			onUserDataUpdate(data);
		}
	}

	public delegate void OnPlayerDie(int killerViewID);
	public static event OnPlayerDie onPlayerDie;

	public static void RaiseOnPlayerDie(int killerViewID)
	{
		if (onPlayerDie != null)
		{
			onPlayerDie(killerViewID);
		}
	}

	public delegate void OnPlayerCatch();
	public static event OnPlayerCatch onPlayerCatch;

	public static void RaiseOnPlayerCatch()
	{
		if (onPlayerCatch != null)
		{
			onPlayerCatch();
		}
	}

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		if (PhotonNetwork.inRoom)
		{
			SpawnPlayer();
		}
		else
		{
			PhotonNetwork.offlineMode = true;
			PhotonNetwork.CreateRoom("Offline", new RoomOptions() { MaxPlayers = 1 }, null);
		}
	}

	void OnJoinedRoom()
	{
		SpawnPlayer();
	}

	void OnLeftRoom()
	{
		PhotonNetwork.offlineMode = false;
	}

	/// <summary>
	/// The player's car (the police rank's car for a police player) and walking character.
	/// </summary>
	void SpawnPlayer()
	{
		string carName = DataManager.Instance.PlayerClothConf.IsPolicePlayer ? DataManager.Instance.policeLevels.GetPoliceLevelResourceName() : "Cars/" + DataManager.Instance.SelectedCar;
		GameObject car = PhotonNetwork.Instantiate(carName, spawnPoint.position, spawnPoint.rotation, 0);
		GameObject player = PhotonNetwork.Instantiate(playerPrefabName, spawnPoint.position, spawnPoint.rotation, 0);

		PersonController.Instance.player = player;
		PersonController.Instance.playerProperties = player.GetComponent<PlayerProperties>();
		PersonController.Instance.playerCarSelector = player.GetComponentInChildren<CarSelector>();
		PersonController.Instance.currentCar = car;
		PersonController.Instance.SetToDrivingMode();
	}

	public void OnPlayerHitPeople(int ownerID)
	{
		PhotonNetworkManager.Instance.InformPoliceAboutThisPlayer(PhotonNetwork.playerName, ownerID);
	}

	/// <summary>
	/// The police player is paid for a bust.
	/// </summary>
	public void CashOnBusted()
	{
		int cash = DataManager.Instance.Cash;
		DataManager.Instance.Cash += bustedReward;
		GamePlayView.Instance.ShowCashAnimation(cash, DataManager.Instance.Cash);
	}

	/// <summary>
	/// Sent to all by the client whose character was killed.
	/// </summary>
	[PunRPC]
	void PlayerDie(int killerViewID)
	{
		RaiseOnPlayerDie(killerViewID);
	}
}
