/*
 * Each physics step, finds cars in a box swept ahead of this object, keeps them in radiusCars and
 * picks the nearest for the player to take. Traffic cars added to the list are braked and stop
 * updating physics, and they regain it when they leave range or ReleaseCars runs. Other scripts
 * reach the selector through the static Instance and query IsCarAvailableToPick or
 * IsNetworkCarAvailableToPick.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarSelector : MonoBehaviour {

	public static CarSelector Instance;

	public LayerMask carMask;

	public List<Transform> radiusCars;
	public Transform nearestCar;
	public Transform nearestNetworkCar;
	public Vector3 boxCastSize;
	public Vector3 offset;

	public float nearesetCarDistance = 5.0f;

	void Awake(){
		// This is set on every Awake, so the last selector to wake owns Instance.
		Instance = this;
	}

	void OnEnable(){
		ReleaseCars ();
	}

	public bool IsCarAvailableToPick(){
		if (nearestCar != null && nearestCar.GetComponent<RCC_CarControllerV3> () != null) {
			return true;
		}
		return false;
	}

	public bool IsNetworkCarAvailableToPick(){
		if (nearestNetworkCar != null && nearestNetworkCar.GetComponent<PhotonCarObserver> () != null) {
			return true;
		}
		return false;
	}

	void FixedUpdate()
	{
		ExtDebug.DrawBox (transform.position + transform.forward * boxCastSize.z, boxCastSize, Quaternion.Euler (new Vector3 (0, transform.eulerAngles.y, 0)), Color.blue);
		// The box is centred boxCastSize.z ahead, uses boxCastSize as half extents, turns with yaw
		// only, and is swept a further boxCastSize.z forward on carMask.
		RaycastHit[] hits = Physics.BoxCastAll (transform.position + transform.forward * boxCastSize.z, boxCastSize, transform.forward, Quaternion.Euler (new Vector3 (0, transform.eulerAngles.y, 0)), boxCastSize.z, carMask);
		foreach (RaycastHit hit in hits) {
			Vector3 forward = transform.TransformDirection (Vector3.forward);
			Vector3 targetDir = hit.transform.position - transform.position;
			// targetDir is not normalized, so this test requires the car's pivot to lie more than
			// 0.25 units in front. A car 3 ahead and 2 aside scores 3 and passes, while one 1
			// behind scores -1.
			if (Vector3.Dot (forward, targetDir) > 0.25f) {
				if (!radiusCars.Contains (hit.transform)) {
					// Components are tried in order: traffic car, then RCC car, then network car.
					// The Contains check keeps each car listed once.
					TSSimpleCar tsCar = hit.transform.GetComponent<TSSimpleCar>();
					if (tsCar != null) {
						tsCar.canUpdatePhysics = false;
						tsCar.BreakCar();
						radiusCars.Add (hit.transform);
					}
					else {
						RCC_CarControllerV3 rccCar = hit.transform.GetComponent<RCC_CarControllerV3>();
						if (rccCar != null) {
							radiusCars.Add (hit.transform);
						}
						else {
							PhotonCarObserver photonCar = hit.transform.GetComponent<PhotonCarObserver>();
							if (photonCar != null) {
								radiusCars.Add (hit.transform);
							}

						}
					}
				}
			}
		}

		CheckToFreeCarsIfNotInRange ();
		UpdateNearestCar ();
	}

	void CheckToFreeCarsIfNotInRange(){
		// Cars are removed in a second loop because a List cannot change inside its own foreach. A
		// car leaves beyond four times boxCastSize.z, so beyond 8 units when z is 2.
		List<Transform> carsToRemove = new List<Transform> ();
		foreach (Transform car in radiusCars) {
			if (car != null && Vector3.Distance (car.position, transform.position) > boxCastSize.z * 4) {
				carsToRemove.Add (car);
			}
		}
		foreach (Transform car in carsToRemove) {
			if (car != null) {
				radiusCars.Remove (car);
				TSSimpleCar tsCar = car.GetComponent<TSSimpleCar>();
				if (tsCar != null) {
					tsCar.canUpdatePhysics = true;
				}
			}
		}
	}

	public void ReleaseCars(){
		foreach (Transform car in radiusCars) {
			if (car != null) {
				TSSimpleCar tsCar = car.GetComponent<TSSimpleCar>();
				if (tsCar != null) {
					tsCar.canUpdatePhysics = true;
				}

			}
		}
		radiusCars.Clear ();
		nearestCar = null;
		nearestNetworkCar = null;
	}

	void UpdateNearestCar(){
		nearestCar = null;
		nearestNetworkCar = null;
		float nearestDistance = nearesetCarDistance;

		foreach (Transform car in radiusCars) {
			if (car != null) {
				float distance = Vector3.Distance (car.position, transform.position);
				if (distance < nearesetCarDistance && distance < nearestDistance) {
					nearestCar = car;
					GameCar gameCar = car.GetComponent<GameCar>();
					// Seat 0 of otherSitsConfig must be free for the car to count as the network
					// pick.
					if (gameCar.hasInterior && !gameCar.otherSitsConfig [0].isUsed) {
						nearestNetworkCar = car;
					}
					nearestDistance = distance;
				}
			}
		}

	}
}
