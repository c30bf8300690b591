/*
 * Keeps the steering wheel parented to this object on Start, on each enable, and at the end of the
 * frame after every car control switch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarSteeringRotator : MonoBehaviour {

	public Transform steeringWheel;

	void Start () {
		steeringWheel.parent = transform;
	}

	void OnEnable(){
		steeringWheel.parent = transform;
		// The handler is removed in OnDisable, so a disabled object receives no switch callbacks.
		CarControllSwitcher.onCarControllSwitch += CarControllSwitcher_onCarControllSwitch;
	}

	IEnumerator WaitAndSetParent(){
		yield return new WaitForEndOfFrame ();
		steeringWheel.parent = transform;
	}

	void CarControllSwitcher_onCarControllSwitch (bool toTraffic)
	{
		StartCoroutine (WaitAndSetParent ());
	}
	void OnDisable(){
		CarControllSwitcher.onCarControllSwitch -= CarControllSwitcher_onCarControllSwitch;
	}
}
