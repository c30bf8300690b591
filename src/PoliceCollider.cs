using UnityEngine;
/// <summary>
/// Attach to Police Car only. On Collision will decrease thief health
/// </summary>
public class PoliceCollider : MonoBehaviour {

    //Send the health info for OTHER PLAYER who are colided
    //Attach on police car only
    public PhotonCarObserver carObserver;
    public PhotonNetworkPlayerInfo playerInfo;
        
    private void OnCollisionEnter(Collision collision)
    {
        //Check if colider is wanted
        if (collision.transform.CompareTag("Player"))
        {
            PhotonNetworkPlayerInfo pInfo = collision.transform.GetComponent<PhotonNetworkPlayerInfo>();

            // Only the police owner's client reports the hit, so one collision gives one decrement
            // rather than one per client.
            if (pInfo != null && carObserver.photonView.isMine)
            {
                if (pInfo.isWanted)
                {
                    // A health of 1 means this hit brings it to 0. The cash is awarded before the
                    // decrement is sent.
                    if (pInfo.playerHealth == 1)
                    {
                        //Cash for thif collider
                        MultiplayerGameManager.Instance.CashOnBusted();
                    }
                      
                    pInfo.DecreaseStar();                    
                }
            }
        }        
    }
}
