using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Attach to Police Car only. Deals with Visual features of police cars
/// </summary>
public class PoliceLightToggle : MonoBehaviour {

	// Use this for initialization
    void OnEnable ()
    {
        StartCoroutine("ToggleLight");
    }

    /// <summary>
    /// Flips the light every toggleTime seconds. Deactivating the object stops this coroutine, and
    /// OnEnable starts a new one.
    /// </summary>
    IEnumerator ToggleLight()
    {
        while (true)
        {
            yield return new WaitForSeconds(toggleTime);
            light.enabled = !light.enabled;
        }
    }
    public float toggleTime;
    public Light light;
}
