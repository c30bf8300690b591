/*
 * Keeps a popup panel floating near a 3D target: each LateUpdate the target is projected through
 * the car camera to the screen, converted into the parent rect's local space through the UI
 * camera, and the popup eases toward that point plus an offset while a joint line is stretched and
 * turned to reach it. Enabling plays a scale and fade-in, and closing plays a faster fade-out that
 * deactivates the object. Initialize or the inspector must supply the target and both cameras
 * before the first LateUpdate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace TorveVel.Templates.CarConfigurations.UI
{
    public class CarElementFloatPopup : MonoBehaviour
    {
        [Header("Popup References")]
        public RectTransform jointLine;
        public RectTransform popupWindow;
        public RectTransform parent;

        [Header("Popup Configurations")]
        public Vector2 relativePosition;

        [Header("Animation Configurations")]
        public RectTransform animationTarget;
        public float animationTime;
        public AnimationCurve alphaCurve;
        public AnimationCurve scaleCurve;

        public Transform targetObject;
        public Camera uiCamera;
        public Camera carCamera;

        public float smoothDamp = 5;
        public float targetScaling = 0.7f;


        void Awake()
        {
        }

        private void OnEnable()
        {
            StartCoroutine(ShowPopupAnimation());
        }

        void LateUpdate()
        {
            AdjustPopup();
        }

        public void SetTarget(Transform target)
        {
            targetObject = target;
        }


        public void Initialize(Camera carViewCam, Camera uiCam, Transform target)
        {
            targetObject = target;
            uiCamera = uiCam;
            carCamera = carViewCam;
        }

        public void ClosePopups()
        {
            // The check matters because a coroutine cannot be started on an inactive object.
            if (gameObject.activeSelf)
                StartCoroutine(HidePopupAnimation());
        }

        public void OpenPopup()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
               
            }
        }

        void AdjustPopup()
        {
            Vector2 pos = Vector2.zero;

            if(RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, RectTransformUtility.WorldToScreenPoint(carCamera, targetObject.position), uiCamera, out pos))
            {
                // The lerp factor depends on frame time: with deltaTime 0.016 and smoothDamp 5 the
                // popup covers 8% of the remaining gap each frame.
                popupWindow.localPosition = Vector3.Lerp(popupWindow.localPosition, pos + relativePosition, Time.deltaTime * smoothDamp);

                jointLine.anchoredPosition = popupWindow.anchoredPosition;

                // The line already sits at the popup's new position, so its angle and length run
                // from the popup to the target point.
                Vector2 dir = (pos - new Vector2(jointLine.localPosition.x, jointLine.localPosition.y)).normalized;
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);

                jointLine.localRotation = rotation;

                jointLine.sizeDelta = new Vector2(Vector3.Distance(pos, jointLine.localPosition), jointLine.rect.height);
            }
        }

        IEnumerator ShowPopupAnimation()
        {
            // An animationTime of 0.5 gives a rate of 2, so i reaches 1 after about half a second;
            // animationTarget must carry a CanvasGroup.
            float rate = 1 / animationTime ;
            float i = 0.0f;
            CanvasGroup thisPanel = animationTarget.GetComponent<CanvasGroup>();
            thisPanel.alpha = 0;

            while (i < 1.0f)
            {
                i += rate * Time.deltaTime;
                thisPanel.alpha = alphaCurve.Evaluate(i);
                animationTarget.localScale = Vector3.Lerp(Vector3.zero, Vector3.one * targetScaling, scaleCurve.Evaluate(i));
                yield return 0;
            }
        }

        IEnumerator HidePopupAnimation()
        {
            // Twice the show rate: an animationTime of 0.5 gives a 0.25 second hide.
            float rate = 1 / animationTime * 2;
            float i = 1.0f;
            CanvasGroup thisPanel = animationTarget.GetComponent<CanvasGroup>();

            while (i > 0.0f)
            {
                i -= rate * Time.deltaTime;
                thisPanel.alpha = alphaCurve.Evaluate(i);
                animationTarget.localScale = Vector3.Lerp(Vector3.zero, Vector3.one * targetScaling, scaleCurve.Evaluate(i));
                yield return 0;
            }

            gameObject.SetActive(false);
        }
    }
}
