/*
 * Shows each networked player's outfit on every client. The owning client applies its saved config
 * with the current police level. Every other copy sends RequestForClothConfig_RPC to the owner,
 * which answers through ClothConfig_RPC with its config as JSON, and the requester applies it.
 * Applying hides every piece and turns on one per slot by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerVisualObserver : Photon.MonoBehaviour
{

	public List<GameObject> presets;

	public List<GameObject> heads;

	public List<GameObject> shirts;

	public List<GameObject> paint;

	public List<GameObject> shoes;

	public List<GameObject> policePreset;

	public List<GameObject> policeRankArrows;
	PlayerClothConfig playerConfig;
	// Use this for initialization
	void Awake()
	{
		if (photonView.isMine)
		{
			Debug.Log("Config : " + DataManager.Instance.PlayerClothConf.IsPolicePlayer);
			playerConfig = DataManager.Instance.PlayerClothConf;
			playerConfig.Policelevel = DataManager.Instance.PoliceLevel;
			SetPlayerClothConfig(playerConfig);
		}
		else
		{
			photonView.RPC("RequestForClothConfig_RPC", photonView.owner, PhotonNetwork.player.ID);
		}
	}
	public PhotonPlayer GetPlayerByID(int playerID)
	{
		foreach (PhotonPlayer player in PhotonNetwork.playerList)
		{
			if (player.ID == playerID)
			{
				return player;
			}
		}
		return null;
	}
	void ToggleObjects(List<GameObject> objects, bool active)
	{
		foreach (GameObject Object in objects)
		{
			Object.SetActive(active);
		}

	}
	void SetActiveAt(List<GameObject> objects, int index)
	{
		// Indices outside the list, such as -1 or Count, are ignored, so a bad ID leaves that slot
		// empty instead of throwing.
		if (index >= 0 && index < objects.Count)
		{
			objects[index].SetActive(true);
		}
	}
	void DeactiveAll()
	{
		ToggleObjects(presets, false);
		ToggleObjects(heads, false);
		ToggleObjects(shirts, false);
		ToggleObjects(paint, false);
		ToggleObjects(shoes, false);
		ToggleObjects(policePreset, false);
		ToggleObjects(policeRankArrows, false);
	}
	void SetPlayerClothConfig(PlayerClothConfig config)
	{
		DeactiveAll();
		if (config.IsPolicePlayer == false)
		{
			if (config.IsPresetSelected)
			{
				SetActiveAt(presets, config.PresetID);
			}
			else
			{
				SetActiveAt(shirts, config.ShirtID);
				SetActiveAt(paint, config.PaintID);
			}
			SetActiveAt(heads, config.HeadID);
			SetActiveAt(shoes, config.ShoesID);
		}
		else
		{
			SetActiveAt(policePreset, config.PoliceClothID);
			// The rank uses the level sent inside the config, so remote copies show the owner's
			// level.
			SetActiveAt(policeRankArrows, config.Policelevel);
		}
	}
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{


	}

	#region PunRpC
	[PunRPC]
	public void RequestForClothConfig_RPC(int senderID)
	{
		// Runs on the owner, and the level is refreshed before serializing so the reply carries
		// the current rank.
		playerConfig.Policelevel = DataManager.Instance.PoliceLevel;
		string configString = Newtonsoft.Json.JsonConvert.SerializeObject(playerConfig);
		// The reply goes only to the requesting player, found by ID.
		photonView.RPC("ClothConfig_RPC", GetPlayerByID(senderID), configString);
	}
	[PunRPC]
	public void ClothConfig_RPC(string configData)
	{
		playerConfig = Newtonsoft.Json.JsonConvert.DeserializeObject<PlayerClothConfig>(configData);
		SetPlayerClothConfig(playerConfig);
	}
	#endregion
}
