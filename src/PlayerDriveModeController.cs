/*
 * Seats the player at a car's driver position and pins its hands and feet to the car's wheel and
 * leg targets through animator IK. SetPlayerIKConfigStart stores the config, then at the end of
 * the frame parents the player to sitPosition, zeroes its local pose and sets the Steering trigger
 * and IsSteering. SetPlayerIKConfig instead copies the seat pose once without parenting.
 * OnAnimatorIK reads the stored config on every IK pass, so the config must stay assigned while
 * driving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDriveModeController : MonoBehaviour
{
    public PlayerDriveModeConfig config;
    public Animator thisAnimator;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Unity calls this only for animator layers with IK Pass enabled. A weight of 1 makes the
    /// limbs match their targets exactly, and once sitPosition is set, all four limb targets must
    /// be assigned too.
    /// </summary>
    private void OnAnimatorIK()
    {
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

    /// <summary>
    /// Places the player at the seat in world space without parenting, so the player does not
    /// follow the car afterwards.
    /// </summary>
    public void SetPlayerIKConfig(PlayerDriveModeConfig config)
    {
       this.config = config;
        this.transform.position = config.sitPosition.position;
       this.transform.rotation = config.sitPosition.rotation;
        thisAnimator.SetTrigger("Steering");
    }

    public void SetPlayerIKConfigStart(PlayerDriveModeConfig config)
    {
        this.config = config;
        StartCoroutine(WaitForFrameAndParent());
      
    }

    /// <summary>
    /// After the end-of-frame wait, zeroing the local transform snaps the player onto the seat so
    /// that it moves with the car.
    /// </summary>
    IEnumerator WaitForFrameAndParent()
    {
        yield return new WaitForEndOfFrame();
        this.transform.parent = config.sitPosition;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        thisAnimator.SetTrigger("Steering");
        thisAnimator.SetBool("IsSteering", true);
    }
}
/// <summary>
/// The set of car transforms that GameCar provides for driving.
/// </summary>
[System.Serializable]
public class PlayerDriveModeConfig
{
    public Transform sitPosition;
    public Transform steeringLeftHandPos, steeringRightHandPos;
    public Transform leftLegPos, rightLegPos;
}
