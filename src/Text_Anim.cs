/*
 * Types a string into its Text component one character every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Text_Anim : MonoBehaviour {
	int i;

	public void Show_Text (string text) {
		// Stopping the previous run lets a new word restart cleanly. Each step starts a fresh
		// coroutine for the next character, so i is shared across those steps.
		StopAllCoroutines ();
		i = 0;
		gameObject.GetComponent<Text> ().text = string.Empty;
		StartCoroutine (Anim (text));
	}
	IEnumerator Anim (string text) {
		gameObject.GetComponent<Text> ().text += text [i];
		yield return new WaitForSeconds (0.2f);
		i ++;
		if (i < text.Length) {
			StartCoroutine (Anim (text));
		} else {
			gameObject.GetComponent<Text> ().text = text;
		}
	}
}
