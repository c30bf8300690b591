using UnityEngine;

/// <summary>
/// Plays the game's sound effects at the player's volume.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource audioSource;
	public AudioClip policeInformClip;

	void Awake()
	{
		Instance = this;
	}

	public void PlayPoliceInform()
	{
		audioSource.clip = policeInformClip;
		audioSource.volume = DataManager.Instance.SoundVolume;
		audioSource.Play();
	}
}
