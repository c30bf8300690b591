/*
 * Binds two sliders to the front and rear suspension values of the car being shown: opening the
 * view copies the saved values into the sliders and turns off the showcase camera, closing it
 * turns the camera back on, and each slider change writes its value to the info and reapplies both
 * suspensions.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuspensionView : MonoBehaviour
{
    public CarSelectionView carSelectionView;
    public Slider frontSuspension;
    public Slider rearSuspension;

    private void OnEnable()
    {
        SetSliders();
        ShowcaseCamera.Instance.enabled = false;
    }

    private void OnDisable()
    {
        ShowcaseCamera.Instance.enabled = true;
    }

    private void Update()
    {

    }

    private void SetSliders()
    {
        frontSuspension.value = carSelectionView.selectionCar.info.frontSuspension;
        rearSuspension.value = carSelectionView.selectionCar.info.rearSuspension;
    }

    public void OnFrontSuspensionValueChanged()
    {
        carSelectionView.selectionCar.info.frontSuspension = frontSuspension.value;
        carSelectionView.selectionCar.SetSuspensions(carSelectionView.selectionCar.info, false);
    }

    public void OnRearSuspensionValueChanged()
    {
        carSelectionView.selectionCar.info.rearSuspension = rearSuspension.value;
        carSelectionView.selectionCar.SetSuspensions(carSelectionView.selectionCar.info, false);
    }

    public void OnBack()
    {
        gameObject.SetActive(false);
        CarSelectionView.Instance.OnExitFromTuning();
    }
}
