/*
 * Returns to scene 0 when this button is clicked, or on any frame while Escape is held down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class  Back_Button: MonoBehaviour {

	void Start () {
		GetComponent<Button>().onClick.AddListener (()=>{Clicked();});
	}

	void Clicked(){
		Application.LoadLevel (0);
	}

	void Update() {
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (0);
		}
	}
}
