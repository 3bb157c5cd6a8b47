using UnityEngine;
using UnityEngine.UI;

public class  Help: MonoBehaviour {
	public GameObject Panel;
	public GameObject Help_Button;
	//HELP SCRIPT HELPING THIS BUTTON TO APPEAR AND WORK
	void Start () {
		GetComponent<Button>().onClick.AddListener (()=>{Clicked();});
	}

	/// <summary>
	/// A panel that is already open is found and nothing is redone.
	/// </summary>
	void Clicked(){
		if (GameObject.Find ("Panel")) {//If panel is already open
			return;
		}
		Panel.SetActive (true);//Activate panel;
		Panel.GetComponent<Animator> ().Play (0);//Play animation
		// A hint bought for the current level is saved under "help" plus the level number; an
		// empty value means none was bought yet.
		if (PlayerPrefs.GetString ("help"+GameObject.Find("Main Camera").GetComponent<Start_Game>().level.ToString (),string.Empty) != string.Empty) {
			try{
				GameObject.Find ("Help").GetComponent<Text> ().text = "Ένας από του όρους είναι \"" + PlayerPrefs.GetString ("help"+GameObject.Find("Main Camera").GetComponent<Start_Game>().level.ToString (),string.Empty)+"\"";
				Help_Button.SetActive(false);//Disable gameobject which buys help
			}
			catch{}
		} else {
			GameObject.Find ("Help").GetComponent<Text> ().text = "Πάρτε βοήθεια για 10 Coins :";
			Help_Button.SetActive (true);//Enable this gameobject
		}
	}
}
