// Stand-in for the Soomla store plugin (not Soomla itself): the catalogue types, with only what
// IAP.cs and IAP_Start call.
using System.Collections.Generic;
using System.Globalization;

namespace Soomla {
	public class SoomlaEntity {
		public string Name;
		public string ItemId;

		public SoomlaEntity (string name, string itemId) {
			Name = name;
			ItemId = itemId;
		}
	}
}

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public class VirtualCurrency : SoomlaEntity {
		public VirtualCurrency (string name, string description, string itemId) : base (name, itemId) {
		}

		public int GetBalance () {
			return StoreInventory.GetItemBalance (ItemId);
		}

		public void ResetBalance (int balance) {
			StoreInventory.balances[ItemId] = balance;
		}
	}

	public abstract class PurchasableVirtualItem : SoomlaEntity {
		public PurchaseType PurchaseType;

		protected PurchasableVirtualItem (string name, string itemId, PurchaseType purchaseType) : base (name, itemId) {
			PurchaseType = purchaseType;
		}

		// What a paid purchase gives.
		internal abstract void Give ();
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		public int CurrencyAmount;
		public string CurrencyItemId;

		public VirtualCurrencyPack (string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType) : base (name, itemId, purchaseType) {
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}

		internal override void Give () {
			StoreInventory.balances[CurrencyItemId] = StoreInventory.GetItemBalance (CurrencyItemId) + CurrencyAmount;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem {
		protected VirtualGood (string name, string itemId, PurchaseType purchaseType) : base (name, itemId, purchaseType) {
		}
	}

	// Bought once and kept.
	public class LifetimeVG : VirtualGood {
		public LifetimeVG (string name, string description, string itemId, PurchaseType purchaseType) : base (name, itemId, purchaseType) {
		}

		internal override void Give () {
			StoreInventory.balances[ItemId] = 1;
		}
	}

	public class VirtualCategory {
		/// <summary>
		/// Both arguments are dropped here, while Soomla's category keeps its name and item ids.
		/// </summary>
		public VirtualCategory (string name, List<string> goodItemIds) {
		}
	}

	public class PurchaseType {
	}

	public class PurchaseWithMarket : PurchaseType {
		public MarketItem MarketItem;

		public PurchaseWithMarket (string productId, double price) {
			// The product id is dropped here, while the plugin's market item keeps it as its
			// product id.
			MarketItem = new MarketItem { MarketPriceAndCurrency = "$" + price.ToString ("0.00", CultureInfo.InvariantCulture) };
		}
	}

	public class MarketItem {
		public string MarketPriceAndCurrency;
	}
}
