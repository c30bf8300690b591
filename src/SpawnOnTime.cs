/*
 * Spawns random prefabs at this transform: an optional prewarm batch at once, then one every
 * SpawnTime seconds. When AutoDestroy is set, each spawn is removed after DestroyTime.
 */
using UnityEngine;
using System.Collections;

public class SpawnOnTime : MonoBehaviour
{
	public Transform[] Prefabs;

	public bool AutoDestroy = true;
	public int currentSpawnCount = 0;
	public float DestroyTime = 10f, SpawnTime = 5f;

	public int maxSpawnCount = 100;
	public bool prewarm = true;

	public int prewarmCount = 10;

	IEnumerator Start()
	{

		// Nothing spawns until a WaypointManager has set its instance.
		while (WaypointManager.Instance == null)
		{
			yield return null;
		}
		if (prewarm)
		{
			for (int i = 0; i < prewarmCount; i++)
			{
				SingleSpawn();
			}
		}

		Spawn();
	}

	void Spawn()
	{
		// Nothing here lowers currentSpawnCount, so maxSpawnCount caps the total including
		// prewarm. For example, a prewarm of 10 with a maximum of 100 leaves 90 timed spawns, and
		// Invoke stops rescheduling at the cap.
		if (currentSpawnCount < maxSpawnCount)
		{
			GameObject go = GameObject.Instantiate(Prefabs[Random.Range(0, Prefabs.Length)].gameObject, transform.position, transform.rotation);
			currentSpawnCount++;
			Invoke("Spawn", SpawnTime);

			if (AutoDestroy)
			{
				GameObject.Destroy(go, DestroyTime);
			}
		}
	}

	void SingleSpawn()
	{
		if (currentSpawnCount < maxSpawnCount)
		{
			GameObject go = GameObject.Instantiate(Prefabs[Random.Range(0, Prefabs.Length)].gameObject, transform.position, transform.rotation);

			currentSpawnCount++;

			if (AutoDestroy)
			{
				GameObject.Destroy(go, DestroyTime);
			}
		}
	}
}
