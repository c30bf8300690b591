/*
 * Keeps one player's control mode and death state matched across Photon clients. Each copy
 * registers by owner on Awake. A remote copy asks the owner through PlayerStatus_RPC, and the
 * owner replies with PlayerInitialConfig_RPC carrying its mode, car owner ID and death flag. The
 * copy then finds that car in carsByOwner and applies the mode with SwitchControll. Later switches
 * on the owning client go out as SwitchControll_RPC. It also places a map marker, counts catches
 * for the local killer, and drops a rider out of a car whose owner disconnects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Opsive.ThirdPersonController.Abilities;
using Opsive.ThirdPersonController;



public class PlayerNetworkObjerver : Photon.MonoBehaviour
{

	public CharacterRespawner playerRespawner;
	public Die playerDie;
	public bool isDeath;
	public ControllerHandler playerHandler;

	public RCC_CarControllerV3 attachedCar;
	public CarSelector playerCarSelector;
	public PlayerDriveModeController playerDriveModeController;
	public PlayerProperties playerProperties;
	public PlayerControllMode currentPlayerMode;
	public Animator thisAnimator;

	Vector3 networkPlayerLastPosition;
	Vector3 networkPlayerLastAngle;
	public ControllerHandler thisControllHandler;

	/// <summary>
	/// Owner of the car this player rides in. It is set on entering HANGOUT_IN_CAR with a car, and
	/// cleared on driving, walking or when that owner leaves.
	/// </summary>
	public PhotonPlayer hangoutCarPlayer;

	GameObject associatedMapItem;
	void Awake()
	{
		MultiplayerGameManager.Instance.playersByOwner.Add(photonView.owner, this.transform);
		thisControllHandler = this.GetComponent<ControllerHandler>();
		thisAnimator = this.GetComponent<Animator>();
		if (!photonView.isMine)
		{
			GetDefaulPlayerStatus();
		}
		InstantiateMapItem();
		playerDie = GetComponent<Die>();

		playerRespawner = GetComponent<CharacterRespawner>();
	}
	void OnDestroy()
	{
		if (associatedMapItem != null)
		{
			Destroy(associatedMapItem);
		}
	}
	void InstantiateMapItem()
	{
		if (MultiplayerGameManager.Instance.isMapThere)
		{
			associatedMapItem = Instantiate(Resources.Load("Map/PlayerMapItem")) as GameObject;
			associatedMapItem.GetComponent<MapItem>().target = this.transform;
		}
	}

	void Start()
	{
		if (!photonView.isMine)
		{
			// Only the owning client keeps its controller handler on; remote copies take their
			// state from RPCs instead.
			playerHandler.enabled = false;
		}
	}
	void OnEnable()
	{
		MultiplayerGameManager.onPlayerDie += MultiplayerGameManager_onPlayerDie;
		PersonController.onPlayerControllSwitch += PersonController_onPlayerControllSwitch;
		PhotonNetworkManager.onPlayerDisConnected += PhotonNetworkManager_onPlayerDisConnected;
		EventHandler.RegisterEvent(gameObject, "OnRespawn", OnRespawn);
	}
	void OnRespawn()
	{
		isDeath = false;
	}
	void MultiplayerGameManager_onPlayerDie(int killerViewID)
	{
		// Every copy hears each death, but only the local player's copy whose view ID matches the
		// killer counts the catch, so each client counts it once.
		if (photonView.isMine)
		{
			if (photonView.viewID == killerViewID)
			{
				Debug.Log("yes i have killed some one");
				MultiplayerGameManager.RaiseOnPlayerCatch();
				DataManager.Instance.TotalPlayerCatch += 1;
				MultiplayerGameManager.RaiseOnUserDataUpdate(null);
			}
		}
	}
	void PhotonNetworkManager_onPlayerDisConnected(PhotonPlayer disconnectedPlayer)
	{
		if (hangoutCarPlayer != null)
		{
			if (hangoutCarPlayer == disconnectedPlayer)
			{
				if (photonView.isMine)
				{
					// The local player switches through PersonController instead of moving its
					// transform here.
					PersonController.Instance.SwitchControll(PlayerControllMode.WALKING);
				}
				else
				{
					// A remote copy makes the walking exit around its own transform. At (10,0,5)
					// facing +z, it lands at (8,2,5), upright and unparented.
					currentPlayerMode = PlayerControllMode.WALKING;
					transform.position = transform.position + Vector3.up * 2 + transform.right * -2;
					transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
					transform.parent = null;
					playerProperties.SwitchControll(PlayerControllMode.WALKING, false);
					thisAnimator.SetBool("IsSteering", false);
					hangoutCarPlayer = null;
				}
			}
		}
	}
	void OnStartJump()
	{
		Debug.Log("OnStartJump");
		photonView.RPC("StartAbility_RPC", PhotonTargets.Others, 0);
	}

	void OnDisable()
	{
		EventHandler.UnregisterEvent(gameObject, "OnRespawn", OnRespawn);
		MultiplayerGameManager.onPlayerDie -= MultiplayerGameManager_onPlayerDie;
		PersonController.onPlayerControllSwitch -= PersonController_onPlayerControllSwitch;
		PhotonNetworkManager.onPlayerDisConnected -= PhotonNetworkManager_onPlayerDisConnected;
	}
	// Update is called once per frame
	void Update()
	{
	}

	void LerpCarTransformsPositions(Transform targetTransform, Vector3 to)
	{
		// Each call closes deltaTime*5 of the remaining gap, about 8% per frame at 60 fps, so
		// motion eases toward the target.
		targetTransform.position = Vector3.Lerp(targetTransform.position, to, Time.deltaTime * 5);

	}
	void LerpCarTransformsAngle(Transform targetTransform, Vector3 to)
	{
		Vector3 newAngle = Vector3.zero;

		// LerpAngle takes the short way round, so going from 350 to 10 passes through 0 over 20
		// degrees.
		newAngle.x = Mathf.LerpAngle(targetTransform.eulerAngles.x, to.x, Time.deltaTime * 5);
		newAngle.y = Mathf.LerpAngle(targetTransform.eulerAngles.y, to.y, Time.deltaTime * 5);
		newAngle.z = Mathf.LerpAngle(targetTransform.eulerAngles.z, to.z, Time.deltaTime * 5);
		targetTransform.eulerAngles = newAngle;
	}
	#region Controll
	void PersonController_onPlayerControllSwitch(PlayerControllMode mode, int carPlayerID)
	{
		// Only the owner broadcasts its own switches, and it sends them to every other client.
		if (photonView.isMine)
			photonView.RPC("SwitchControll_RPC", PhotonTargets.Others, (int)mode, carPlayerID);

	}

	public void SwitchControll(PlayerControllMode mode, Transform player, Transform car)
	{
		if (mode == PlayerControllMode.DRIVING)
		{
			// Passing false leaves the rendered geometry untouched.
			playerProperties.SwitchControll(mode, false);
			// Before the car is registered the player's own transform stands in for it, and has no
			// seat.
			if (car.GetComponent<GameCar>() != null)
				player.GetComponent<PlayerDriveModeController>().SetPlayerIKConfigStart(car.GetComponent<GameCar>().playerDriveModeConfig);
			hangoutCarPlayer = null;

		}
		else if (mode == PlayerControllMode.WALKING)
		{
			// Puts the player 2 units up and 2 to the left of the car, keeps only its yaw, and
			// detaches it from the car.
			player.transform.position = car.position + Vector3.up * 2 + car.right * -2;
			player.transform.eulerAngles = new Vector3(0, player.transform.eulerAngles.y, 0);
			player.transform.parent = null;
			playerProperties.SwitchControll(mode, false);
			thisAnimator.SetBool("IsSteering", false);
			player.GetComponent<PlayerHangoutModeMoving>().enabled = false;
			hangoutCarPlayer = null;

			// currentPlayerMode still holds the previous mode here because it is updated at the
			// end, so leaving a ride frees seat 0.
			if (currentPlayerMode == PlayerControllMode.HANGOUT_IN_CAR && car.GetComponent<GameCar>() != null)
			{
				car.GetComponent<GameCar>().otherSitsConfig[0].isUsed = false;
			}

		}
		else if (mode == PlayerControllMode.HANGOUT_IN_CAR)
		{
			playerProperties.SwitchControll(mode, false);
			GameCar gameCar = car.GetComponent<GameCar>();
			if (gameCar != null)
			{
				// The rider records the car's owner so that owner's disconnect can drop it out.
				hangoutCarPlayer = gameCar.GetComponent<PhotonCarObserver>().photonView.owner;
				player.GetComponent<PlayerHangoutModeController>().SetPlayerIKConfigStart(gameCar.otherSitsConfig[0]);
			}
		}

		currentPlayerMode = mode;

	}
	#endregion


	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
	}
	IEnumerator WaitAndShowPlayerDeathView()
	{
		// Only the owning client gets the death view, three seconds after dying.
		yield return new WaitForSeconds(3);
		GamePlayView.Instance.deathView.ShowView(playerRespawner);
	}
	public void OnDie()
	{
		isDeath = true;
		if (photonView.isMine)
		{
			StartCoroutine(WaitAndShowPlayerDeathView());
		}
	}

	public PhotonPlayer GetPlayerByID(int playerID)
	{
		// Linear search that returns null when no current player has that ID, for example after
		// they left.
		foreach (PhotonPlayer player in PhotonNetwork.playerList)
		{
			if (player.ID == playerID)
			{
				return player;
			}
		}
		return null;
	}
	#region PlayerIntialStatus
	public void GetDefaulPlayerStatus()
	{
		// Sent only to the owner, carrying this client's ID so the reply can come back.
		photonView.RPC("PlayerStatus_RPC", photonView.owner, PhotonNetwork.player.ID);
	}

	public void SendPlayerInitialConfig(int senderID)
	{
		// Runs on the owner and reports the local PersonController's mode and car ID, plus this
		// copy's death flag.
		photonView.RPC("PlayerInitialConfig_RPC", GetPlayerByID(senderID), (int)PersonController.Instance.playerControllMode, PersonController.Instance.currentCarID, isDeath);
	}

	#endregion
	#region PunRPC


	[PunRPC]
	public void PlayerStatus_RPC(int playerID)
	{
		SendPlayerInitialConfig(playerID);
	}
	[PunRPC]
	public void PlayerInitialConfig_RPC(int playerMode, int carPlayerID, bool isDie)
	{

		PhotonPlayer carOwner = GetPlayerByID(carPlayerID);
		Transform mayCar = null;

		if (carOwner != null)
			if (MultiplayerGameManager.Instance.carsByOwner.ContainsKey(carOwner))
			{
				mayCar = MultiplayerGameManager.Instance.carsByOwner[carOwner];
			}
		// With no known car for that owner, the player's own transform is used.
		if (mayCar == null)
		{
			mayCar = this.transform;
		}
		SwitchControll((PlayerControllMode)playerMode, this.transform, mayCar);
		isDeath = isDie;
		if (isDeath)
		{
			// A copy that joins late shows an already dead player in the death state.
			playerDie.InitialDeath();
		}
	}
	[PunRPC]
	public void SwitchControll_RPC(int playerMode, int carPlayerID)
	{
		PhotonPlayer carOwner = GetPlayerByID(carPlayerID);

		Transform mayCar = null;

		if (carOwner != null)
			if (MultiplayerGameManager.Instance.carsByOwner.ContainsKey(carOwner))
			{
				mayCar = MultiplayerGameManager.Instance.carsByOwner[carOwner];
			}
		if (mayCar == null)
		{
			mayCar = this.transform;
		}
		SwitchControll((PlayerControllMode)playerMode, this.transform, mayCar);
	}

	[PunRPC]
	public void StartAbility_RPC(int ability)
	{
	}
	#endregion
}
