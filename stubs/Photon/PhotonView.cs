// Stand-in for Photon PUN's PhotonView and Photon.MonoBehaviour (the Photon SDK is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
	public int viewID;
	public int ownerId;
	public List<Component> ObservedComponents = new List<Component>();

	public PhotonPlayer owner { get { throw new NotImplementedException(); } }

	public bool isMine { get { throw new NotImplementedException(); } }

	public void RPC(string methodName, PhotonTargets target, params object[] parameters) { throw new NotImplementedException(); }

	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters) { throw new NotImplementedException(); }
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}

	public class PunBehaviour : MonoBehaviour
	{
	}
}
