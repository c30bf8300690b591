/*
 * Shows and sells turbo upgrades for the car being shown. The saved turboIndex, from 0 to 3, sets
 * how many level visuals are lit and which price from turboUpgrade is offered; at 3 the upgrade
 * panel is hidden. Buying asks for confirmation, or offers the shop when cash is short.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurboView : MonoBehaviour
{
    public GameObject upgrade;
    public GameObject[] upgradeVisuals;
    public Text textUpgrade;
    public Text textValue;

    private void OnEnable()
    {
        SetUpgradeVisuals(CarSelectionView.Instance.selectionCar.info.turboIndex);
    }

    private void SetUpgradeVisuals(int upgradeIndex)
    {
        for (int i = 0; i < upgradeVisuals.Length; i++)
        {
            // Visuals below the index are lit: index 2 lights the first two.
            upgradeVisuals[i].SetActive(i < upgradeIndex);
        }

        if (upgradeIndex == 3)
        {
            upgrade.SetActive(false);
        }
        else
        {
            // The offered level is one above the current one, priced by turboUpgrade at the
            // current index.
            textUpgrade.text = "TURBO " + (upgradeIndex + 1).ToString() + " UPGRADE";
            textValue.text = CarSelectionView.Instance.selectionCar.turboUpgrade[upgradeIndex].ToString();
            upgrade.SetActive(true);
        }
    }

    public void OnUpgrade()
    {
        int reqCash = CarSelectionView.Instance.selectionCar.turboUpgrade[CarSelectionView.Instance.selectionCar.info.turboIndex];

        // Cash equal to the price is enough.
        if (DataManager.Instance.Cash >= reqCash)
        {
            PopUpDetail popUpDetail = new PopUpDetail();
            popUpDetail.title = "CONFIRMATION";
            popUpDetail.discription = "It will need " + reqCash + " cash.\nAre you sure?";
            popUpDetail.positiveButtonText = "YES";
            // Runs only on confirmation, using reqCash as read when the button was pressed; the
            // level is raised and saved, cash is deducted and the top bar refreshed before the
            // popup closes.
            popUpDetail.positiveAction = () =>
            {
                CarSelectionView.Instance.selectionCar.info.turboIndex++;
                CarSelectionView.Instance.SaveCarInfo();
                SetUpgradeVisuals(CarSelectionView.Instance.selectionCar.info.turboIndex);
                DataManager.Instance.Cash -= reqCash;
                CommonUIManager.Instance.topBarView.UpdateView();
                CommonUIManager.Instance.popUpView.HidePopUp();
            };
            popUpDetail.negativeButtonText = "NO";
            popUpDetail.negativeAction = CommonUIManager.Instance.popUpView.HidePopUp;

            CommonUIManager.Instance.popUpView.ShowPopUp(popUpDetail);
        }
        else
        {
            PopUpDetail popUpDetail = new PopUpDetail();
            popUpDetail.title = "OUT OF CASH";
            popUpDetail.discription = reqCash + " cash required.\nGo to shop?";
            popUpDetail.positiveButtonText = "YES";
            // This path leaves the car unchanged; it only opens the shop and closes the popup.
            popUpDetail.positiveAction = () =>
            {
                CommonUIManager.Instance.OpenShopView();
                CommonUIManager.Instance.popUpView.HidePopUp();
            };
            popUpDetail.negativeButtonText = "NO";
            popUpDetail.negativeAction = CommonUIManager.Instance.popUpView.HidePopUp;

            CommonUIManager.Instance.popUpView.ShowPopUp(popUpDetail);
        }
    }

    public void OnBack()
    {
        gameObject.SetActive(false);
        CarSelectionView.Instance.OnExitFromTuning();
    }
}
