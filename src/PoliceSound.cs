/*
 * Plays or stops a police siren AudioSource in response to a static toggle event and keeps its
 * volume at the saved sound volume. Handlers are attached in OnEnable and removed in OnDisable, so
 * disabled instances ignore toggles.
 */
using UnityEngine;

/// <summary>
/// Attach to Police light only. Start and Stop Police sound
/// </summary>
public class PoliceSound : MonoBehaviour {

    public AudioSource policeSound;

    public static event OnPoliceSoundToggle onPoliceSoundToggle;

    public static void RaiseOnPoliceSoundToggle(bool isSoundOn)
    {
        if (onPoliceSoundToggle != null)
        {
            onPoliceSoundToggle(isSoundOn);
        }
    }

    public delegate void OnPoliceSoundToggle(bool isSoundOn);

    // Use this for initialization
    void OnEnable () {
        onPoliceSoundToggle += PoliceSound_onPoliceSoundToggle;
        GameManager.onSoundVolumeChange += SetSound;
        SetSound();
    }

    void SetSound()
    {
        policeSound.volume = DataManager.Instance.SoundVolume;
    }

    private void OnDisable()
    {
        onPoliceSoundToggle -= PoliceSound_onPoliceSoundToggle;
        GameManager.onSoundVolumeChange -= SetSound;
    }

    //If lbl sound toggled
    private void PoliceSound_onPoliceSoundToggle(bool isSoundOn)
    {
        // Stopping first means a toggle to on restarts the siren from the beginning, even if it
        // was already playing.
        policeSound.Stop();

        if (isSoundOn)
        {
            policeSound.Play();
        }
        
    }

    public void ToggleSound()
    {
    }
    
}
