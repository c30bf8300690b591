/*
 * Switches the local player between walking, driving a car and riding as a passenger in a
 * networked car, and announces each switch through a static event. Key presses in Update and calls
 * to TogglePlayerControllMode all lead into SwitchControll, which asks the CarSelector whether a
 * car is available to pick before committing. Each switch disables the behaviour lists of the
 * other modes, enables its own, re-parents the reflection probe and passes the new mode to
 * PlayerProperties. The single instance is reached through the static Instance set in Awake.
 * currentCar and currentCarID carry the chosen car from the entering switch to the later walking
 * switch, which places the player beside that car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Advertisements;

#region
public enum PlayerControllMode
{
    DRIVING,
    WALKING,
    /// <summary>
    /// Passenger state: the player sits in one of a networked car's otherSitsConfig seats instead
    /// of driving it.
    /// </summary>
    HANGOUT_IN_CAR,
    NONE
}
#endregion
public class PersonController : MonoBehaviour
{
    #region events
    /// <summary>
    /// Listeners receive the new mode and the value of currentCarID at the moment of the switch.
    /// </summary>
    public delegate void OnPlayerControllSwitch(PlayerControllMode mode , int carPlayerID);
    public static event OnPlayerControllSwitch onPlayerControllSwitch;
    /// <summary>
    /// The event is invoked only when at least one listener is subscribed, because invoking a null
    /// delegate would throw.
    /// </summary>
    public static void RaiseOnPlayerControllSwitch ( PlayerControllMode mode , int carPlayerID ) {
        if ( ( onPlayerControllSwitch != null ) )
            onPlayerControllSwitch ( mode , carPlayerID );
    }
    #endregion
    /// <summary>
    /// Assigned in Awake, so if more than one PersonController exists, the last one to wake is
    /// kept.
    /// </summary>
    public static PersonController Instance;
    public PlayerControllMode playerControllMode;
    public Camera mainCamera;
    public GameObject player, currentCar;
    /// <summary>
    /// Each list holds the scripts of one mode, and every switch enables exactly one list and
    /// disables the other two.
    /// </summary>
    public List<MonoBehaviour> drivingModeBehavirous, walkingBehaviours , hangoutBehaviours;
    /// <summary>
    /// Parented to the car when entering a car and to the player when walking, then zeroed so it
    /// sits at the parent's origin.
    /// </summary>
    public Transform reflectionProb;
    public PlayerProperties playerProperties;
    public CarSelector playerCarSelector;
    /// <summary>
    /// This is the Photon player ID tied to the current car. It is the car owner's ID, or the local
    /// player's ID when the car has no PhotonCarObserver or when SetToDrivingMode is used.
    /// </summary>
    public int currentCarID;

    void Awake()
    {
        Instance = this;

    }


    void Start()
    {

    }


    /// <summary>
    /// L leaves a car when in DRIVING or HANGOUT_IN_CAR. From any other mode it requests DRIVING,
    /// which SwitchControll ignores when no car is available.
    /// </summary>
    void Update()
    {
        // switch controll 
        if (Input.GetKeyDown(KeyCode.L))
        {
            //if already driving then walk else drive
            SwitchControll((playerControllMode == PlayerControllMode.DRIVING || playerControllMode == PlayerControllMode.HANGOUT_IN_CAR) ? PlayerControllMode.WALKING : PlayerControllMode.DRIVING);
        }
        // H requests hangout from any mode, including while already driving, but SwitchControll
        // still requires a networked car to be available.
        if ( Input.GetKeyDown ( KeyCode.H ) ) {
            SwitchControll ( PlayerControllMode.HANGOUT_IN_CAR );
        }

    }


    /// <summary>
    /// Waiting for the end of the frame makes the re-parenting take effect after this frame's
    /// updates and rendering.
    /// </summary>
    IEnumerator SetParentAfterFrameUpdate(Transform target, Transform parent)
    {
        yield return new WaitForEndOfFrame();
        target.parent = parent;
        Debug.Log("Parent : " + parent.name);
    }

    /// <summary>
    /// Enters driving with whatever currentCar already holds, unlike SwitchControll's driving
    /// branch, which first takes the nearest car from the selector. It sets currentCarID to the
    /// local player's ID and raises no event.
    /// </summary>
    public void SetToDrivingMode()
    {
        var currentCarController = currentCar.GetComponent<RCC_CarControllerV3>();
        var gameCar = currentCar.GetComponent<GameCar>();
        var toggleController = currentCar.GetComponent<CarControllSwitcher>();
        if ( toggleController != null ) {
            toggleController.SwitchController ( false );
        }
        playerControllMode = PlayerControllMode.DRIVING;
        // Zeroing the local position and rotation snaps the camera onto its current parent's
        // origin; the parent itself is not changed.
        mainCamera.transform.localPosition = Vector3.zero;
        mainCamera.transform.localEulerAngles = Vector3.zero;
        ToggleBehavirous ( walkingBehaviours , false );
        ToggleBehavirous ( hangoutBehaviours , false );
        ToggleBehavirous ( drivingModeBehavirous , true );
        reflectionProb.transform.parent = currentCar.transform;
        reflectionProb.transform.localPosition = Vector3.zero;
        reflectionProb.transform.localEulerAngles = Vector3.zero;
        // Cars without an RCC_CarControllerV3 skip the engine start and the input hand-off, but
        // the camera and IK setup below still run.
        if (currentCarController != null)
        {
            currentCarController.engineRunning = true;
            currentCarController.canControl = true;
            currentCarController.ForceStartEngine();
            InputManager.Instance.carController = currentCarController;
        }
        playerCarSelector.ReleaseCars();
        RCC_Camera.Instance.SetPlayerCar(currentCar.gameObject);
        Instance.playerProperties.SwitchControll(playerControllMode, true);
        // The seat pose comes from the car's GameCar. The actual seating happens at the end of the
        // frame in PlayerDriveModeController's coroutine.
        Instance.player.GetComponent<PlayerDriveModeController>().SetPlayerIKConfigStart(currentCar.GetComponent<GameCar>().playerDriveModeConfig);
        currentCarID = PhotonNetwork.player.ID;
        // For a car without an interior, the player's rendering geometry is hidden while driving.
        if ( !gameCar.hasInterior ) {
            Instance.playerProperties.playerRenderingGeopmetary.SetActive ( false );
        }
        
    }
    /// <summary>
    /// Sets enabled on every entry in the list; an empty list does nothing, while a null list or
    /// null entry throws.
    /// </summary>
    public void ToggleBehavirous(List<MonoBehaviour> behavirours, bool enable)
    {
        foreach (var behavirous in behavirours)
        {
            behavirous.enabled = enable;
        }
    }

    /// <summary>
    /// Boards the nearest networked car as a passenger. seatIndex is fixed at 0, so every hangout
    /// uses the car's first otherSitsConfig entry. PlayerHangoutModeController marks that seat as
    /// used, and the WALKING branch of SwitchControll frees it again.
    /// </summary>
    public void SwitchToHangoutMode()
    {
        Debug.Log("Switching To Hangout Mode");
        int seatIndex = 0;
        var photonCar = playerCarSelector.nearestNetworkCar.GetComponent<GameCar>();
        currentCar = photonCar.gameObject;
        playerControllMode = PlayerControllMode.HANGOUT_IN_CAR;
        ToggleBehavirous(walkingBehaviours, false);
        ToggleBehavirous(drivingModeBehavirous, false);
        ToggleBehavirous(hangoutBehaviours, true);
        reflectionProb.transform.parent = currentCar.transform;
        reflectionProb.transform.localPosition = Vector3.zero;
        reflectionProb.transform.localEulerAngles = Vector3.zero;
        // Records the Photon owner of the boarded car on the player; the driving and walking
        // branches reset it to null.
        Instance.player.GetComponent<PlayerNetworkObjerver>().hangoutCarPlayer = photonCar.GetComponent<PhotonCarObserver>().photonView.owner;
        Instance.playerProperties.SwitchControll( playerControllMode, true );
        Instance.player.GetComponent<PlayerHangoutModeController>().SetPlayerIKConfigStart(photonCar.otherSitsConfig[seatIndex]);
        // The main camera is placed at the seat's cameraTarget in world space. The HangoutCamera
        // rig is then parented to that target with zeroed offsets so it moves with the car.
        mainCamera.transform.position = photonCar.otherSitsConfig[seatIndex].cameraTarget.position;
        mainCamera.transform.eulerAngles = photonCar.otherSitsConfig[seatIndex].cameraTarget.eulerAngles;
        HangoutCamera.Instance.parent.parent = photonCar.otherSitsConfig[seatIndex].cameraTarget;
        HangoutCamera.Instance.parent.localPosition = Vector3.zero;
        HangoutCamera.Instance.parent.localEulerAngles = Vector3.zero;
        HangoutCamera.Instance.transform.localPosition = Vector3.zero;
        HangoutCamera.Instance.transform.localEulerAngles = Vector3.zero;
        playerCarSelector.ReleaseCars();
        // In hangout, currentCarID is always the car owner's ID, and that is the value the event
        // reports.
        currentCarID = photonCar.GetComponent<PhotonCarObserver>().photonView.owner.ID;
        RaiseOnPlayerControllSwitch ( playerControllMode , currentCarID );
    }
    /// <summary>
    /// Leaving a car needs no check. Otherwise a car free to drive is preferred over a networked
    /// car to ride in, and if neither is available nothing happens.
    /// </summary>
    public void TogglePlayerControllMode()
    {
        if (playerControllMode == PlayerControllMode.DRIVING || playerControllMode == PlayerControllMode.HANGOUT_IN_CAR)
        {
            SwitchControll(PlayerControllMode.WALKING);
        }
        else if (playerCarSelector.IsCarAvailableToPick())
        {
            SwitchControll(PlayerControllMode.DRIVING);
        }
        else if (playerCarSelector.IsNetworkCarAvailableToPick())
        {
            SwitchControll(PlayerControllMode.HANGOUT_IN_CAR);
        }
    }

    /// <summary>
    /// Hangout and driving each require the selector to report an available car, while walking
    /// always proceeds. A request that fails its check, or NONE, changes nothing.
    /// </summary>
    public void SwitchControll(PlayerControllMode mode)
    {

        if (mode == PlayerControllMode.HANGOUT_IN_CAR && playerCarSelector.IsNetworkCarAvailableToPick())
        {
            SwitchToHangoutMode();
        }

        else if (mode == PlayerControllMode.DRIVING && playerCarSelector.IsCarAvailableToPick())
        {
            // Hangout movement and the recorded hangout owner are cleared before entering, in case
            // the player was a passenger.
            Instance.player.GetComponent<PlayerHangoutModeMoving>().enabled = false;
            Instance.player.GetComponent<PlayerNetworkObjerver>().hangoutCarPlayer = null;
            currentCar = playerCarSelector.nearestCar.gameObject;
            PhotonCarObserver carObserver = currentCar.GetComponent<PhotonCarObserver>();
            // For example, a car with a PhotonCarObserver owned by player 3 gives currentCarID 3,
            // while a car without one gives the local player's ID.
            currentCarID = carObserver != null ? carObserver.photonView.owner.ID : PhotonNetwork.player.ID;
            var currentCarController = currentCar.GetComponent<RCC_CarControllerV3>();
            var toggleController = currentCar.GetComponent<CarControllSwitcher>();
            if (toggleController != null)
            {
                toggleController.SwitchController(false);
            }
            playerControllMode = mode;
            mainCamera.transform.localPosition = Vector3.zero;
            mainCamera.transform.localEulerAngles = Vector3.zero;
            ToggleBehavirous(walkingBehaviours, false);
            ToggleBehavirous(hangoutBehaviours, false);
            ToggleBehavirous(drivingModeBehavirous, true);
            reflectionProb.transform.parent = currentCar.transform;
            reflectionProb.transform.localPosition = Vector3.zero;
            reflectionProb.transform.localEulerAngles = Vector3.zero;
            if (currentCarController != null)
            {
                currentCarController.engineRunning = true;
                currentCarController.canControl = true;
                currentCarController.ForceStartEngine();
                InputManager.Instance.carController = currentCarController;
            }
            RCC_Camera.Instance.SetPlayerCar(currentCar.gameObject);
            Instance.playerProperties.SwitchControll(mode, true);
            Instance.player.GetComponent<PlayerDriveModeController>().SetPlayerIKConfigStart(currentCar.GetComponent<GameCar>().playerDriveModeConfig);
            playerCarSelector.ReleaseCars();
            // The event is raised last, after the camera, IK and selector are updated.
            RaiseOnPlayerControllSwitch ( mode , currentCarID );
        }
        else if (mode == PlayerControllMode.WALKING)
        {
            // Walking relies on currentCar still referring to the car just left, which supplies
            // the engine, the seat to free and the exit position.
            Instance.player.GetComponent<PlayerHangoutModeMoving>().enabled = false;
            Instance.player.GetComponent<PlayerNetworkObjerver>().hangoutCarPlayer = null;
            var currentCarController = currentCar.GetComponent<RCC_CarControllerV3>();
            // The old mode has to be read before playerControllMode is overwritten below. Only a
            // passenger frees seat 0, which matches the fixed seat taken in SwitchToHangoutMode.
            if(playerControllMode == PlayerControllMode.HANGOUT_IN_CAR) {
                currentCar.GetComponent<GameCar>().otherSitsConfig[0].isUsed = false;
            }
            playerControllMode = mode;
            ToggleBehavirous(hangoutBehaviours, false);
            ToggleBehavirous(drivingModeBehavirous, false);
            ToggleBehavirous(walkingBehaviours, true);
            // The exit point is 2 units above the car and 2 units to its left. For a car at
            // (10,0,5) with right vector (1,0,0), the player lands at (8,2,5).
            player.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>().SetPosition(currentCar.transform.position + Vector3.up * 2f + currentCar.transform.right * -2);
            // Only the yaw is kept, so the player stands upright after leaving a tilted seat.
            player.transform.eulerAngles = new Vector3(0, player.transform.eulerAngles.y, 0);
            // Detaching from the seat means the player no longer follows the car's transform.
            player.transform.parent = null;
            reflectionProb.transform.parent = player.transform;
            reflectionProb.transform.localPosition = Vector3.zero;
            reflectionProb.transform.localEulerAngles = Vector3.zero;
            // Stops the engine and removes control on the left car if it has an
            // RCC_CarControllerV3.
            if (currentCarController != null)
            {
                currentCarController.engineRunning = false;
                currentCarController.canControl = false;
            }
            var toggleController = currentCar.GetComponent<CarControllSwitcher>();
            RCC_Camera.Instance.transform.parent = null;
            if (toggleController != null)
            {
                toggleController.SwitchController(true);
            }
            Instance.playerProperties.SwitchControll(mode, true);
            // IsSteering was set true by the drive and hangout IK coroutines; clearing it here
            // ends that animator state.
            Instance.player.GetComponent<Animator>().SetBool("IsSteering", false);
            RaiseOnPlayerControllSwitch ( mode , currentCarID );

        }

    }



    /// <summary>
    /// Forces walking mode with the same behaviour, position, probe and camera steps as the WALKING
    /// branch of SwitchControll. It does not touch the engine, the CarControllSwitcher or the seat
    /// flag, and it raises no event.
    /// </summary>
    public void SwitchToWalkingModeOnPlayerDisconnected(Transform refrenceCar)
    {
        Instance.player.GetComponent<PlayerNetworkObjerver>().hangoutCarPlayer = null;
        playerControllMode = PlayerControllMode.WALKING;
        ToggleBehavirous(hangoutBehaviours, false);
        ToggleBehavirous(drivingModeBehavirous, false);
        ToggleBehavirous(walkingBehaviours, true);
        // Uses the same exit offset as the WALKING branch: 2 units up and 2 units to the car's
        // left, measured from currentCar.
        player.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>().SetPosition(currentCar.transform.position + Vector3.up * 2f + currentCar.transform.right * -2);
        player.transform.eulerAngles = new Vector3(0, player.transform.eulerAngles.y, 0);
        player.transform.parent = null;
        reflectionProb.transform.parent = player.transform;
        reflectionProb.transform.localPosition = Vector3.zero;
        reflectionProb.transform.localEulerAngles = Vector3.zero;
        RCC_Camera.Instance.transform.parent = null;
        Instance.playerProperties.SwitchControll(playerControllMode, true);
        Instance.player.GetComponent<Animator>().SetBool("IsSteering", false);
    }
}
