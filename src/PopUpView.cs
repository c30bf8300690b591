/*
 * Shows a pop-up with a title, a description and up to two buttons, all taken from a PopUpDetail,
 * and animates it in and out. ShowPopUp fills and activates it; HidePopUp plays the exit
 * animation, and a coroutine deactivates the object once the Animator has left that state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PopUpView : MonoBehaviour
{

    public Text textTitle;
    public Text textDiscription;
    public Text textPositive;
    public Button buttonPositive;
    public Text textNegative;
    public Button buttonNegative;

    public Animator popupAnimator;

    /// <summary>
    /// Runs on every activation, so PopUpCome restarts from time 0 each time ShowPopUp activates a
    /// hidden pop-up; a pop-up that is already active does not replay it.
    /// </summary>
    void OnEnable()
    {
        popupAnimator.Play("PopUpCome", 0, 0);
    }

    internal void ShowPopUp(PopUpDetail detail)
    {
        gameObject.SetActive(true);
        textTitle.text = detail.title;
        textDiscription.text = detail.discription;

        // A null or empty label hides the button, so a one-button pop-up just leaves the other
        // text empty.
        if (!string.IsNullOrEmpty(detail.positiveButtonText))
        {
            buttonPositive.gameObject.SetActive(true);
            textPositive.text = detail.positiveButtonText;
            // Clears old listeners first, so an action from an earlier pop-up does not also fire
            // on this click.
            buttonPositive.onClick.RemoveAllListeners();
            buttonPositive.onClick.AddListener(detail.positiveAction);
        }
        else
        {
            buttonPositive.gameObject.SetActive(false);
        }

        if (!string.IsNullOrEmpty(detail.negativeButtonText))
        {
            buttonNegative.gameObject.SetActive(true);
            textNegative.text = detail.negativeButtonText;
            buttonNegative.onClick.RemoveAllListeners();
            buttonNegative.onClick.AddListener(detail.negativeAction);
        }
        else
        {
            buttonNegative.gameObject.SetActive(false);
        }
    }

    IEnumerator CheckForAnimationOver()
    {
        AnimatorStateInfo animationState;
        do
        {
            // Yields before the first check to give the Animator a frame to enter PopUpGo after
            // Play; the loop ends on the first frame that state is no longer current.
            yield return null;
            animationState = popupAnimator.GetCurrentAnimatorStateInfo(0);
        }
        while (animationState.IsName("PopUpGo"));

        gameObject.SetActive(false);
    }

    public void HidePopUp()
    {
        popupAnimator.Play("PopUpGo", 0, 0);
        StartCoroutine(CheckForAnimationOver());
    }
}

/// <summary>
/// Plain data passed to ShowPopUp; each action runs when its button is clicked.
/// </summary>
public class PopUpDetail
{
    public string title;
    public string discription;
    public string positiveButtonText;
    public UnityEngine.Events.UnityAction positiveAction;
    public string negativeButtonText;
    public UnityEngine.Events.UnityAction negativeAction;

}
