/*
 * Shows an arrest alert, made of a name and a localized sentence, as text that fades seven times
 * with a pause after each pass, then hides itself. ShowArrestInfo fills the text, activates the
 * object, restarts the sequence and plays the police sound. FadeTextInfo then runs FadeText pass
 * by pass and deactivates the object at the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ArrestInfoBlink : MonoBehaviour
{
	public Text arrestInfoText;
	public float fadeInTime;
	public AnimationCurve animationCurve;
	public float intervalTime = 0.25f;

	public void ShowArrestInfo(string wantedPersonName){
		// CommonUIManager picks the localized sentence from the two given texts, and the name
		// always comes first.
		arrestInfoText.text = wantedPersonName + CommonUIManager.GetLocalizationString(" player hit people arrest him.", "نداء من العمليات لك طارد اللاعب اللي اسمه\n");
		gameObject.SetActive(true);
		// The object is activated first because a coroutine cannot be started on an inactive
		// object. A blink still running is stopped so it cannot hide the new alert early.
		StopAllCoroutines();
		StartCoroutine(FadeTextInfo());
		SoundManager.Instance.PlayPoliceInform();
	}

	IEnumerator FadeText()
	{
		// i climbs from 0 past 1 over about fadeInTime seconds. With fadeInTime 0.5, rate is 2, so
		// at 60 frames per second a pass takes about 30 frames. Alpha follows the curve, so the
		// curve's shape decides how each pass looks.
		float i = 0.0f;
		float rate = 1.0f/fadeInTime;
		Color c = arrestInfoText.color;
		while (i < 1.0f) {
			i += rate*Time.deltaTime;
			c.a = Mathf.Lerp(0,1, animationCurve.Evaluate(i));
			arrestInfoText.color = c;
			yield return 0;
		}
	}

	IEnumerator FadeTextInfo()
	{
		// Each yield waits for the nested fade to finish before the pause begins.
		yield return StartCoroutine(FadeText());
		yield return new WaitForSeconds (intervalTime);

		yield return StartCoroutine(FadeText());
		yield return new WaitForSeconds (intervalTime);

		yield return StartCoroutine(FadeText());
		yield return new WaitForSeconds (intervalTime);

		yield return StartCoroutine(FadeText());
		yield return new WaitForSeconds (intervalTime);

		yield return StartCoroutine(FadeText());
		yield return new WaitForSeconds (intervalTime);
		
		yield return StartCoroutine(FadeText());
		yield return new WaitForSeconds (intervalTime);

		yield return StartCoroutine(FadeText());
		yield return new WaitForSeconds (intervalTime);
		gameObject.SetActive(false);
	}
}
