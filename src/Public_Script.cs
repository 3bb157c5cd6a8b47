/*
 * Keeps one scene object alive across scene loads, and starts analytics and Google Play Games
 * sign-in once at launch.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using System.Text;

public class Public_Script : MonoBehaviour {
	public GoogleAnalyticsV3 g;

	string enc(string i){
		return Convert.ToBase64String (UTF8Encoding.UTF8.GetBytes (i)).Replace ("=", "#");
	}
	int dec(string i){
		if (i == "5") {
			return 5;
		}else if(i != "0"){
			return Convert.ToInt32(UTF8Encoding.UTF8.GetString (Convert.FromBase64String (i.Replace ("#", "="))));
		}else{
			return 0;
		}
	}

	void Start () {
		// A second object tagged Public means one already persists, so this copy removes itself
		// before starting anything.
		if (GameObject.FindGameObjectsWithTag ("Public").Length > 1) {
			Destroy(gameObject);
			return;
		}

		// Analytics failures are swallowed so Play Games activation still runs.
		try{
			g.StartSession ();
			g.DispatchHits ();
			g.LogScreen ("Acronyms");
			// Logs the device identifier together with the 1-based level, read from the encoded
			// level key.
			g.LogEvent ("Player", SystemInfo.deviceUniqueIdentifier, (dec(PlayerPrefs.GetString("level", "0")) + 1).ToString(), 0);
		}catch{
		}

		try{
			GooglePlayGames.PlayGamesPlatform.Activate();
			Social.localUser.Authenticate ((bool success) => {
			});
		}catch{
		}

		DontDestroyOnLoad (gameObject);
	}
	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
}
