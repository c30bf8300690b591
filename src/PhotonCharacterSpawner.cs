/*
 * Spawns and syncs pedestrian NPCs in a Photon room. The master client creates the first
 * characters locally in Start, and when a player joins it sends that player a JSON snapshot of
 * every character in networkCharacters, which the newcomer rebuilds in OnCharacterInfos. Deaths
 * travel the same way: SendPlayDie reaches other clients through OnPlayerDie, and every client,
 * sender included, spawns the replacement from the same id and seed. currentSpawnCount caps
 * spawning at maxSpawnCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotonCharacterSpawner : Photon.MonoBehaviour
{

    public int currentSpawnCount;
    public bool AutoDestroy = true;
    public float DestroyTime = 10;
    public float SpawnTime = 5;
    public int maxSpawnCount = 100;
    public bool prewarm = true;
    public int prewarmCount = 10;
    public string malePrefabName = "ArabMale";



    public List<GameObject> networkCharacters;
    public static PhotonCharacterSpawner Instance;

    private int playerID = 0;
    private void Awake()
    {
        Instance = this;
        networkCharacters = new List<GameObject>();

        // check the room type
        // if the room type is drift the NPCs dont spawn

        ExitGames.Client.Photon.Hashtable roomProps = PhotonNetwork.room.customProperties;
        // A room whose RoomType property is DRIFT gets no NPCs: disabling here keeps Start's
        // prewarm from running.
        if (roomProps != null && roomProps.ContainsKey("RoomType") && roomProps["RoomType"].ToString().Equals  ("DRIFT"))
        {
            Debug.Log("RoomType : " + roomProps["RoomType"].ToString());
            this.enabled = false;
        }
    }

    private void OnEnable()
    {
        PhotonNetworkManager.onPlayerConnected += PhotonNetworkManager_onPlayerConnected;
    }


    private void OnDisable()
    {
        PhotonNetworkManager.onPlayerConnected -= PhotonNetworkManager_onPlayerConnected;
    }


    IEnumerator Start()
    {
        Instance = this;
        // Polls once per frame until WaypointManager.Instance exists, then prewarms.
        while (WaypointManager.Instance == null)
        {
            yield return null;
        }

        if (prewarm)
        {
            for (int i = 0; i < prewarmCount; i++)
            {
                // Paths are numbered from 1, so a prewarmCount of 3 spawns on paths 1, 2 and 3.
                SingleSpawn(i + 1);
            }
        }
    }
 

    void Spawn()
    {

        // Master only: spawns over the network and re-invokes itself every SpawnTime seconds until
        // maxSpawnCount is reached or this client stops being master.
        if (currentSpawnCount < maxSpawnCount && PhotonNetwork.isMasterClient)
        {
            GameObject ai = PhotonNetwork.Instantiate(malePrefabName, transform.position, transform.rotation, 0);
            Debug.Log("Instatiate : ");
            currentSpawnCount++;
            Invoke("Spawn", SpawnTime);
        }

    }

    void SingleSpawn(int pathWayPoint)
    {
        if (currentSpawnCount < maxSpawnCount && PhotonNetwork.isMasterClient)
        {
            // Local Instantiate, not PhotonNetwork; ids come from the post-incremented counter, so
            // the first gets 0 and the next 1.
            GameObject ai = Instantiate(Resources.Load(malePrefabName), transform.position, transform.rotation) as GameObject;
            currentSpawnCount++;
            ai.GetComponent<PhotonWaypointBot>().InitCharacter(playerID++, pathWayPoint);
        }
    }

    public void NewSpawn(int playerID, int seed)
    {
        // Neither checks for master nor counts toward currentSpawnCount; SendPlayDie and
        // OnPlayerDie pass the id and seed from a PlayerDieInfo.
        GameObject ai = Instantiate(Resources.Load(malePrefabName), transform.position, transform.rotation) as GameObject;
        ai.GetComponent<PhotonWaypointBot>().InitNewCharacter(playerID, seed);
    }

    IEnumerator WaitAndActiveNewSpawn()
    {
        yield return new WaitForSeconds(1f);
    }

    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
        }
    }


    private void PhotonNetworkManager_onPlayerConnected(PhotonPlayer newPlayer)
    {
        if (PhotonNetwork.isMasterClient)
        {
            List<CharacterInfos> infos = new List<CharacterInfos>();
            // Each character is captured with position, Euler angles, current waypoint and id,
            // stored as float arrays for Json.NET.
            foreach (GameObject ch in networkCharacters)
            {
                infos.Add(new CharacterInfos
                {
                    angels = CharacterInfos.VectorToFloat(ch.transform.eulerAngles),
                    positions = CharacterInfos.VectorToFloat(ch.transform.position),
                    pathID = ch.GetComponent<PhotonWaypointBot>().curWaypoint,
                    playerID = ch.GetComponent<PhotonWaypointBot>().playerID
                });
            }
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(infos);

            // Sent only to the joining player, with the master's network time so the receiver can
            // log the delay.
            photonView.RPC("OnCharacterInfos", newPlayer, json, PhotonNetwork.time); ;
        }
    }

    public int GetNextID()
    {
        // Takes the last list entry's id plus one, e.g. 7 gives 8; an empty list indexes -1 and
        // throws.
        return networkCharacters[networkCharacters.Count - 1].GetComponent<PhotonWaypointBot>().playerID + 1;
    }


    public void SendPlayDie(PlayerDieInfo dieInfo)
    {
        // Others excludes this client, so the replacement is spawned here directly.
        photonView.RPC("OnPlayerDie", PhotonTargets.Others, Newtonsoft.Json.JsonConvert.SerializeObject(dieInfo));
        NewSpawn(dieInfo.newPlayerID,   dieInfo.seed);
    }

    [PunRPC]
    public void OnCharacterInfos(string data, double timeInSeconds)
    {
        Debug.Log("Delay In Seconds : " + (PhotonNetwork.time - timeInSeconds));
        List<CharacterInfos> infos = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CharacterInfos>>(data);
        foreach(CharacterInfos ci in infos)
        {
            Debug.Log("Initializing Characters");
            GameObject ai = Instantiate(Resources.Load(malePrefabName), CharacterInfos.FloatToVector(ci.positions), Quaternion.Euler(CharacterInfos.FloatToVector(ci.angels))) as GameObject;
            currentSpawnCount++;
            // Argument order is path then id, the reverse of InitCharacter.
            ai.GetComponent<PhotonWaypointBot>().InitNetworkCharacter(ci.pathID, ci.playerID);
        }
    }


    [PunRPC]
    public void OnPlayerDie(string dieData)
    {
        PlayerDieInfo pdi = Newtonsoft.Json.JsonConvert.DeserializeObject<PlayerDieInfo>(dieData);
        PhotonPeopleSystem peopleSystem = null;
        // Stops at the first character whose id matches; with no match nothing dies and no
        // replacement spawns.
        foreach (GameObject ch in networkCharacters)
        {
            if (ch.GetComponent<PhotonWaypointBot>().playerID == pdi.diePlayerID)
            {
                peopleSystem = ch.GetComponent<PhotonPeopleSystem>();
                break;
            }
            
        }

        if (peopleSystem != null)
        {
            peopleSystem.PlayerDie(true, pdi.direction, pdi.force);
            // spawn other 
            NewSpawn(pdi.newPlayerID, pdi.seed);
        }
    }

}
