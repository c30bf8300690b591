/*
 * Lets the player pick a body color by touching a color image: each frame the first touch inside
 * the image's anchor box is mapped to a pixel of a texture and applied to the car being shown.
 * While such a touch exists the showcase camera is disabled, and it is re-enabled on any frame
 * without one. The point (-1, -1) serves as the no-touch result.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaintView : MonoBehaviour
{
    public Image imageColor;
    public Texture2D texture;

    void Update()
    {
        ProcessInput();
    }

    private void ProcessInput()
    {
        var mobilePosition = GetMobilePosition();
        if (mobilePosition != Vector2.one * -1)
        {
            CarSelectionView.Instance.showcaseCamera.enabled = false;
            var color = GetColorFromPos(mobilePosition);

            CarSelectionView.Instance.selectionCar.SetColor(color);

        }
        else
        {
            CarSelectionView.Instance.showcaseCamera.enabled = true;
        }
    }

    private Color GetColorFromPos(Vector2 pos)
    {
        // The image's screen box is taken from its anchors alone, so its offsets must be zero.
        // Example: screen width 1000 and anchors 0.6 to 0.9 give the box 600 to 900; a touch at x
        // 750 gives (750 - 600) / 300 = 0.5 and pixel 256 of a 512-wide texture.
        float widthRate = (pos.x - (Screen.width * imageColor.rectTransform.anchorMin.x)) / ((Screen.width * imageColor.rectTransform.anchorMax.x) - (Screen.width * imageColor.rectTransform.anchorMin.x));
        int texturePosX = Mathf.FloorToInt(widthRate * 512);

        float heightRate = (pos.y - (Screen.height * imageColor.rectTransform.anchorMin.y)) / ((Screen.height * imageColor.rectTransform.anchorMax.y) - (Screen.height * imageColor.rectTransform.anchorMin.y));
        int texturePosY = Mathf.FloorToInt(heightRate * 512);

        return texture.GetPixel(texturePosX, texturePosY);
    }

    private Vector2 GetPcPosition()
    {
        if (Input.GetMouseButton(0) && IsInArea(Input.mousePosition))
        {
            return Input.mousePosition;
        }
        else
        {
            return Vector2.one * -1;
        }
    }

    private Vector2 GetMobilePosition()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (IsInArea(touch.position))
                {
                    return touch.position;
                }
            }
        }
        return Vector2.one * -1;
    }

    private bool IsInArea(Vector2 pos)
    {
        // Bounds are strict, so the rates stay between 0 and 1 and the pixel indices between 0 and
        // 511.
        if (pos.x > Screen.width * imageColor.rectTransform.anchorMin.x)
        {
            if (pos.x < Screen.width * imageColor.rectTransform.anchorMax.x)
            {
                if (pos.y > Screen.height * imageColor.rectTransform.anchorMin.y)
                {
                    if (pos.y < Screen.height * imageColor.rectTransform.anchorMax.y)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public void OnBack()
    {
        gameObject.SetActive(false);
        CarSelectionView.Instance.OnExitFromTuning();
    }
}
