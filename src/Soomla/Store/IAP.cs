using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

namespace Soomla.Store {
/// <summary>
/// Declares the store catalogue handed to SoomlaStore.Initialize.
/// </summary>
public class  IAP: IStoreAssets {
	#region IAP procedures

	//THESE ARE THE ITEM THAT NEED TO BE PURCHASE
	//FIRST PARAMETER IS NAME, SECOND IS DESCRIPTION, THEN COMES UNIQUE ID**, THEN THE PRICE,
	public static VirtualCurrency Coins = new VirtualCurrency( //Remeber in this case this is money
			"Coins",                               // name
			"", 
			"Coins"                                 // item id
			);

    /// <summary>
    /// Each pack's item id must match the product id in the Play console, and the pack credits the
    /// "Coins" currency.
    /// </summary>
    public static VirtualCurrencyPack Coins_20 = new VirtualCurrencyPack(//We can consider this as item
			"20 Coins",                                   // name
			"Get 20 Coins",                               // description
			"coins20",                                    // item id
			20,                                       // number of currencies in the pack
			Coins.ItemId,                                   // the currency associated with this pack
			new PurchaseWithMarket("coins20", 1)//1$
			);
    public static VirtualCurrencyPack Coins_50 = new VirtualCurrencyPack(//We can consider this as item
			"50 Coins",                                   // name
			"Get 50 Coins",                               // description
			"coins50",                                    // item id
			50,                                       // number of currencies in the pack
			Coins.ItemId,                                   // the currency associated with this pack
			new PurchaseWithMarket("coins50", 2)//2$
			);
    public static VirtualCurrencyPack Coins_110 = new VirtualCurrencyPack(//We can consider this as item
			"110 Coins",                                   // name
			"Get 110 Coins",                               // description
			"coins110",                                    // item id
			110,                                       // number of currencies in the pack
			Coins.ItemId,                                   // the currency associated with this pack
			new PurchaseWithMarket("coins110", 3)//3$
			);

	/// <summary>
	/// The category lists "coins" and "addfree", which are not the item ids used above.
	/// </summary>
	public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory("General",
			new List<string>(new string[] {"coins","addfree"}));

	/// <summary>
	/// LifetimeVG is bought once and kept, so the ad-free balance is 0 or 1.
	/// </summary>
	public static VirtualGood NO_ADS = new LifetimeVG(//Single items, should alwyas use Lifetimevg, for unlimited items it something else... check soomla website
			"Remove Ads",                          // name
			"Play Acronyms - Knowledge Game without advertisments!",        // description
			"adfree",                         // item id
			new PurchaseWithMarket("adfree", 2))//2$
			;
	//Done adding items
	#endregion

	void Start() {
	}

	/// <summary>
	/// The Soomla catalogue version; it is always 0 here.
	/// </summary>
	public int GetVersion() {
		return 0;
	}

	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[]{Coins};
	}
	
	public VirtualGood[] GetGoods()
	{
		return new VirtualGood[]{NO_ADS};
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new VirtualCurrencyPack[]{Coins_20,Coins_50,Coins_110};
	}
	
	public VirtualCategory[] GetCategories()
	{
		return new VirtualCategory[]{GENERAL_CATEGORY};
	}
}
}
