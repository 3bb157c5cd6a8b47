/*
 * Shop buttons act on their GameObject name and pass each purchase to the IAP_Start component on
 * "Public_Script". Stored values are UTF-8 text in Base64, with '#' in place of '='.
 */
using UnityEngine;
using UnityEngine.UI;

public class  Buy_Button: MonoBehaviour {

	string enc(string i){
		byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes (i);
		return System.Convert.ToBase64String(bytesToEncode).Replace("=","#");
	}
	
	/// <summary>
	/// The defaults "5" and "0" are stored as plain text, so they are returned as they are. For
	/// example, enc("20") gives "MjA#", and dec turns that back into 20.
	/// </summary>
	int dec(string i){
		if (i == "5")
			return 5;
		if (i == "0")
			return 0;
		byte[] decodedByte = System.Convert.FromBase64String (i.Replace ("#", "="));
		return System.Convert.ToInt32 (System.Text.Encoding.UTF8.GetString (decodedByte));
	}

	void Start () {
		if (gameObject.name == "Ads")
		if (dec (PlayerPrefs.GetString ("adfree", "0")) == 1) {
			try{
			Destroy(GameObject.Find("adfree"));
			}catch{}
		}

		// With nothing saved yet, the coin display shows 5.
		GameObject.Find ("Coins").GetComponent<Text> ().text = (dec (PlayerPrefs.GetString ("Coins", "5"))).ToString ();
		GetComponent<Button>().onClick.AddListener (()=>{Clicked();});
	}//Setting up button listener!

	void Clicked(){
		// Each case only starts a store purchase. The coin balance and ad flag are set later by
		// IAP_Start when the purchase succeeds.
		if (gameObject.name == "Ads") {//ADFREE PURCHASE - 2$
			GameObject.Find("Public_Script").GetComponent<IAP_Start>().Buy_adfree();
		}//AdFreeBTN
		else if (gameObject.name == "20") {//20COINS PURCHASE - 1$
			GameObject.Find ("Public_Script").GetComponent<IAP_Start> ().Buy_20Coins ();
		}//coins_20BTN
		else if (gameObject.name == "50") {//50COINS PURCHASE - 2$
			GameObject.Find ("Public_Script").GetComponent<IAP_Start> ().Buy_50Coins ();
		}//coins_50BTN
		else if (gameObject.name == "110") {//110COINS PURCHASE - 3$
			GameObject.Find ("Public_Script").GetComponent<IAP_Start> ().Buy_110Coins ();
		}//coins_110BTN
	}
}
