/*
 * Gives every MeshRenderer listed in carMaterials the same colour through its material, which
 * Unity copies per renderer on first access.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarMaterials : MonoBehaviour {

	public string materialProperty;
	public List<Transform> carMaterials;

	public void SetCarMaterials(Color c){

		foreach (Transform trans in carMaterials) {
			trans.GetComponent<MeshRenderer>().material.color = c;
			}
		}
}
