/*
 * Sends the owner's gun fire direction on each Photon serialization and stores it in
 * networkFireDirection on remote copies.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class GunDirectionSyncher : Photon.MonoBehaviour, IPunObservable {
	public Vector3 networkFireDirection;
	public ShootableWeapon gun;

	public bool IsMine(){
		return photonView.isMine;
	}

	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting){
			//Send
			stream.SendNext(gun.FireDirection());

		}
		else{
			networkFireDirection = (Vector3)stream.ReceiveNext();

		}
	}
}
