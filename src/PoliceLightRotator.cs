using UnityEngine;

/// <summary>
/// Attach to Police Car only. Deals with Visual features of police cars
/// </summary>
public class PoliceLightRotator : MonoBehaviour {

    public Vector3 rotationAxis;
    public float rotationSpeed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The rotation is applied per frame, not per second, so the speed depends on frame rate.
        transform.Rotate(rotationAxis * rotationSpeed);
	}
}
