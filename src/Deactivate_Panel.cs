/*
 * Hides the active object named "Panel" when this button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class  Deactivate_Panel: MonoBehaviour {

	void Start () {
		GetComponent<Button>().onClick.AddListener (()=>{Clicked();});
	}

	void Clicked(){
		GameObject.Find ("Panel").SetActive (false);
	}
}
