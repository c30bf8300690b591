/*
 * Spawns a Blood copy here whenever any collider enters the trigger.
 */
using UnityEngine;

public class PedBloodSplat : MonoBehaviour {

    public Transform Blood;


	void OnTriggerEnter(Collider col)
	{
		Instantiate (Blood, transform.position, Quaternion.identity);
	}
}
