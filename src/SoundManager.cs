using UnityEngine;

/// <summary>
/// Plays the game's sound effects.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource audioSource;
	public AudioClip policeInformClip;

	public void PlayPoliceInform() { throw new System.NotImplementedException(); }
}
