using Opsive.ThirdPersonController;
using UnityEngine;

/// <summary>
/// Death screen; Respawn spawns the character again.
/// </summary>
public class DeathView : MonoBehaviour
{
	CharacterRespawner respawner;

	public void ShowView(CharacterRespawner respawner)
	{
		this.respawner = respawner;
		gameObject.SetActive(true);
	}

	public void OnRespawn()
	{
		gameObject.SetActive(false);
		respawner.Spawn();
	}
}
