using Opsive.ThirdPersonController;
using UnityEngine;

/// <summary>
/// Death screen; Respawn spawns the character again.
/// </summary>
public class DeathView : MonoBehaviour
{
	public void ShowView(CharacterRespawner respawner) { throw new System.NotImplementedException(); }
	public void OnRespawn() { throw new System.NotImplementedException(); }
}
