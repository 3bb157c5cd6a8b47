/*
 * Opens scene index 4 when its button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Show_Store : MonoBehaviour {

	void Start () {
		gameObject.GetComponent<Button> ().onClick.AddListener (() => {
			Clicked();
		});
	}
	void Clicked(){
		Application.LoadLevel (4);
	}
}
