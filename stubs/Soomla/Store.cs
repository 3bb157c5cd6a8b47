// Stand-in for the Soomla store and the billing service behind it (not Soomla, and no money moves):
// the catalogue and the balances are kept in memory, and billing answers unpaid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store {
	public static class StoreEvents {
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnSoomlaStoreInitialized;
	}

	public static class StoreInfo {
		public static List<VirtualCurrency> Currencies = new List<VirtualCurrency> ();
		internal static Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem> ();
	}

	public static class SoomlaStore {
		public static void Initialize (IStoreAssets assets) {
			StoreInfo.Currencies = assets.GetCurrencies ().ToList ();
			StoreInfo.items = assets.GetCurrencyPacks ().Concat<PurchasableVirtualItem> (assets.GetGoods ()).ToDictionary (i => i.ItemId);
			StoreEvents.OnSoomlaStoreInitialized?.Invoke ();
		}
	}

	public static class StoreInventory {
		internal static Dictionary<string, int> balances = new Dictionary<string, int> ();

		public static int GetItemBalance (string itemId) {
			return balances.GetValueOrDefault (itemId);
		}

		// An item the catalogue lacks throws; otherwise billing answers, and a paid item is given
		// before the purchase is announced.
		public static void BuyItem (string itemId) {
			PurchasableVirtualItem item = StoreInfo.items[itemId];
			if (!Billing.Paid) {
				StoreEvents.OnMarketPurchaseCancelled?.Invoke (item);
				return;
			}
			item.Give ();
			StoreEvents.OnMarketPurchase?.Invoke (item, string.Empty, new Dictionary<string, string> ());
		}
	}

	// The billing service's answer: unpaid. Only a test's own call makes it pay.
	static class Billing {
		internal static bool Paid;
	}
}
