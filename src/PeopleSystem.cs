/*
 * Turns a pedestrian into a ragdoll when a Player collider enters its trigger. The hit plays a
 * random clip, notifies GameManager, copies the animated pose onto the ragdoll bones and switches
 * off the collider, waypoint bot, animator and controller. LateUpdate then mirrors the ragdoll
 * bones onto the visible skeleton every frame until the object is destroyed.
 */
using DG.Tweening;
using UnityEngine;

[System.Serializable]
public class RagdollSetup
{
    public Transform originalBone;
    public Transform ragdollBone;
}
public class PeopleSystem : MonoBehaviour {
     
    public AudioClip[] sounds;
    public Transform Blood;
    public GameObject ragdollObject;
    public Transform ragdollRoot;
    public RagdollSetup[] ragdollSetup;
    public bool useRagdoll = false;
    public bool toggle;
    public Animator anim;
    public float RadollDestroyAfter = 10;
    void Awake()
    {
        // Keeps the ragdoll hidden until SetRagdoll enables it.
        ragdollObject.SetActive(false);
    }
    void LateUpdate()
    {
        if (useRagdoll)
        {
            foreach (RagdollSetup seg in ragdollSetup)
            {
                seg.originalBone.position = seg.ragdollBone.position;
                seg.originalBone.rotation = seg.ragdollBone.rotation;
            }
        }
    }
    /// <summary>
    /// Destruction is scheduled on either branch, so any call ends this object after
    /// RadollDestroyAfter seconds (10 by default). Enabling first copies the current pose so
    /// physics starts from where the animation stood.
    /// </summary>
    void SetRagdoll(bool enableRagdoll)
    {
        if (enableRagdoll)
        {
            foreach (RagdollSetup seg in ragdollSetup)
            {
                seg.ragdollBone.position = seg.originalBone.position;
                seg.ragdollBone.rotation = seg.originalBone.rotation;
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
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
		GameManager.Instance.OnPlayerHitPeople ();
            GetComponent<AudioSource>().clip = sounds[Random.Range(0, sounds.Length)];
            GetComponent<AudioSource>().Play();
            GetComponent<CapsuleCollider>().enabled = false;
            // With toggle false this flips to true and enables the ragdoll, and the second flip
            // below restores false.
            toggle = !toggle;
            SetRagdoll(toggle);
            GetComponent<WaypointBot>().enabled = false;
            anim.enabled = false;
            GetComponent<CharacterController>().enabled = false;
            toggle = !toggle;
            Instantiate(Blood, transform.position, transform.rotation);
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Car_Danerous" || col.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerStay(Collider col)
    {
        if (col.tag == "Allarm")
        {
            GetComponent<WaypointBot>().run = true;
        }
    }
}
