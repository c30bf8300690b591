/*
 * Fills one level card from a LevelInfo and forwards clicks to LevelSelectionView. Open levels go
 * to selection and locked levels go to the unlock flow.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionItem : MonoBehaviour {

    public Text textLevelNo;
    public Image imageLevel;
    public Text textLevelName;
    public GameObject goLevelOpen;
    public GameObject goLevelClose;

    public Image imageFillStars;

    public Text textGold;
    public Text textCash;

   


    LevelInfo info;

    public void SetView(LevelInfo info)
    {
        this.info = info;
        // levelNo is zero-based, so level 0 is labeled "LEVEL 1".
        textLevelNo.text = "LEVEL " + (info.levelNo + 1);
        imageLevel.sprite = LevelSelectionView.Instance.GetLevelSprite(info.levelNo);
        textLevelName.text = info.levelName;
        goLevelOpen.SetActive(info.isOpen);
        goLevelClose.SetActive(!info.isOpen);
        // The star bar assumes five stars; for example, 3 collected gives a fill of 0.6.
        imageFillStars.fillAmount = info.collectedStar / 5.0f;

        textGold.text = string.Empty + info.requiredGold;
        textCash.text = string.Empty + info.requiredCash;


    }

    /// <summary>
    /// Uses the info from the last SetView, so SetView must run before a click is handled.
    /// </summary>
    public void OnClick()
    {
        if (info.isOpen)
        {
            LevelSelectionView.Instance.OnLevelSelect(info);
        }
        else
        {
            LevelSelectionView.Instance.OnLevelOpen(info);
        }
    }
}
