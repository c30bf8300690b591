/*
 * Holds the names of inputs reported as pressed. The SendInputDown RPC adds a name and
 * ReleaseInput removes one.
 */
using UnityEngine;
using System.Collections.Generic;

public class NetworkInputSyncher : Photon.PunBehaviour{

	public List<string> currentDownInput;
	void Start(){
		currentDownInput = new List<string> ();
	}

	public void ReleaseInput(string name){
		if (currentDownInput.Contains (name)) {
			currentDownInput.Remove (name);
		}
	}

	public void AddInput(string name){
		// Duplicates are kept, and ReleaseInput removes one occurrence, so two adds need two
		// releases.
		currentDownInput.Add (name);
	}

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
	}

	[PunRPC]
	public void SendInputDown(string inputName){
		AddInput (inputName);
	}
}
