using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The room's manager: spawns the player's car and character, informs the police and pays on a
/// bust.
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

	public void OnPlayerHitPeople(int ownerID) { throw new System.NotImplementedException(); }
	public void CashOnBusted() { throw new System.NotImplementedException(); }
}
