/*
 * Subscribes to Soomla's store events for its lifetime and relays purchases, cancellations and
 * restore results to its own static events; PurchaseItem and DoRestore only start the store
 * request, and the answer comes back later through those events.
 */
using System.Collections.Generic;
using SA.Common.Pattern;
using Soomla.Store;

/// <summary>
/// The shop's link to the store: buys and restores through Soomla and turns its answers into the
/// shop's events.
/// </summary>
public class IAPManager : Singleton<IAPManager>
{
	public delegate void OnPurchaseSuccessHandler(string itemId);
	public static event OnPurchaseSuccessHandler OnPurchaseSuccess;

	/// <summary>
	/// Each Raise method checks for null, so firing with no listener does nothing.
	/// </summary>
	public static void RaiseOnPurchaseSuccess(string itemId)
	{
		if (OnPurchaseSuccess != null)
		{
			OnPurchaseSuccess(itemId);
		}
	}

	public delegate void OnPurchaseCancelHandler();
	public static event OnPurchaseCancelHandler OnPurchaseCancel;

	public static void RaiseOnPurchaseCancel()
	{
		if (OnPurchaseCancel != null)
		{
			OnPurchaseCancel();
		}
	}

	public delegate void OnRestoreHandler(bool isSuccess);
	public static event OnRestoreHandler OnRestore;

	public static void RaiseOnRestore(bool isSuccess)
	{
		if (OnRestore != null)
		{
			OnRestore(isSuccess);
		}
	}

	void Awake()
	{
		StoreEvents.OnMarketPurchase += StoreEvents_OnMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled += StoreEvents_OnMarketPurchaseCancelled;
		// Restore results go straight to RaiseOnRestore because its signature matches the Soomla
		// event; the purchase events need adapter methods to drop their extra arguments.
		StoreEvents.OnRestoreTransactionsFinished += RaiseOnRestore;
	}

	void OnDestroy()
	{
		// Unsubscribing here keeps the static Soomla events from calling into a destroyed
		// instance.
		StoreEvents.OnMarketPurchase -= StoreEvents_OnMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled -= StoreEvents_OnMarketPurchaseCancelled;
		StoreEvents.OnRestoreTransactionsFinished -= RaiseOnRestore;
	}

	void StoreEvents_OnMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
		RaiseOnPurchaseSuccess(pvi.ItemId);
	}

	void StoreEvents_OnMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
		RaiseOnPurchaseCancel();
	}

	public void PurchaseItem(string itemId)
	{
		StoreInventory.BuyItem(itemId);
	}

	public void DoRestore()
	{
		SoomlaStore.RestoreTransactions();
	}
}
