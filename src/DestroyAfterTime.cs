/*
 * Destroys its game object DestroyAfter seconds after Awake runs.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
	public float DestroyAfter = 2f;


	void Awake()
	{
		Destroy(gameObject, DestroyAfter);
	}
}
