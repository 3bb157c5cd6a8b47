using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The first screen is the Start screen, the one that gets loaded when the game first launch
/// </summary>

public class  Buttons: MonoBehaviour {

	Animator anim;
	string lb = "LEADERBOARD_ID";

	/// <summary>
	/// Coins, level and the ad flag are stored as Base64 text with '=' padding swapped for '#'.
	/// Example: "20" becomes "MjA#".
	/// </summary>
	string enc(string i){
		byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes (i);
		return System.Convert.ToBase64String(bytesToEncode).Replace("=","#");
	}
	
	/// <summary>
	/// "5" and "0" are the plain defaults used when nothing is stored yet, so they are returned
	/// without decoding. Any other text that is not valid Base64 of an integer throws.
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
		//Show earned coins always on the Start screen
		if (gameObject.name == "Start") {
			// A new player sees 5 coins and level 1, because the stored level starts at 0 and one
			// is added for display.
			GameObject.Find ("Coins").GetComponent<Text> ().text = dec (PlayerPrefs.GetString ("Coins", "5")).ToString ();
			GameObject.Find ("Level").GetComponent<Text> ().text = "Επίπεδο : "+(dec (PlayerPrefs.GetString ("level", "0"))+1);
		}
		anim = GameObject.Find ("Buttons").GetComponent<Animator>();
		GetComponent<Button>().onClick.AddListener (()=>{Clicked();});
	}
	void Clicked(){
		if (gameObject.name == "Start") {
			anim.SetTrigger("Exit");
			StartCoroutine (wait ());
		}//Play game
		else if (gameObject.name == "How_To_Play") {
			anim.SetTrigger("Exit");
			StartCoroutine (wait ());
		}//HowToPlay
		else if (gameObject.name == "Leaderboard") {
			// If sign-in is needed, the leaderboard is still attempted whatever the result.
			if(Social.localUser.authenticated)
				LeaderBoard();
			else
				Social.localUser.Authenticate((bool success)=>{LeaderBoard();});
		}//Leaderboard
		else if (gameObject.name == "Exit") {
			anim.SetTrigger("Exit");
			StartCoroutine (wait ());
		}//Exit with animation
	}

	/// <summary>
	/// The saved level is reported as the score; the leaderboard UI opens only when the report
	/// succeeds.
	/// </summary>
	void LeaderBoard(){
		Social.ReportScore( dec(PlayerPrefs.GetString("level","0")), lb, (bool success)=>{
			if(success){
				try{
					// The achievement is reported at 100 percent on every successful score report.
					Social.ReportProgress("ACHIEVEMENT_ID", 100, (bool success2)=>{});
				}
				catch{}
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(lb);
			}//synch succsess
		}//synch callback
		);//synch
	}
	/// <summary>
	/// Waits one second so the "Exit" animation can play before the scene changes or the app quits.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds (1f);
		if(gameObject.name=="Exit"){
			Application.Quit ();
			Application.Quit ();
			Debug.Log("l");//Just in case
		}else if(gameObject.name=="Start"){
			Application.LoadLevel(1);//load level 1
		}else if(gameObject.name=="How_To_Play"){
			Application.LoadLevel(2);//load level 2, how to play
		}
	}
}
