using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Fades in, swaps views or loads a scene, runs the done action, then fades out.
/// </summary>
public class FadeView : MonoBehaviour
{
	public CanvasGroup canvasGroup;
	public float fadeTime = 0.25f;

	public void ShowView(GameObject show, GameObject hide, UnityAction done) { throw new System.NotImplementedException(); }
	public void ShowView(GameObject[] show, GameObject[] hide, UnityAction done) { throw new System.NotImplementedException(); }
	public void ShowView(Enums.Scene scene, UnityAction done) { throw new System.NotImplementedException(); }
	public void ShowViewPhoton(int scene, UnityAction done) { throw new System.NotImplementedException(); }
}
