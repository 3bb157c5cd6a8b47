using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// INTEGRATES IAP
/// </summary>

public class  IAP_Start: MonoBehaviour
{
    /// <summary>
    /// Frames left in the note fade-in; -1 means idle.
    /// </summary>
    int note_frames;
	/// <summary>
	/// Persists across scenes so the store listeners keep working.
	/// </summary>
	void Awake(){
		DontDestroyOnLoad (gameObject);//safe keep
	}

	string enc(string i){
		byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes (i);
		return System.Convert.ToBase64String(bytesToEncode).Replace("=","#");
	}

	/// <summary>
	/// Must match enc: "1" is stored as "MQ##". The plain "5" and "0" defaults are returned without
	/// decoding.
	/// </summary>
	int dec(string i){
		if (i == "5")
			return 5;
		if (i == "0")
			return 0;
		byte[] decodedByte = System.Convert.FromBase64String (i.Replace ("#", "="));
		return System.Convert.ToInt32 (System.Text.Encoding.UTF8.GetString (decodedByte));
	}

    void Start(){
		// Only the first "Public" object registers, so a reloaded duplicate does not add the
		// listeners twice.
		if (GameObject.FindGameObjectsWithTag("Public").Length == 1) {
				StoreEvents.OnMarketPurchase += onMarketPurchase;
				StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
				StoreEvents.OnSoomlaStoreInitialized += initialised;
				SoomlaStore.Initialize (new IAP ());
		};
	}
	/**[one single listener ,observer] dictionary content are "origin" which is where the purchase is originated, which is typically
		market and "usermetadata" which is userId and userToken wich is the identifier of a user**/
	//ON SUCCESSFUL PURCHASE
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		if (pvi.Name == "Remove Ads") {//REMOVE ADS
			// The ad flag is kept in the same encoded form that Banner and Buy_Button read back.
			PlayerPrefs.SetString ("adfree", enc("1"));
			try{
			Destroy (GameObject.Find ("Banner"));
			}
			catch{}
			try{
				Destroy(GameObject.Find("adfree"));
			}catch{}
		} else {//COINS
			// The Soomla currency balance already includes the pack, so it is copied over the
			// saved coins.
			PlayerPrefs.SetString ("Coins", enc(StoreInfo.Currencies [0].GetBalance ().ToString()));
		}
		// The "Coins" text must be in the scene, or the success note is skipped.
		GameObject.Find ("Coins").GetComponent<Text> ().text = dec(PlayerPrefs.GetString ("Coins","5")).ToString ();
		Show_Note("Αγορά Επιτυχής!");
	}
	//ON FAIL
	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
		// A cancelled purchase restores the store balance from the saved coins.
		StoreInfo.Currencies [0].ResetBalance (dec (PlayerPrefs.GetString ("Coins", "0")));
	}
	//WHEN INITIILISED, SETTING UP PRICES
	void initialised()
	{
		try{
		// At start the saved coins override whatever the store balance holds.
		StoreInfo.Currencies [0].ResetBalance (dec (PlayerPrefs.GetString ("Coins", "0")));
		}
		catch{}
		/**MAKE SURE THAT THE ITEM IDS ARE SAME AS THE ONES ON GOOGLE PLAY CONSOLE**/
		/**WHEN SIGNING YOUR APP; MAKE SURE TO SIGN IT WITH THE SAME KEYSTORE!!!*/
		try {
			// Market prices are present only after the store is set up, so the labels are filled
			// here.
			GameObject.Find ("Price1").GetComponent<TextMesh> ().text = "Price : " + ((PurchaseWithMarket)IAP.NO_ADS.PurchaseType).MarketItem.MarketPriceAndCurrency.ToString ();
			GameObject.Find ("Price2").GetComponent<TextMesh> ().text = "Price : " + ((PurchaseWithMarket)IAP.Coins_20.PurchaseType).MarketItem.MarketPriceAndCurrency.ToString ();
			GameObject.Find ("Price3").GetComponent<TextMesh> ().text = "Price : " + ((PurchaseWithMarket)IAP.Coins_50.PurchaseType).MarketItem.MarketPriceAndCurrency.ToString ();
			GameObject.Find ("Price4").GetComponent<TextMesh> ().text = "Price : " + ((PurchaseWithMarket)IAP.Coins_110.PurchaseType).MarketItem.MarketPriceAndCurrency.ToString ();
		} catch {}
		/**ADFREE CHECK**/
		if (StoreInventory.GetItemBalance (IAP.NO_ADS.ItemId) == 1) {
				PlayerPrefs.SetString ("adfree",enc("1"));
				try{
				Destroy (GameObject.Find ("adfree"));
				}catch{}
				try{
				Destroy (GameObject.Find ("Banner"));
				}catch{}
				
		}
	}
	/**THE NEXT PROCEDURES ARE RELATED TO PURCHASE, NO NEED TO CHANGE ANYTHING BUT ONLY IF YOU WANT TO ADD MORE ITMES**/

	public void Buy_adfree(){
		try{
			StoreInventory.BuyItem (IAP.NO_ADS.ItemId);
		}catch{
			Show_Note("Άγνωστο Σφάλμα");
		}
	}
	//These are 3 procedures for purchases
	public void Buy_20Coins(){
		try{
			StoreInventory.BuyItem (IAP.Coins_20.ItemId);
		}catch{
			Show_Note("Άγνωστο Σφάλμα");
		}
	}
	public void Buy_50Coins(){
		try{
			StoreInventory.BuyItem (IAP.Coins_50.ItemId);
		}catch{
			Show_Note("Άγνωστο Σφάλμα");
		}
	}
	public void Buy_110Coins(){
		try{
			StoreInventory.BuyItem (IAP.Coins_110.ItemId);
		}catch{
			Show_Note("Άγνωστο Σφάλμα");
		}
	}
	/**This script is separate from the UI, because it is a main script of the game and all other scripts share this script**/
	void Update(){
        // Raises alpha by 0.05 each frame, so 100 frames take it from 0 to 5; the colour clamps it
        // at 1.
        if (note_frames > 0)
        {
            note_frames -= 1;
            try{
                Color color = GameObject.Find("Note").GetComponent<Text>().color;
                color+= new Color(0, 0, 0, 0.05f);
                GameObject.Find("Note").GetComponent<Text>().color = color;
            }catch{}
        }else if(note_frames==0){
            note_frames = -1;
            try{
                GameObject.Find("Note").GetComponent<Text>().color = new Color(GameObject.Find("Note").GetComponent<Text>().color.r,
                    GameObject.Find("Note").GetComponent<Text>().color.g,GameObject.Find("Note").GetComponent<Text>().color.b,0);
            }
            catch{}
        }
    }
	/// <summary>
	/// Restarts the fade with the new text.
	/// </summary>
	public void Show_Note(string message){
        note_frames = 100;
		try{
			GameObject.Find("Note").GetComponent<Text>().text = message;
		}catch{}
	}
}
