using UnityEngine;
using Opsive.ThirdPersonController;
using Photon;

// This sample is just to edify you on what is happening in the background
// when using the Photon Register function & SharedProperty

public class PhotonMonitor : Photon.MonoBehaviour, IPunObservable
{
    /// <summary>
    /// These are bound by InitializeSharedFields in Start, so reading them earlier is not possible.
    /// </summary>
    private SharedProperty<Ray> m_TargetLookRay;
    private SharedProperty<float> m_Recoil;

    private void Awake()
    {
        SharedManager.Register(this);
    }

    private void Start()
    {
        SharedManager.InitializeSharedFields(gameObject, this);
    }

    void Update()
    {
        // Only the owning client logs.
        if(photonView.isMine)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray m_TargetLook = m_TargetLookRay.Get();
                Debug.Log("Position : " + m_TargetLook.origin);
                Debug.Log("otation : " + m_TargetLook.direction);
                Debug.Log("Coil : " +  m_Recoil.Get());
            }

         

        }
    }
    /// <summary>
    /// Writes and reads nothing, so no state is synced through this stream.
    /// </summary>
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)

    {

    }

}
