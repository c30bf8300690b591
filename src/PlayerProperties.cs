/*
 * Switches a player body between walking, driving and riding in a car. It enables the target
 * mode's behaviours, colliders and objects and disables the others. It also sets the rigidbody's
 * kinematic flag and, when isMine is true, shows or hides the rendered geometry.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerProperties : MonoBehaviour
{
	public List<Behaviour> hangoutModeBehaviours;
	public List<Behaviour> driveModebehaviours;
	public List<Collider> walkingModeColliders;
	public List<Behaviour> walkingModeBehavirours;
	public List<GameObject> walkingModeObjects;
	public Rigidbody playerBody;
	public GameObject playerRenderingGeopmetary;
	public void SwitchControll(PlayerControllMode mode, bool isMine = true)
	{
		if (mode == PlayerControllMode.DRIVING)
		{
			// The mode being entered is switched last, so its kinematic setting wins. For driving,
			// Walking(false) sets true and Drive(true) keeps it true; for walking, every call
			// leaves it false.
			SwitchToHangoutMode(false);
			SwitchToWalkingMode(false);
			SwitchToDriveMode(true);
			if (isMine)
			{
				playerRenderingGeopmetary.SetActive(true);
			}

		}
		else if (mode == PlayerControllMode.WALKING)
		{
			SwitchToDriveMode(false);
			SwitchToHangoutMode(false);
			SwitchToWalkingMode(true);
			// Hands the current transform position to the character controller after the switch.
			GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>().SetPosition(transform.position);

			if (isMine)
			{
				playerRenderingGeopmetary.SetActive(true);
			}
		}
		else if (mode == PlayerControllMode.HANGOUT_IN_CAR)
		{
			SwitchToDriveMode(false);
			SwitchToWalkingMode(false);
			SwitchToHangoutMode(true);
			GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>().SetPosition(transform.position);
			// Riding hides the geometry only when isMine is true; remote calls pass false and
			// leave it as it is.
			if (isMine)
			{
				playerRenderingGeopmetary.SetActive(false);
			}
		}
	}
	public void SwitchToWalkingMode(bool active)
	{
		foreach (Behaviour behaviour in walkingModeBehavirours)
		{
			behaviour.enabled = active;
		}
		foreach (Collider collider in walkingModeColliders)
		{
			collider.enabled = active;
		}
		foreach (GameObject Object in walkingModeObjects)
		{
			Object.SetActive(active);
		}
		// Walking turns physics on when active and off when inactive, the reverse of the other two
		// modes.
		playerBody.isKinematic = !active;
	}
	public void SwitchToHangoutMode(bool active)
	{
		foreach (Behaviour behaviours in hangoutModeBehaviours)
		{
			behaviours.enabled = active;
		}
		playerBody.isKinematic = active;
	}

	void SwitchToDriveMode(bool active)
	{
		foreach (Behaviour behaviours in driveModebehaviours)
		{
			behaviours.enabled = active;
		}
		playerBody.isKinematic = active;
	}
}
