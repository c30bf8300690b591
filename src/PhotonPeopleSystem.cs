/*
 * Plays a networked pedestrian's death. When the local player's own car enters its trigger, it
 * reports the hit, broadcasts a death message through the character spawner and runs PlayerDie.
 * PlayerDie disables walking, animation and collision, turns the ragdoll on and pushes it, and
 * LateUpdate then keeps the skeleton on the ragdoll.
 */
using UnityEngine;
using Random = UnityEngine.Random;


public class PhotonPeopleSystem : MonoBehaviour
{
	public AudioClip[] sounds;

	public Transform Blood;

	public GameObject ragdollObject;

	public Rigidbody playerRigidbody;
	public Transform ragdollRoot;
	public float RadollDestroyAfter = 10f;
	public float maxForce = 100f;
	public float minForce;

	public RagdollSetup[] ragdollSetup;

	public bool useRagdoll;

	public bool toggle;
	public Animator anim;

	public bool isPlayerDie;

	void Awake()
	{
		ragdollObject.SetActive(false);
	}


	void OnDestroy()
	{
	}


	/// <summary>
	/// Runs after animation each frame, so once the ragdoll is active its bone poses overwrite the
	/// animated skeleton.
	/// </summary>
	void LateUpdate()
	{
		if (useRagdoll)
		{
			foreach (RagdollSetup rb in ragdollSetup)
			{
				rb.originalBone.position = rb.ragdollBone.position;
				rb.originalBone.rotation = rb.ragdollBone.rotation;
			}
		}
	}


	/// <summary>
	/// When enableRagdoll is true, ragdoll bones are first snapped to the current pose so the
	/// ragdoll starts where the character stands. When false, the root moves to where the ragdoll
	/// lies. Either call schedules destruction after RadollDestroyAfter seconds.
	/// </summary>
	void SetRagdoll(bool enableRagdoll)
	{
		if (enableRagdoll)
		{
			foreach (RagdollSetup rb in ragdollSetup)
			{
				rb.ragdollBone.position = rb.originalBone.position;
				rb.ragdollBone.rotation = rb.originalBone.rotation;
			}
		}

		if (!enableRagdoll)
		{
			transform.position = ragdollRoot.position;
		}

		Destroy(gameObject, RadollDestroyAfter);
		ragdollObject.SetActive(enableRagdoll);

		useRagdoll = enableRagdoll;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			Transform player = GetBaseParent(col.transform);
			// Only the client owning the hitting car reacts, and isPlayerDie stops a second hit
			// from killing the same pedestrian again.
			if (!isPlayerDie && player != null && player.GetComponent<PhotonCarObserver>().photonView.isMine)
			{
				Vector3 playerDirection = (col.transform.position - transform.position).normalized;

				MultiplayerGameManager.Instance.OnPlayerHitPeople(player.GetComponent<PhotonCarObserver>().photonView.owner.ID);
				// Car speed over 100 clamps the Lerp factor to 1: with minForce 0 and maxForce
				// 100, speed 50 gives a force of 50.
				float forceToApply = Mathf.Lerp(minForce, maxForce, player.GetComponent<Rigidbody>().velocity.magnitude / 100);

				// The death is broadcast before it is applied locally, and the seed ranges from 0
				// to 999.
				PhotonCharacterSpawner.Instance.SendPlayDie(new PlayerDieInfo(){diePlayerID = GetComponent<PhotonWaypointBot>().playerID, 
					newPlayerID = PhotonCharacterSpawner.Instance.GetNextID(), 
					direction = playerDirection, 
					force = forceToApply, 
					seed = Random.Range(0, 1000)});

				PlayerDie(false, playerDirection, forceToApply);
			}
		}
	}


	void OnTriggerExit(Collider col)
	{
		if (col.tag == "Car_Danerous" || col.tag == "Player")
		{
			Debug.Log("Yes Can Be this");
		}
	}


	void OnTriggerStay(Collider col)
	{
		if (col.tag == "Allarm")
		{
			GetComponent<PhotonWaypointBot>().run = true;
		}
	}


	public void PlayerDie(bool isNetworkCall, Vector3 forceDirection, float forceToApply)
	{
		isPlayerDie = true;
		PhotonCharacterSpawner.Instance.networkCharacters.Remove(gameObject);

		// Integer Random.Range excludes the upper bound, so the index is valid as long as sounds
		// is non-empty.
		GetComponent<AudioSource>().clip = sounds[Random.Range(0, sounds.Length)];
		GetComponent<AudioSource>().Play();
		GetComponent<CapsuleCollider>().enabled = false;
		// Flipping toggle around SetRagdoll passes its inverse, which is true with the default
		// false, and leaves toggle unchanged afterwards.
		toggle = !toggle;
		SetRagdoll(toggle);

		GetComponent<PhotonWaypointBot>().enabled = false;
		anim.enabled = false;
		GetComponent<CharacterController>().enabled = false;
		toggle = !toggle;


		Instantiate(Blood, transform.position, transform.rotation);
		playerRigidbody.AddForce(forceDirection * forceToApply);
	}


	/// <summary>
	/// Returns the topmost ancestor; current must not be null.
	/// </summary>
	public Transform GetBaseParent(Transform current)
	{
		while (true)
		{
			if (current.parent == null)
			{
				return current;
			}

			current = current.parent;
		}
	}
}
