// Stand-in for the Soomla Store (billing), not available here: a plain billing stand-in that
// answers unpaid. A purchase starts and is cancelled; a restore finishes with nothing restored.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Soomla
{
	public static class SoomlaUtils
	{
		public static void LogError(string tag, string message) { Console.WriteLine("ERROR " + tag + " " + message); }
	}
}

namespace Soomla.Store
{
	public class VirtualItem
	{
		public string ItemId;

		/// <summary>
		/// Only the item ID is kept in this stub; Soomla's virtual items are constructed with a
		/// name, a description and an item ID.
		/// </summary>
		public VirtualItem(string itemId) { ItemId = itemId; }
	}

	public class PurchasableVirtualItem : VirtualItem
	{
		public PurchasableVirtualItem(string itemId) : base(itemId) { }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string itemId) : base(itemId) { }
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		public VirtualGood(string itemId) : base(itemId) { }
	}

	public class EquippableVG : VirtualGood
	{
		public EquippableVG(string itemId) : base(itemId) { }
	}

	public class UpgradeVG : VirtualGood
	{
		public UpgradeVG(string itemId) : base(itemId) { }
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketRefund = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
		public static Action<EquippableVG> OnGoodEquipped = delegate { };
		public static Action<EquippableVG> OnGoodUnEquipped = delegate { };
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade = delegate { };
		public static Action OnBillingSupported = delegate { };
		public static Action OnBillingNotSupported = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted = delegate { };
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action<PurchasableVirtualItem, string> OnMarketPurchaseDeferred = delegate { };
		public static Action OnRestoreTransactionsStarted = delegate { };
		public static Action<bool> OnRestoreTransactionsFinished = delegate { };
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<int> OnUnexpectedStoreError = delegate { };
		public static Action<PurchasableVirtualItem> OnVerificationStarted = delegate { };
		public static Action OnIabServiceStarted = delegate { };
		public static Action OnIabServiceStopped = delegate { };

		/// <summary>
		/// A reset puts back the empty handlers (the subscribers' objects are gone).
		/// </summary>
		static StoreEvents()
		{
			FieldInfo[] fields = typeof(StoreEvents).GetFields();
			// The values are taken when the class is first used, so a reset brings back those
			// empty handlers and drops every handler subscribed since.
			object[] empty = Array.ConvertAll(fields, f => f.GetValue(null));
			StandIn.OnReset += () =>
			{
				for (int i = 0; i < fields.Length; i++) fields[i].SetValue(null, empty[i]);
			};
		}
	}

	public static class StoreInventory
	{
		static bool payNext;

		static StoreInventory() { StandIn.OnReset += () => payNext = false; }

		/// <summary>
		/// Test hook: the next purchase is paid instead of cancelled.
		/// </summary>
		public static void PayNextPurchase() { payNext = true; }

		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = new PurchasableVirtualItem(itemId);
			// The flag is read and cleared before anything is raised, so PayNextPurchase pays only
			// the next BuyItem; later ones are cancelled again.
			bool paid = payNext;
			payNext = false;
			Console.WriteLine("Soomla buy " + itemId);
			StoreEvents.OnMarketPurchaseStarted(item);
			StandIn.RunNextFrame(() =>
			{
				Console.WriteLine("Soomla purchase " + (paid ? "paid " : "cancelled ") + itemId);
				if (paid) StoreEvents.OnMarketPurchase(item, "", new Dictionary<string, string>());
				else StoreEvents.OnMarketPurchaseCancelled(item);
			});
		}
	}

	public static class SoomlaStore
	{
		public static void RestoreTransactions()
		{
			Console.WriteLine("Soomla restore transactions");
			StoreEvents.OnRestoreTransactionsStarted();
			StandIn.RunNextFrame(() => StoreEvents.OnRestoreTransactionsFinished(true));
		}
	}
}

namespace Soomla.Store.Example
{
	public class ExampleWindow : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Activates the scene's object named ExampleWindow, or creates it.
		/// </summary>
		public static void OpenWindow()
		{
			GameObject window = null;
			foreach (GameObject root in StandIn.GetRootObjects())
				if (window == null) window = Find(root.transform);
			if (window == null)
			{
				window = new GameObject("ExampleWindow");
				window.AddComponent<ExampleWindow>();
			}
			window.SetActive(true);
			Console.WriteLine("Soomla example window opened");
		}

		static GameObject Find(Transform t)
		{
			if (t.name == "ExampleWindow") return t.gameObject;
			foreach (Transform child in t)
			{
				GameObject found = Find(child);
				if (found != null) return found;
			}
			return null;
		}
	}
}
