using UnityEngine;

/// <summary>
/// Has no behaviour. PhotonCarObserver destroys it on remote copies.
/// </summary>
public class ReflectionProbConfig : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
