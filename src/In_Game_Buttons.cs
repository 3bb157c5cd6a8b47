using UnityEngine;
using UnityEngine.UI;


public class  In_Game_Buttons: MonoBehaviour {

	void Start () {
		GetComponent<Button>().onClick.AddListener (()=>{Clicked();});
	}

	/// <summary>
	/// Only a button named "Exit" does anything here.
	/// </summary>
	void Clicked(){
		//If exit button
		if (gameObject.name == "Exit") {
						Application.LoadLevel (0);//Back to main menu
		}
	}
}
