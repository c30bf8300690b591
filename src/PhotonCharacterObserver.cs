/*
 * Declares an empty Photon behaviour with no fields or methods.
 */
using UnityEngine;

public class PhotonCharacterObserver : Photon.MonoBehaviour {
}
