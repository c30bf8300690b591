/*
 * Continuously cross-fades a UI graphic's color. Start launches a randomized cycle that blends
 * from the previous color to a randomly picked entry of allColors over blendingTime and then
 * starts itself again. Pause freezes progress while the color keeps being reapplied; Stop ends
 * every cycle and resets the color to the first entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColorBlending : MonoBehaviour
{

    public MaskableGraphic target;
    public Color[] allColors;
    public AnimationCurve blendingCurve;
    public float blendingTime;
    bool isPaused;
    int prevCol;
    int targetColor = 1;
    // Use this for initialization
    void Start()
    {

        StartCoroutine(BlendColorRandomize());
    }

    public void Play()
    {
        // Only clears the pause flag; it starts no coroutine, so after Stop it does not resume
        // blending.
        isPaused = false;
    }
    public void Pause()
    {
        isPaused = true;
    }
    public void Stop()
    {
        isPaused = false;
        StopAllCoroutines();
        target.color = allColors[0];
    }

    IEnumerator BlendColor()
    {
       

        Color fromColor;

        // Blends from the previous entry, wrapping at 0. With 3 colors, the targets 1, 2, 0 give
        // the blends 0→1, 1→2, 2→0.
        if (targetColor == 0)
        {


            fromColor = allColors[allColors.Length - 1];
   

        }
        else
        {


            fromColor = allColors[targetColor - 1];
     

        }

        Color toColor = allColors[targetColor];

        float rate = 1 / blendingTime;

        float i = 0.0f;
        while (i < 1.0f)
        {
            if (!isPaused)
            {
                i += rate * Time.deltaTime;
            }
            // The color is set every frame even while paused, holding it at the current blend
            // point.
            target.color = Color.Lerp(fromColor, toColor, blendingCurve.Evaluate(i));
            yield return 0;

        }

        targetColor += 1;
        if (targetColor >= allColors.Length)
        {
            targetColor = 0;
        }
        // Each cycle starts a new coroutine for the next step instead of looping in place.
        StartCoroutine(BlendColor());
    }


    IEnumerator BlendColorRandomize()
    {


        Color fromColor;

        fromColor = allColors[prevCol];

        // The integer overload excludes the upper bound, so the pick is 0 to Length-1 and may
        // repeat the current color.
        targetColor = Random.Range(0, allColors.Length);
        Color toColor = allColors[targetColor];

        float rate = 1 / blendingTime;

        float i = 0.0f;
        while (i < 1.0f)
        {
            if (!isPaused)
            {
                i += rate * Time.deltaTime;
            }
            target.color = Color.Lerp(fromColor, toColor, blendingCurve.Evaluate(i));
            yield return 0;

        }

        prevCol = targetColor;
        StartCoroutine(BlendColorRandomize());
    }
}
