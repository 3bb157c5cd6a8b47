/*
 * Opens scene index 5 when its button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Open_Credits : MonoBehaviour {

	void Start () {
		gameObject.GetComponent<Button> ().onClick.AddListener (() => {
			Clicked();
		});
	}

	void Clicked (){
		Application.LoadLevel (5);
	}
}
