/*
 * Covers a change behind a fade: the overlay fades in, the swap runs, then the done action, then
 * it fades out and deactivates itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades in, swaps views or loads a scene, runs the done action, then fades out and hides.
/// </summary>
public class FadeView : MonoBehaviour
{
	public CanvasGroup canvasGroup;
	public float fadeTime = 0.25f;

	public void ShowView(GameObject show, GameObject hide, UnityAction done)
	{
		ShowView(new GameObject[] { show }, new GameObject[] { hide }, done);
	}

	public void ShowView(GameObject[] show, GameObject[] hide, UnityAction done)
	{
		Fade(() =>
		{
			// Hiding runs before showing, so an object in both arrays ends up active.
			foreach (GameObject go in hide)
			{
				go.SetActive(false);
			}
			foreach (GameObject go in show)
			{
				go.SetActive(true);
			}
		}, done);
	}

	public void ShowView(Enums.Scene scene, UnityAction done)
	{
		Fade(() => SceneManager.LoadScene((int)scene), done);
	}

	public void ShowViewPhoton(int scene, UnityAction done)
	{
		Fade(() => PhotonNetwork.LoadLevel(scene), done);
	}

	void Fade(UnityAction swap, UnityAction done)
	{
		// The object must be active before StartCoroutine, since a coroutine cannot start on an
		// inactive GameObject.
		gameObject.SetActive(true);
		StartCoroutine(FadeAndSwap(swap, done));
	}

	IEnumerator FadeAndSwap(UnityAction swap, UnityAction done)
	{
		yield return StartCoroutine(FadeAlpha(0, 1));
		swap();
		if (done != null)
		{
			done();
		}
		yield return StartCoroutine(FadeAlpha(1, 0));
		gameObject.SetActive(false);
	}

	IEnumerator FadeAlpha(float from, float to)
	{
		float i = 0.0f;
		while (i < 1.0f)
		{
			// Each frame adds deltaTime/fadeTime; at 60 fps and 0.25 s that is about 0.067, so
			// roughly 15 frames, and Lerp clamps any overshoot past 1.
			i += Time.deltaTime / fadeTime;
			canvasGroup.alpha = Mathf.Lerp(from, to, i);
			yield return null;
		}
	}
}
