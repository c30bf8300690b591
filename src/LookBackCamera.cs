/*
 * Shows a rear view while the pointer is over this UI element. Entering turns on a separate camera
 * placed at an offset from the target and facing backwards, and leaving turns it off again. Update
 * keeps the camera active only while isLookingBack is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LookBackCamera : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler 
{
    public Transform target;
    public Vector3 offset;
    public bool isLookingBack;
    public GameObject goCamera;
    public Image image;

    public Color normalColor;
    public Color pressedColor;


    void OnEnable ()
    {
        // The state is reset on enable so the rear camera does not stay on after the element is
        // disabled mid-press.
        isLookingBack = false; 
        goCamera.SetActive (false);
        image.color = normalColor;
    }

    void Update ()
    {
        goCamera.SetActive (isLookingBack);
        if (isLookingBack)
        {
            Vector3 targetPos = target.TransformPoint (offset);
            // Smoothing with deltaTime times 6 makes the camera trail the target, closing about a
            // tenth of the gap per frame at 60 fps.
            goCamera.transform.position = Vector3.Lerp (goCamera.transform.position, targetPos, Time.deltaTime * 6);

            // The target's rotation is turned half a turn about the world up axis, so the camera
            // faces opposite the target.
            goCamera.transform.rotation = Quaternion.Euler (0, 180, 0) * target.rotation;
        }
    }

    public void OnPointerExit (PointerEventData eventData)
    {
        isLookingBack = false; 
        image.color = normalColor;
    }

    public void OnPointerEnter (PointerEventData eventData)
    {
        isLookingBack = true; 
        image.color = pressedColor;
        // The camera snaps to the offset point on press, so the smoothing in Update does not start
        // from its old position.
        goCamera.transform.position = target.TransformPoint (offset);
    }
}
