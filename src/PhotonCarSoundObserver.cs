/*
 * Mirrors a car's engine, reverse, brake and skid audio from the owning client to remote copies.
 * The owner streams the pitch and volume of each source in carSounds, plus the skid clip's name,
 * pitch and volume. Remote copies store these values, and Update moves their own sources toward
 * them, scaled by the saved sound volume. The skid clip is switched by matching the received name
 * against the ground materials' sounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PhotonCarSoundObserver : Photon.MonoBehaviour {

    public List<AudioSource> carSounds;
    public AudioSource skidMark;
           
    AudioClip audioClip;
    
    /// <summary>
    /// Reads the singleton's friction table on every access.
    /// </summary>
    private RCC_GroundMaterials.GroundMaterialFrictions[] physicsFrictions { //Physic properties for automatic skidmark generation. Instead of changing code of RaceCarController.
        get {
            return RCC_GroundMaterials.Instance.frictions;
        }
    }
    
    void Start () {
        if (!photonView.isMine)
        {
            // Remote copies create their own skid source, while the owner uses the one already
            // under its child hierarchy.
            skidMark = RCC_CreateAudioSource.NewAudioSource(gameObject, "Skid Sound AudioSource", 5f, 50f, 0f, audioClip, true, true, false);
            StartCoroutine(WaitAndToggle());
        }
        else
        {
            // The owner expects its skid source at exactly this child path.
            skidMark = transform.Find("All Audio Sources/Skid Sound AudioSource").GetComponent<AudioSource>();
        }
       
    }
    
    IEnumerator WaitAndToggle()
    {
        yield return new WaitForEndOfFrame();
        skidMark.gameObject.SetActive(false);
        yield return new WaitForEndOfFrame();
        skidMark.gameObject.SetActive(true);
    }

    /// <summary>
    /// Holds received values in pairs, pitch then volume, for each entry of carSounds; Update reads
    /// them with a counter that advances by two per source.
    /// </summary>
    List<float> networkCatchedSound;
	void Update () {
        if (!photonView.isMine)
        {
            int counter = 0;
            if (networkCatchedSound != null)
            {
                for (int k = 0; k < carSounds.Count; k++)
                {
                    // MoveTowards changes pitch and volume by at most 5 per second, so a jump in
                    // volume from 0 to 1 takes 0.2 s.
                    carSounds[k].pitch = Mathf.MoveTowards(carSounds[k].pitch, networkCatchedSound[counter++], Time.deltaTime * 5f);
                    carSounds[k].volume = Mathf.MoveTowards(carSounds[k].volume, networkCatchedSound[counter++] * DataManager.Instance.SoundVolume, Time.deltaTime * 5f);
                }
            }
            if (skidMark != null)
            {
                skidMark.pitch = Mathf.MoveTowards(skidMark.pitch, networkSkidPitch, Time.deltaTime * 5f);
                skidMark.volume = Mathf.MoveTowards(skidMark.volume, networkSkidVolume * DataManager.Instance.SoundVolume, Time.deltaTime * 5f);
            }
        }
    }

    /// <summary>
    /// Creates four sources in a fixed order; the stream carries one pitch/volume pair per source,
    /// so both clients need matching carSounds lists before serializing.
    /// </summary>
    public void InitializeSound(RCC_CarControllerV3 carController)
    {
        carSounds = new List<AudioSource>();

        //Engine On sound
        carSounds.Add(RCC_CreateAudioSource.NewAudioSource(gameObject, "Engine Sound On AudioSource", 5f, 100f, 0f, carController.engineClipOn, true, true, false));

        //Engine Idle Sound
        carSounds.Add(RCC_CreateAudioSource.NewAudioSource(gameObject, "Engine Sound Idle AudioSource", 5f, 100f, 0f, carController.engineClipIdle, true, true, false));
        

        //Engine Reverse Sound
        carSounds.Add(RCC_CreateAudioSource.NewAudioSource(gameObject, "Reverse Sound AudioSource", 1f, 10f, 0f, carController.reversingClip, true, false, false));
        

        //Engine Brake Sound
        carSounds.Add(RCC_CreateAudioSource.NewAudioSource(gameObject, "Brake Sound AudioSource", 1f, 10f, 0f, carController.brakeClip, true, true, false));        
    }

    #region PHOTON FUNCTION

    float networkSkidPitch;
    float networkSkidVolume;
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            // The reader consumes values in this same order, so any reordering here breaks the
            // read side.
            foreach (AudioSource carSound in carSounds)
            {
                stream.SendNext(carSound.pitch);
                stream.SendNext(carSound.volume);
            }

            // An empty name means no clip, and the reader skips clip matching in that case.
            string skidMarkClipName = string.Empty;

            if (skidMark.clip != null)
                skidMarkClipName = skidMark.clip.name;

            stream.SendNext(skidMarkClipName);
            stream.SendNext(skidMark.pitch);
            stream.SendNext(skidMark.volume);
        }
        else
        {
            networkCatchedSound = new List<float>();
            foreach (AudioSource carSound in carSounds)
            {
                networkCatchedSound.Add((float)stream.ReceiveNext());
                networkCatchedSound.Add((float)stream.ReceiveNext());
            }

            //Skid Mark
            string skidMarkClipName = (string)stream.ReceiveNext();
            networkSkidPitch = (float)stream.ReceiveNext();
            networkSkidVolume = (float)stream.ReceiveNext();

            if (!skidMarkClipName.Equals(string.Empty))
            {
                foreach (RCC_GroundMaterials.GroundMaterialFrictions frictions in physicsFrictions)
                {
                    // Clips are matched by name; the clip is replaced and restarted only when none
                    // is set or the name differs, so a repeated name leaves playback running.
                    if (frictions.groundSound.name.Equals(skidMarkClipName))
                    {

                        if (skidMark != null && skidMark.clip == null)
                        {
                            skidMark.Stop();
                            skidMark.clip = frictions.groundSound;
                            skidMark.Play();
                        }
                        else if (skidMark != null && !skidMark.clip.name.Equals(frictions.groundSound.name))
                        {
                            skidMark.Stop();
                            skidMark.clip = frictions.groundSound;
                            skidMark.Play();
                        }
                    }
                }
            }
        }
    }
    #endregion PHOTON FUNCTION
}
