/*
 * Slides a UI element between two anchored positions along a curve: AnimateInM moves it from
 * fromPos to toPos, and AnimateOutM moves it back. Each call stops any slide already running, so
 * the newest request wins.
 */
using UnityEngine;
using System.Collections;

public class ChatContentAnimation : MonoBehaviour {
	public AnimationCurve positionAnimationCurve;
	public RectTransform targetRect;
	public float animationTime = 0.5f;

	public Vector3 fromPos = Vector3.one * 1.25f;
	public Vector3 toPos = Vector3.zero;

	void OnEnable () {
	}

	public void AnimateInM()
	{
		StopCoroutine ("AnimateIn");
		StopCoroutine ("AnimateOut");
		StartCoroutine ("AnimateIn");

	}
	public void AnimateOutM()
	{
		StopCoroutine ("AnimateIn");
		StopCoroutine ("AnimateOut");

		StartCoroutine ("AnimateOut");
	}

	IEnumerator AnimateIn()
	{
		float i = 0f;
		// With the default 0.5 s, rate is 2. At 60 fps, i gains about 0.033 per frame, so the
		// slide takes about 30 frames.
		float rate = 1f / animationTime;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			// anchoredPosition is a Vector2, so the z of both positions is dropped, and Lerp
			// clamps the curve value to 0..1.
			targetRect.anchoredPosition = Vector3.Lerp (fromPos, toPos, positionAnimationCurve.Evaluate (i));
			yield return 0;
		}
	}

	IEnumerator AnimateOut()
	{
		float i = 0f;
		float rate = 1f / animationTime;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			targetRect.anchoredPosition = Vector3.Lerp (toPos, fromPos, positionAnimationCurve.Evaluate (i));
			yield return 0;
		}
	}
}
