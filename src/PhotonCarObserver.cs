/*
 * Keeps a networked car in step across Photon clients. On the owning client, Awake applies the
 * locally selected car look, and each serialization tick writes steering, velocity, pose, wheel
 * poses and a JSON list of wheel particle flags. On other clients, Awake strips the driving
 * components, asks the owner by RPC for its settings, and builds ground particles for each wheel;
 * Update then eases the car toward a position extrapolated from velocity. Settings travel as a
 * JSON InitCarNetworkSetting through RequestForCarSettings and SychCarInfo, and health changes
 * reach every client through the OnPlayerHealth RPC.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Newtonsoft.Json;

public class PhotonCarObserver : Photon.MonoBehaviour {

    public PhotonCarSoundObserver soundObserver;
    public Transform steeringWheel;
    public bool isPoliceCar;
    public Text playerNameText;
    public RCC_CarControllerV3 thisCarController;
    public List<GameObject> removableObjects;
    public List<MonoBehaviour> removableScripts;
    public List<Transform> wheelTransform;
    public GameCar gameCar;
    public bool isWheelInitialized;

    public List<RCC_WheelCollider> carWheelColliders;
    /// <summary>
    /// On non-owner clients each of these per-wheel lists gets one particle system per ground
    /// friction type, and SetParticleEmission reads the first three of each.
    /// </summary>
    public List<ParticleSystem> wheel1Particles = new List<ParticleSystem>();
    public List<ParticleSystem> wheel2Particles = new List<ParticleSystem>();
    public List<ParticleSystem> wheel3Particles = new List<ParticleSystem>();
    public List<ParticleSystem> wheel4Particles = new List<ParticleSystem>();

    public PhotonNetworkPlayerInfo networkPlayerInfo;
    
    ParticleSystem.EmissionModule emission;

    /// <summary>
    /// Latest received steering wheel z angle, which Update eases toward.
    /// </summary>
    float networkSteeringAngel;

    Vector3 networkCarLastPosition;
    Vector3 networkCarLastAngle;

    List<Vector3> networkWheelPositions;
    List<Vector3> networkWheelAngles;

    /// <summary>
    /// Emission flags (1 on, 0 off) flattened in collider order and then in each collider's
    /// particle order; they are written and read as a JSON string.
    /// </summary>
    List<int> particleStatus = new List<int>();

    GameObject associatedMapItem;

    /// <summary>
    /// Velocity and Time.time of the last received packet, used together to extrapolate the remote
    /// car's position between packets.
    /// </summary>
    public Vector3 networkVelocity;
    public float updateTime;

    #region MONOBEHAVIOUR FUNCTIONS

    private void OnEnable()
    {
        if (playerNameText != null)
            playerNameText.color = Color.yellow;
    }
    
    private void OnDisable()
    {
        
    }

    private void OnDestroy()
    {
        // The map marker is a separate object, not a child of the car, so it has to be destroyed
        // explicitly along with the car.
        if (associatedMapItem != null)
            Destroy(associatedMapItem);
    }

    // Use this for initialization
    public void Awake () {

        InstantiateMapItem();

        soundObserver = GetComponent<PhotonCarSoundObserver>();
        // Adding the sound observer to the observed components makes its OnPhotonSerializeView run
        // in the same ticks as this one.
        photonView.ObservedComponents.Add(soundObserver);

        playerNameText.text = photonView.owner.name;

        MultiplayerGameManager.Instance.carsByOwner.Add(photonView.owner, transform);

        

        if (!photonView.isMine)
        {
            RemoveOtherComponents();

            // Sends the request only to the owning client; the reply comes back as SychCarInfo.
            photonView.RPC("RequestForCarSettings", photonView.owner);
            
            // Builds one disabled particle system per friction type under each of the first four
            // wheel transforms, so wheelTransform needs at least four entries; the four loops
            // differ only in the wheel index and the target list.
            for (int i = 0; i < RCC_GroundMaterials.Instance.frictions.Length; i++)
            {
                GameObject groundParticle = Instantiate(RCC_GroundMaterials.Instance.frictions[i].groundParticles, transform.position, transform.rotation);
                emission = groundParticle.GetComponent<ParticleSystem>().emission;
                emission.enabled = false;

                // SetParent with false keeps the local values, and they are then zeroed so the
                // effect sits exactly at the wheel.
                groundParticle.transform.SetParent(wheelTransform[0], false);
                groundParticle.transform.localPosition = Vector3.zero;
                groundParticle.transform.localRotation = Quaternion.identity;
                
                wheel1Particles.Add(groundParticle.GetComponent<ParticleSystem>());
            }

            for (int i = 0; i < RCC_GroundMaterials.Instance.frictions.Length; i++)
            {
                GameObject groundParticle = Instantiate(RCC_GroundMaterials.Instance.frictions[i].groundParticles, transform.position, transform.rotation);
                emission = groundParticle.GetComponent<ParticleSystem>().emission;
                emission.enabled = false;

                groundParticle.transform.SetParent(wheelTransform[1], false);
                groundParticle.transform.localPosition = Vector3.zero;
                groundParticle.transform.localRotation = Quaternion.identity;

                wheel2Particles.Add(groundParticle.GetComponent<ParticleSystem>());
            }

            for (int i = 0; i < RCC_GroundMaterials.Instance.frictions.Length; i++)
            {
                GameObject groundParticle = Instantiate(RCC_GroundMaterials.Instance.frictions[i].groundParticles, transform.position, transform.rotation);
                emission = groundParticle.GetComponent<ParticleSystem>().emission;
                emission.enabled = false;

                groundParticle.transform.SetParent(wheelTransform[2], false);
                groundParticle.transform.localPosition = Vector3.zero;
                groundParticle.transform.localRotation = Quaternion.identity;

                wheel3Particles.Add(groundParticle.GetComponent<ParticleSystem>());
            }

            for (int i = 0; i < RCC_GroundMaterials.Instance.frictions.Length; i++)
            {
                GameObject groundParticle = Instantiate(RCC_GroundMaterials.Instance.frictions[i].groundParticles, transform.position, transform.rotation);
                emission = groundParticle.GetComponent<ParticleSystem>().emission;
                emission.enabled = false;

                groundParticle.transform.SetParent(wheelTransform[3], false);
                groundParticle.transform.localPosition = Vector3.zero;
                groundParticle.transform.localRotation = Quaternion.identity;

                wheel4Particles.Add(groundParticle.GetComponent<ParticleSystem>());
            }
        }
        else
        {
            CarInfo carInfo = DataManager.Instance.GetCarInfo(DataManager.Instance.SelectedCarIndex);
            SetCarSettings(carInfo);
            // Tells the manager whether the local player drives a police car.
            MultiplayerGameManager.Instance.isPlayerPolish = isPoliceCar;
        }
    }

    void InstantiateMapItem()
    {
        if (MultiplayerGameManager.Instance.isMapThere)
        {
            // The marker is only spawned when the manager reports a map, and MapItem then follows
            // this transform.
            associatedMapItem = Instantiate(Resources.Load("Map/CarMapItem")) as GameObject;
            associatedMapItem.GetComponent<MapItem>().target = transform;
        }
    }

    void Update()
    {
        if (!photonView.isMine)
        {
            // Extrapolates from the last received position by velocity times the time since it
            // arrived; for example, velocity (10,0,0) and 0.2 s since the packet predicts 2 units
            // further along x.
            Vector3 predictedPosition = networkCarLastPosition + (networkVelocity * (Time.time - updateTime));
            LerpCarTransformsPositions(transform, predictedPosition);
            LerpCarTransformsAngle(transform, networkCarLastAngle);

            if (steeringWheel != null)
            {
                Vector3 newAngle = steeringWheel.localEulerAngles;
                // Mathf.LerpAngle takes the short way round, so an angle of 350 easing toward 10
                // passes through 0 rather than back through 180.
                newAngle.z = Mathf.LerpAngle(newAngle.z, networkSteeringAngel, Time.deltaTime * 5f);
                steeringWheel.localEulerAngles = newAngle;
            }

            // Stays null until the first packet arrives, so the wheels are not touched before
            // then; both received lists are indexed by wheelTransform, whose count must match the
            // sender's.
            if (networkWheelAngles != null)
            {
                Transform t;
                for (int i = 0; i < wheelTransform.Count; i++)
                {
                    t = wheelTransform[i];
                    t.localEulerAngles = networkWheelAngles[i];
                    Vector3 angle = t.localEulerAngles;
                    angle.x = Mathf.LerpAngle(angle.x, networkWheelAngles[i].x, Time.deltaTime * 5f);
                    angle.y = Mathf.LerpAngle(angle.y, networkWheelAngles[i].y, Time.deltaTime * 5f);
                    angle.z = Mathf.LerpAngle(angle.z, networkWheelAngles[i].z, Time.deltaTime * 5f);
                    t.localEulerAngles = angle;
                    t.localPosition = Vector3.Lerp(t.localPosition, networkWheelPositions[i], Time.deltaTime * 5f);
                }
            }
        }
        
        //UI Management
        TextLookAt();
    }

    void TextLookAt()
    {
        // Turns the name label toward the camera every frame, on the owner's car and on remote
        // cars alike.
        playerNameText.transform.LookAt(RCC_Camera.Instance.cam.transform.position);
    }

    void LerpCarTransformsPositions(Transform targetTransform, Vector3 to)
    {
        // A factor of Time.deltaTime * 4 covers about 6.7 percent of the remaining distance per
        // frame at 60 fps, so the car trails its target smoothly instead of snapping to it.
        targetTransform.position = Vector3.Lerp(targetTransform.position, to, Time.deltaTime * 4f);
    }

    void LerpCarTransformsAngle(Transform targetTransform, Vector3 to)
    {
        Vector3 newAngle = Vector3.zero;
        // Each axis is eased separately with LerpAngle so that no axis swings the long way across
        // the 0/360 boundary.
        newAngle.x = Mathf.LerpAngle(targetTransform.eulerAngles.x, to.x, Time.deltaTime * 5f);
        newAngle.y = Mathf.LerpAngle(targetTransform.eulerAngles.y, to.y, Time.deltaTime * 5f);
        newAngle.z = Mathf.LerpAngle(targetTransform.eulerAngles.z, to.z, Time.deltaTime * 5f);
        targetTransform.eulerAngles = newAngle;
    }
    #endregion MONOBEHAVIOUR FUNCTIONS

    #region CUSTOM FUNCTIONS

    /// <summary>
    /// A kinematic rigidbody is not moved by physics, which leaves the remote copy's motion to
    /// Update's interpolation; the car controller, camera config and listed scripts are removed
    /// because only the owner drives the car.
    /// </summary>
    void RemoveOtherComponents()
    {
        //Remove physics and scripts that user other clients cars not need
        GetComponent<Rigidbody>().isKinematic = true;
        Destroy(GetComponent<RCC_CarControllerV3>());
        Destroy(GetComponent<RCC_CameraConfig>());
        GetComponent<GameCar>().enabled = false; //Not Need!
        Destroy(GetComponent<ReflectionProbConfig>()); //Not need!

        foreach (GameObject removableObject in removableObjects)
        {
            // DestroyImmediate removes these objects at once rather than at the end of the frame.
            DestroyImmediate(removableObject);
        }

        foreach (MonoBehaviour script in removableScripts)
        {
            Destroy(script);
        }
    }

    void InitWheelsIfNotInitialized(string wheelName)
    {
        // Runs only on remote copies and only once; the flag is set before anything is
        // instantiated, so later SychCarInfo calls do not add a second set of wheels.
        if (!photonView.isMine && !isWheelInitialized)
        {
            isWheelInitialized=true;
            for (int i = 0; i < gameCar.wheels.Length; i++)
            {
                // Loads the prefab named in the payload from Resources/Wheels and fits one copy to
                // each gameCar wheel at 85 percent scale.
                GameObject wheelGO = Instantiate(Resources.Load<GameObject>("Wheels/" + wheelName));
                wheelGO.transform.parent = gameCar.wheels[i];
                wheelGO.transform.localScale = Vector3.one * 0.85f;
                wheelGO.transform.localPosition = Vector3.zero;
                wheelGO.transform.localRotation = Quaternion.identity;
            }
        }
    }
    #endregion CUSTOM FUNCTIONS

    #region PHOTON FUNCTIONS
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // The write and read sides must keep the same order: optional steering angle, velocity,
        // position, euler angles, all wheel angles, all wheel positions, then the particle JSON.
        // The steering value is exchanged only when steeringWheel is set, so sender and receiver
        // must agree on that.
        if (stream.isWriting)
        {
            if (steeringWheel != null)
            {
                stream.SendNext(steeringWheel.localEulerAngles.z);
            }

            stream.SendNext(GetComponent<Rigidbody>().velocity);
            
            stream.SendNext(transform.position);
            stream.SendNext(transform.eulerAngles);
            
            for (int i = 0; i < wheelTransform.Count; i++)
            {
                stream.SendNext(this.wheelTransform[i].localEulerAngles);
            }
            
            for (int k = 0; k < wheelTransform.Count; k++)
            {
                stream.SendNext(this.wheelTransform[k].localPosition);
            }         
            
            // A new list is built on every write so that flags from the previous tick are not
            // carried over.
            particleStatus = new List<int>();
            foreach (RCC_WheelCollider wheelCollider in carWheelColliders)
            {
                foreach (ParticleSystem wheelParticle in wheelCollider.allWheelParticles)
                {
                    particleStatus.Add(wheelParticle.emission.enabled ? 1 : 0);
                }
            }

            stream.SendNext(JsonConvert.SerializeObject(particleStatus));
                
        }
        else
        {
            if (steeringWheel != null)
            {
                networkSteeringAngel = (float)stream.ReceiveNext();
            }
            networkVelocity = (Vector3)stream.ReceiveNext();
            networkCarLastPosition = (Vector3)stream.ReceiveNext();
            networkCarLastAngle = (Vector3)stream.ReceiveNext();

            networkWheelAngles = new List<Vector3>();
            for (int i = 0; i < wheelTransform.Count; i++)
            {                
                networkWheelAngles.Add( (Vector3)stream.ReceiveNext());
            }

            networkWheelPositions = new List<Vector3>();
            for (int i = 0; i < wheelTransform.Count; i++)
            {
                networkWheelPositions.Add((Vector3)stream.ReceiveNext());
            }

            particleStatus = JsonConvert.DeserializeObject<List<int>>((string)stream.ReceiveNext());
                       
            // The offsets 0, 3, 6 and 9 assume three particle entries per wheel collider, so the
            // status list needs at least twelve entries.
            SetParticleEmission(wheel1Particles, particleStatus, 0);
            SetParticleEmission(wheel2Particles, particleStatus, 3);
            SetParticleEmission(wheel3Particles, particleStatus, 6);
            SetParticleEmission(wheel4Particles, particleStatus, 9);

            // Stamps the arrival time that Update uses for extrapolation.
            updateTime = Time.time;
        }
    }

    void SetParticleEmission(List<ParticleSystem> wheelParticles, List<int> pStatus, int from)
    {
        // For example, with from = 3 and pStatus [0,0,0,1,0,0,...], the second wheel's first
        // particle system is switched on and its other two are switched off; each wheel list needs
        // at least three systems.
        for (int k = 0; k < 3; k++)
        {
            ParticleSystem.EmissionModule emission = wheelParticles[k].emission;
            emission.enabled = pStatus[k+from] == 1 ? true : false;
        }
    }

    /// <summary>
    /// Runs on the owner's client and replies to all other clients, not only the one that asked,
    /// with the owner's car look, wheel prefab name, health and wanted state.
    /// </summary>
    [PunRPC]
    void RequestForCarSettings()
    {
        CarInfo carInfo = DataManager.Instance.GetCarInfo(DataManager.Instance.SelectedCarIndex);
        InitCarNetworkSetting initCarNetworkSetting = new InitCarNetworkSetting();
        initCarNetworkSetting.wheelName = DataManager.Instance.SelectedWheelResourceName;
        initCarNetworkSetting.carInfo = carInfo;
        initCarNetworkSetting.health = networkPlayerInfo.playerHealth;
        initCarNetworkSetting.isWanted = networkPlayerInfo.isWanted;
        string data = JsonConvert.SerializeObject(initCarNetworkSetting);
        photonView.RPC("SychCarInfo", PhotonTargets.Others, data);
    }

    [PunRPC]
    void SychCarInfo(string streamData)
    {
        InitCarNetworkSetting carNetworkSetting = JsonConvert.DeserializeObject<InitCarNetworkSetting>(streamData);        

        // InitSetting only acts on this when the payload marks the player as wanted.
        networkPlayerInfo.InitSetting(carNetworkSetting.isWanted, carNetworkSetting.health);
        
        InitWheelsIfNotInitialized(carNetworkSetting.wheelName);
        SetCarSettings(carNetworkSetting.carInfo);        
    }

    //When timsup and police take you out as band
    [PunRPC]  
    void OnPlayerHealth(int health)
    {
        // If the component is missing, the RPC does nothing.
        PhotonNetworkPlayerInfo pInfo = GetComponent<PhotonNetworkPlayerInfo>();
        if (pInfo != null)
        {
            pInfo.SetHealth(health);
        }
    }

    //If another police onCollide
    public void SendPlayerHealth(int health)
    {
        // Targets All, so the sender's own copy also runs OnPlayerHealth and updates its health.
        photonView.RPC("OnPlayerHealth", PhotonTargets.All, health);
    }

    
    /// <summary>
    /// Used both for the owner's own selection and for payloads from the owner; the four poster
    /// indices must be valid positions in the manager's poster list.
    /// </summary>
    void SetCarSettings(CarInfo carInfo)
    {
        GameCar gCar = GetComponent<GameCar>();
        gCar.SetWriting(carInfo.text, CustomColor.CCtoC(carInfo.textColor));
        gCar.SetMaterialColor(CustomColor.CCtoC(carInfo.color));
        gCar.SetPoster
                (
                    MultiplayerGameManager.Instance.posters[carInfo.frontIndex], 
                    MultiplayerGameManager.Instance.posters[carInfo.backIndex], 
                    MultiplayerGameManager.Instance.posters[carInfo.leftIndex], 
                    MultiplayerGameManager.Instance.posters[carInfo.rightIndex]
                );
    }
    #endregion PHOTON FUNCTIONS
}

/// <summary>
/// The JSON payload that RequestForCarSettings sends and SychCarInfo reads.
/// </summary>
public class InitCarNetworkSetting
{
    public string wheelName;
    public CarInfo carInfo;
    public bool isWanted;
    public int health;
}
