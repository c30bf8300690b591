using SA.Common.Pattern;

/// <summary>
/// The shop's link to the store.
/// </summary>
public class IAPManager : Singleton<IAPManager>
{
	public delegate void OnPurchaseSuccessHandler(string itemId);
	public static event OnPurchaseSuccessHandler OnPurchaseSuccess;

	public delegate void OnPurchaseCancelHandler();
	public static event OnPurchaseCancelHandler OnPurchaseCancel;

	public delegate void OnRestoreHandler(bool isSuccess);
	public static event OnRestoreHandler OnRestore;

	public void PurchaseItem(string itemId) { throw new System.NotImplementedException(); }
	public void DoRestore() { throw new System.NotImplementedException(); }
}
