/*
 * Shows a single persistent top banner ad unless the player has bought ad removal. Start drops
 * extra copies, requests the banner, then keeps the object alive across scene loads.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class  Banner: MonoBehaviour {
	public BannerView bannerView;

	void Start(){   

		// A Banner carried over from an earlier scene already exists, so this new copy removes
		// itself.
		if(GameObject.FindGameObjectsWithTag("Banner").Length>1){
			Destroy(gameObject);
			return;
		}
		
		// Purchases store the flag as an encoded string, so the banner is skipped when either the
		// int or the string form is set.
		if (PlayerPrefs.GetInt("adfree", 0) == 1 || PlayerPrefs.GetString("adfree", "0") != "0"){
			Destroy(gameObject);
			try{
				bannerView.Destroy ();
			}catch{}
			return;
		}
		
		RequestBanner ();

		// Without this, the banner object would be lost on the next scene load.
		DontDestroyOnLoad(gameObject);

	}
	void Awake(){
    }


	public void RequestBanner(){

		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.LoadAd(createAdRequest());

	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder ()
			.AddTestDevice (AdRequest.TestDeviceSimulator)
				.AddTestDevice ("TEST_DEVICE_ID_1")
				.TagForChildDirectedTreatment(false)
				.Build();
	}

	/// <summary>
	/// The banner is shown only once its ad has finished loading.
	/// </summary>
	public void HandleAdLoaded(object sender, System.EventArgs args){
		Debug.Log ("'");
		bannerView.Show();

    }
}
