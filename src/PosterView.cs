/*
 * Edits which poster is shown on each of four car sides. A side button stores that side in
 * lastSide, highlights its button and marks the side's current poster; picking a poster then
 * writes its index into the car info for lastSide and reapplies all posters. Opening the view
 * starts on the front side.
 */
using UnityEngine;
using UnityEngine.UI;

public class PosterView : MonoBehaviour
{
    public Image[] buttonImages;
    [Range(0f, 1)]
    public float unselectedButtonImageAlpha;
    public GameObject[] goSelected;
    public Sprite[] posters;

    Enums.Side lastSide;

    private void OnEnable()
    {
        OnFrontSide();
    }

    private void HideAllSelected()
    {
        for (int i = 0; i < goSelected.Length; i++)
        {
            goSelected[i].SetActive(false);
        }
    }

    /// <summary>
    /// Dims every button to the unselected alpha, then restores full alpha on the chosen one;
    /// indices 0 to 3 match front, back, left and right.
    /// </summary>
    private void SetButtonImage(int index)
    {
        for (int i = 0; i < buttonImages.Length; i++)
        {
            Color color = buttonImages[i].color;
            color.a = unselectedButtonImageAlpha;
            buttonImages[i].color = color;
        }

        Color selectedColor = buttonImages[index].color;
        selectedColor.a = 1;
        buttonImages[index].color = selectedColor;
    }

    public void OnFrontSide()
    {
        lastSide = Enums.Side.FRONT;
        HideAllSelected();
        // goSelected is indexed by poster index, so it needs an entry for every index stored in
        // the car info.
        goSelected[CarSelectionView.Instance.selectionCar.info.frontIndex].SetActive(true);
        SetButtonImage(0);
    }

    public void OnBackSide()
    {
        lastSide = Enums.Side.BACK;
        HideAllSelected();
        goSelected[CarSelectionView.Instance.selectionCar.info.backIndex].SetActive(true);
        SetButtonImage(1);
    }

    public void OnLeftSide()
    {
        lastSide = Enums.Side.LEFT;
        HideAllSelected();
        goSelected[CarSelectionView.Instance.selectionCar.info.leftIndex].SetActive(true);
        SetButtonImage(2);
    }

    public void OnRightSide()
    {
        lastSide = Enums.Side.RIGHT;
        HideAllSelected();
        goSelected[CarSelectionView.Instance.selectionCar.info.rightIndex].SetActive(true);
        SetButtonImage(3);
    }

    public void OnSelectPoster(Transform poster)
    {
        // The poster's position among its siblings is its index, so the order of poster buttons
        // under their parent defines the indices stored in the info and used in goSelected.
        int index = poster.GetSiblingIndex();
        switch (lastSide)
        {
            case Enums.Side.FRONT:
                CarSelectionView.Instance.selectionCar.info.frontIndex = index;
                break;
            case Enums.Side.BACK:
                CarSelectionView.Instance.selectionCar.info.backIndex = index;
                break;
            case Enums.Side.LEFT:
                CarSelectionView.Instance.selectionCar.info.leftIndex = index;
                break;
            case Enums.Side.RIGHT:
                CarSelectionView.Instance.selectionCar.info.rightIndex = index;
                break;
            default:
                break;
        }

        CarSelectionView.Instance.selectionCar.SetPoster(CarSelectionView.Instance.selectionCar.info);

        HideAllSelected();
        goSelected[index].SetActive(true);
    }

    public void OnBack()
    {
        gameObject.SetActive(false);
        CarSelectionView.Instance.OnExitFromTuning();
    }
}
