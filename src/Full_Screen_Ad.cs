/*
 * Shows an interstitial ad only after a counted number of show_full_screen_ad calls, and never
 * once ad removal is owned. The ad is shown as soon as it loads.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class  Full_Screen_Ad: MonoBehaviour {
	InterstitialAd interstitial;
	int calls = 0;
	int max = 30;

	public void show_full_screen_ad() {
		calls++;
		// The first ad comes on the 30th call. After that the counter resets and the next gap is
		// random: Range(50, 100) gives 50 to 99 calls.
		if (calls >= max)
						if (PlayerPrefs.GetInt ("adfree", 0) != 1 && PlayerPrefs.GetString ("adfree", "0") == "0") {
							calls = 0;
							max = UnityEngine.Random.Range (50, 100);
							RequestInterstitial ();
						}
	}
	void RequestInterstitial()
	{
        Debug.Log("fff");
        string adUnitId = "ca-app-pub-0000000000000000/0000000001";
        // The previous interstitial is released before its field is replaced.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(adUnitId);
        interstitial.AdLoaded += this.HandleAdLoaded;
		interstitial.LoadAd (createAdRequest ());
	}
	/// <summary>
	/// The call is guarded so that a failure to show is ignored instead of thrown.
	/// </summary>
	void HandleAdLoaded(object sender, EventArgs e){
		try{
			if(interstitial.IsLoaded())
				interstitial.Show ();
		}
		catch{}
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder ()
				.AddTestDevice (AdRequest.TestDeviceSimulator)
				.AddTestDevice ("TEST_DEVICE_ID_1") 
				.AddTestDevice("TEST_DEVICE_ID_2")
				.AddTestDevice("TEST_DEVICE_ID_3")
				.AddKeyword ("game")
				.AddKeyword ("insurance")
				.AddKeyword ("play")
				.AddKeyword ("games")
				.SetGender (Gender.Male)
				.SetBirthday (new DateTime (1985, 1, 1))
				.TagForChildDirectedTreatment (false)
				.AddExtra ("color_bg", "9B30FF")
				.Build();
	}
}
