using UnityEngine;
using System.Collections.Generic;
using Soomla;

namespace Soomla.Store.Example
{
	public class Example : MonoBehaviour {
		
		void Start() {
			// Note: This script is just to open the Example's window as
			//		transitioning from other scenes.
			// Use SoomlaStore.Initialize(new IStoreAssets) to initiailze the Store and use your assets
			ExampleWindow.OpenWindow();
		}
	}
	
	
	/// <summary>
	/// This class is a handler of events thrown by the Store.
	/// 
	/// All event handlers in Soomla are static members of their class (StoreEvents for example).
	/// To register a function with an event you should do:
	/// 	
	/// 	StoreEvents.OnMarketPurchase += yourFunction;
	/// 
	/// and make sure you remove this handler upon destroy:
	/// 
	/// 	StoreEvents.OnMarketPurchase -= yourFunction;
	/// 
	/// You can register to any event that will be thrown by the Store.
	/// </summary>
	public class ExampleEventHandler {
		
		/// <summary>
		/// The static events hold a reference to this instance. Each construction adds another full
		/// set of subscriptions, and every handler runs once per set.
		/// </summary>
		public ExampleEventHandler() {
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketRefund += onMarketRefund;
			StoreEvents.OnItemPurchased += onItemPurchased;
			
			StoreEvents.OnGoodEquipped += onGoodEquipped;
			StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
			StoreEvents.OnGoodUpgrade += onGoodUpgrade;
			
			StoreEvents.OnBillingSupported += onBillingSupported;
			StoreEvents.OnBillingNotSupported += onBillingNotSupported;
			
			StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
			StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
			
			StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
			StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
			StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
			StoreEvents.OnMarketPurchaseDeferred += onMarketPurchaseDeferred;

			StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;

			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;

            StoreEvents.OnVerificationStarted += onVerificationStarted;
			StoreEvents.OnIabServiceStarted += onIabServiceStarted;
			StoreEvents.OnIabServiceStopped += onIabServiceStopped;
		}
		
		/// <summary>
		/// The only handler with a body; it logs the error code through SoomlaUtils.
		/// </summary>
		public void onUnexpectedStoreError(int errorCode) {
			SoomlaUtils.LogError("ExampleEventHandler", "error with code: " + errorCode);
		}
		
		/// <summary>
		/// The handlers from here down are empty, so these events are received and ignored.
		/// </summary>
		public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		}
		
		public void onMarketRefund(PurchasableVirtualItem pvi) {
		}
		
		public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
		}
		
		public void onGoodEquipped(EquippableVG good) {
		}
		
		public void onGoodUnequipped(EquippableVG good) {
		}
		
		public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {
		}
		
		public void onBillingSupported() {
		}
		
		public void onBillingNotSupported() {
		}
		
		public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		}

		public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {
		}

		public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
		}

		public void onMarketPurchaseDeferred(PurchasableVirtualItem pvi, string payload) {
		}

		public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
		}

		public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
		}

		public void onRestoreTransactionsStarted() {
		}

		public void onRestoreTransactionsFinished(bool success) {
		}

		public void onVerificationStarted(PurchasableVirtualItem pvi) {
		}

		public void onSoomlaStoreInitialized() {
        }

        public void onIabServiceStarted() {
		}

        public void onIabServiceStopped() {
            
		}
	}
}
