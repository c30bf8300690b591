/*
 * Seats the player in a car's passenger seat and holds the pose through animator IK on the seat's
 * hand and foot targets. SetPlayerIKConfigStart stores the seat, marks it used, and at the end of
 * the frame creates a child transform at the seat. That child is handed to PlayerHangoutModeMoving
 * as connectedChild, and the mover is enabled. Unlike in the drive controller, the player is not
 * parented to the seat; the new child object sits there instead. Start fetches the animator and
 * the mover from the same GameObject, so both components must be on it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerHangoutModeController : MonoBehaviour
{
    public PlayerHangoutModeConfig config;
    public Animator thisAnimator;
    public PlayerHangoutModeMoving hangoutMoving;

    // Use this for initialization
    void Start()
    {
        hangoutMoving = this.GetComponent<PlayerHangoutModeMoving>();
        thisAnimator = this.GetComponent<Animator>();
    }

    private void OnAnimatorIK()
    {
        // Uses the same full-weight IK as the drive controller; once sitPosition is set, every
        // limb target must be assigned as well.
        if (config.sitPosition != null)
        {
            // Set the right hand target and weight to match the hands to the wheel.
            thisAnimator.SetIKPosition(AvatarIKGoal.LeftHand, config.steeringLeftHandPos.position);
            thisAnimator.SetIKRotation(AvatarIKGoal.LeftHand, config.steeringLeftHandPos.rotation);
            thisAnimator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1);
            thisAnimator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1);
            thisAnimator.SetIKPosition(AvatarIKGoal.RightHand, config.steeringRightHandPos.position);
            thisAnimator.SetIKRotation(AvatarIKGoal.RightHand, config.steeringRightHandPos.rotation);
            thisAnimator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
            thisAnimator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1);
            thisAnimator.SetIKPosition(AvatarIKGoal.LeftFoot, config.leftLegPos.position);
            thisAnimator.SetIKPositionWeight(AvatarIKGoal.LeftFoot, 1);
            thisAnimator.SetIKPosition(AvatarIKGoal.RightFoot, config.rightLegPos.position);
            thisAnimator.SetIKPositionWeight(AvatarIKGoal.RightFoot, 1);
            //for driving mode pose
        }
    }

    public void SetPlayerIKConfig(PlayerHangoutModeConfig config)
    {
        this.config = config;
        this.transform.position = config.sitPosition.position;
        this.transform.rotation = config.sitPosition.rotation;
        thisAnimator.SetTrigger("Steering");
    }

    /// <summary>
    /// Because PlayerHangoutModeConfig is a class, setting isUsed changes the car's own seat entry.
    /// The flag is set right away, before the frame wait, and PersonController's WALKING branch
    /// clears it.
    /// </summary>
    public void SetPlayerIKConfigStart(PlayerHangoutModeConfig config)
    {
        this.config = config;
        config.isUsed = true;
        StartCoroutine(WaitForFrameAndParent());

    }

    IEnumerator WaitForFrameAndParent()
    {
        yield return new WaitForEndOfFrame();
        // A new GameObject is created on each call and placed at the seat origin, so it moves with
        // the car.
        Transform child = (new GameObject("Child")).transform;
        child.parent = config.sitPosition;
        hangoutMoving.enabled = true;
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        hangoutMoving.connectedChild = child;
        thisAnimator.SetTrigger("Steering");
        thisAnimator.SetBool("IsSteering", true);
    }
}
/// <summary>
/// Describes one passenger seat, read from GameCar.otherSitsConfig. cameraTarget is where
/// PersonController places the main camera and the HangoutCamera rig.
/// </summary>
[System.Serializable]
public class PlayerHangoutModeConfig
{
    /// <summary>
    /// Set when a passenger takes the seat and cleared by PersonController when that passenger
    /// switches to walking.
    /// </summary>
    public bool isUsed;
    public Transform sitPosition;
    public Transform steeringLeftHandPos, steeringRightHandPos;
    public Transform leftLegPos, rightLegPos;
    public Transform cameraTarget;
}
