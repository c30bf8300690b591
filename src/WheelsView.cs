/*
 * Cycles the car's wheel choice with wrap-around, so with four entries in wheelData index 3 goes
 * back to 0, and applies the new index to the car at once.
 */
using UnityEngine;

public class WheelsView : MonoBehaviour
{
    public WheelData[] wheelData;

    private void OnEnable()
    {
    }

    public void OnChange()
    {
        CarSelectionView.Instance.selectionCar.info.wheelIndex = ( CarSelectionView.Instance.selectionCar.info.wheelIndex + 1 ) % wheelData.Length;
        CarSelectionView.Instance.selectionCar.SetWheel( CarSelectionView.Instance.selectionCar.info.wheelIndex);
    }

    public void OnBack()
    {
        gameObject.SetActive(false);
        CarSelectionView.Instance.OnExitFromTuning();
    }
}
