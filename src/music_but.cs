/*
 * Toggles the music AudioSource on the persistent Public_Script object and shows its state on the
 * button's child label.
 */
using UnityEngine;
using UnityEngine.UI;

public class music_but : MonoBehaviour {

	void Start () {
		if (GameObject.Find ("Public_Script").GetComponent<AudioSource> ().isPlaying) {
			gameObject.GetComponentInChildren<Text>().text = "Μουσική : ON";
		}else{
			gameObject.GetComponentInChildren<Text>().text = "Μουσική : OFF";
		}

		gameObject.GetComponent<Button> ().onClick.AddListener (() => {
			Clicked();
		});
	}
	void Clicked(){
		// The current state is read from the label text, which Start set from whether the source
		// was playing.
		if (gameObject.GetComponentInChildren<Text>().text == "Μουσική : ON") {
			GameObject.Find ("Public_Script").GetComponent<AudioSource> ().Stop();
			gameObject.GetComponentInChildren<Text>().text = "Μουσική : OFF";
		}else{
			GameObject.Find ("Public_Script").GetComponent<AudioSource> ().Play();
			gameObject.GetComponentInChildren<Text>().text = "Μουσική : ON";
		}
	}
}
