/*
 * Sells cash packs and restores purchases through IAPManager. The buy buttons start a purchase and
 * show the processing overlay, and the handlers subscribed while this view is enabled hide it
 * again on success, cancel or restore. A success adds the pack's cash amount by product id and
 * refreshes the top bar.
 */
using UnityEngine;

public class ShopView : MonoBehaviour
{
    private void OnEnable()
    {
        // Handlers are attached only while this view is enabled, and OnDisable detaches them.
        IAPManager.OnPurchaseSuccess += IAPManager_OnPurchaseSuccess;
        IAPManager.OnPurchaseCancel += IAPManager_OnPurchaseCancel;
        IAPManager.OnRestore += IAPManager_OnRestore;
    }


    private void OnDisable()
    {
        IAPManager.OnPurchaseSuccess -= IAPManager_OnPurchaseSuccess;
        IAPManager.OnPurchaseCancel -= IAPManager_OnPurchaseCancel;
        IAPManager.OnRestore -= IAPManager_OnRestore;
    }

    void IAPManager_OnPurchaseSuccess(string buyItemId)
    {
        // Product ids must match the strings sent by the buy buttons below; each one maps to a
        // fixed cash amount.
        switch (buyItemId)
        {
            case "40000cash":
                DataManager.Instance.Cash += 40000;
           
                break;
            case "200000cash":
                DataManager.Instance.Cash += 200000;
                break;
            case "800000cash":
                DataManager.Instance.Cash += 800000;
                break;
            case "5000000cash":
                DataManager.Instance.Cash += 5000000;
                break;

            default:
                // An unknown id adds nothing, but the top bar and processing overlay are still
                // updated below.
                Debug.Log("buyItemId not exist : " + buyItemId);
                break;
        }

        CommonUIManager.Instance.topBarView.UpdateView();
        CommonUIManager.Instance.processView.gameObject.SetActive(false);
    }

    void IAPManager_OnPurchaseCancel()
    {
        CommonUIManager.Instance.processView.gameObject.SetActive(false);
    }

    /// <summary>
    /// The overlay is hidden, the top bar refreshed and the restore popup shown.
    /// </summary>
    void IAPManager_OnRestore(bool isSuccess)
    {
        CommonUIManager.Instance.processView.gameObject.SetActive(false);
        CommonUIManager.Instance.topBarView.UpdateView();
        PopUpDetail popUpDetail = new PopUpDetail();
        popUpDetail.title = "RESTORE";
        popUpDetail.discription = "Transactions Restore Successfully.";
        popUpDetail.positiveButtonText = "OK";
        popUpDetail.positiveAction = () =>
        {
            CommonUIManager.Instance.popUpView.HidePopUp();
           
        };
        CommonUIManager.Instance.popUpView.ShowPopUp(popUpDetail);
    }

    public void OnBuyCash40000()
    {
        IAPManager.Instance.PurchaseItem("40000cash");
        // The overlay shows right after the purchase request and stays until a purchase or restore
        // callback hides it.
        CommonUIManager.Instance.processView.gameObject.SetActive(true);
    }
    public void OnBuyCash200000()
    {

        IAPManager.Instance.PurchaseItem("200000cash");
        CommonUIManager.Instance.processView.gameObject.SetActive(true);
    }
    public void OnBuyCash800000()
    {

        IAPManager.Instance.PurchaseItem("800000cash");
        CommonUIManager.Instance.processView.gameObject.SetActive(true);
    }
    public void OnBuyCash5000000()
    {

        IAPManager.Instance.PurchaseItem("5000000cash");
        CommonUIManager.Instance.processView.gameObject.SetActive(true);
    }

    public void OnRestore()
    {

        IAPManager.Instance.DoRestore();
        CommonUIManager.Instance.processView.gameObject.SetActive(true);
    }


    public void OnBack()
    {

    // Runs the fade with no views to show or hide, then destroys this view in the completion
    // callback.
    CommonUIManager.Instance.fadeView.ShowView(new GameObject[0], new GameObject[0], () => {
          
            Destroy(gameObject);
        });
    }
}
