/*
 * Moves each listed transform under one parent at Start, and again whenever the car control switch
 * event fires while this component is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SetParents : MonoBehaviour {

	// Use this for initialization
    public List<Transform> sources;
    public Transform parent;
    void Start ()
    {
        foreach (var item in sources)
        {
            item.parent = parent;
        }
	}

    private void OnEnable()
    {
        CarControllSwitcher.onCarControllSwitch += CarControllSwitcher_onCarControllSwitch;
    }

    private void CarControllSwitcher_onCarControllSwitch(bool toTraffic)
    {
        StartCoroutine(WaitAndSetParent());        
    }

    private void OnDisable()
    {
        CarControllSwitcher.onCarControllSwitch -= CarControllSwitcher_onCarControllSwitch;
    }

    IEnumerator WaitAndSetParent()
    {
        // Reparenting waits until the end of the frame in which the switch event fired, so it runs
        // after that frame's other updates.
        yield return new WaitForEndOfFrame();

        foreach (var item in sources)
        {
            item.parent = parent;
        }
    }
}
