/*
 * Plays a scale pulse on a UI element each time the object is enabled or Animate is called,
 * restarting any pulse already running.
 */
using UnityEngine;
using System.Collections;

public class ChatCounterAnimation : MonoBehaviour {
	public AnimationCurve scaleAnimationCurve;
	public RectTransform targetRect;
	public float animationTime = 0.5f;

	public Vector3 targetScale = Vector3.one * 1.25f;

	// Use this for initialization
	void OnEnable () {
		Animate();
	}

	public void Animate()
	{
		StopCoroutine ("AnimateCounter");
		StartCoroutine ("AnimateCounter");

	}

	IEnumerator AnimateCounter()
	{
		float i = 0f;
		float rate = 1f / animationTime;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			// Scale runs from one toward targetScale as the curve rises, and it stays at whatever
			// the curve gives on the last step.
			targetRect.localScale = Vector3.Lerp (Vector3.one, targetScale, scaleAnimationCurve.Evaluate (i));
			yield return 0;
		}
	}
}
