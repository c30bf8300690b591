/*
 * Edits the custom text on the car being shown and its color. Typed text goes through
 * CarSelectionView.GetLocalizationString before it reaches the car and a label mirroring it; a
 * touch on the color image is mapped to a pixel of a 512 by 512 texture and applied as text color,
 * with the showcase camera off while the touch lasts.
 */
using UnityEngine;
using UnityEngine.UI;

public class WritingView : MonoBehaviour
{
    public Image imageColor;
    public Texture2D texture;
    public Color check;
    public InputField inputFieldText;
    public Text dummyInputText;


    private void OnEnable()
    {
        // Computed from the field's text before it is replaced by the saved text below, so the
        // label shows the result for the earlier content.
        string localizedtext = CarSelectionView.GetLocalizationString(inputFieldText.text, inputFieldText.text);

        inputFieldText.text = CarSelectionView.Instance.selectionCar.info.text;
        dummyInputText.text = localizedtext;
    }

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

            CarSelectionView.Instance.selectionCar.SetTextColor(color);

        }
        else
        {
            CarSelectionView.Instance.showcaseCamera.enabled = true;
        }
    }

    private Color GetColorFromPos(Vector2 pos)
    {
        // Same mapping as for body paint: the image box comes from anchors times screen size, so a
        // touch halfway across gives pixel 256.
        float widthRate = (pos.x - (Screen.width * imageColor.rectTransform.anchorMin.x)) / ((Screen.width * imageColor.rectTransform.anchorMax.x) - (Screen.width * imageColor.rectTransform.anchorMin.x));
        int texturePosX = Mathf.FloorToInt(widthRate * 512);

        float heightRate = (pos.y - (Screen.height * imageColor.rectTransform.anchorMin.y)) / ((Screen.height * imageColor.rectTransform.anchorMax.y) - (Screen.height * imageColor.rectTransform.anchorMin.y));
        int texturePosY = Mathf.FloorToInt(heightRate * 512);

        var pixel = texture.GetPixel(texturePosX, texturePosY);
        // The last sampled pixel is kept in the public field check, which the inspector displays.
        check = pixel;
        return pixel;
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
        // (-1, -1) means no touch lies inside the image.
        return Vector2.one * -1;
    }

    private bool IsInArea(Vector2 pos)
    {
        // Strict bounds keep the pixel indices between 0 and 511.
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

    public void OnValueChange(InputField inputField)
    {
        string localizedtext = CarSelectionView.GetLocalizationString(inputField.text, inputField.text);

        CarSelectionView.Instance.selectionCar.SetText(localizedtext);
        dummyInputText.text = localizedtext;
    }

    public void OnBack()
    {
        gameObject.SetActive(false);
        CarSelectionView.Instance.OnExitFromTuning();
    }
}
