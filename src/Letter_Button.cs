/*
 * Handles each on-screen key of the word puzzle, and the button's GameObject name chooses its
 * role. A letter key writes its own name into the masked answer shown in "Word"; Erase, Clear and
 * Ok edit or check that mask. The cursor is Start_Game.pos on the main camera, an index into the
 * mask, so these keys share it with Start_Game.load_word. A correct check saves level and coins as
 * encoded PlayerPrefs strings and then asks Start_Game for the next word.
 */
using UnityEngine;
using System;
using System.Text;
using UnityEngine.UI;

public class Letter_Button : MonoBehaviour {
	GameObject Main_Camera;
	GameObject Right;
	GameObject Wrong;
	string new_text = string.Empty;

	/// <summary>
	/// Encodes the text as UTF-8 Base64 with '=' padding written as '#', so "12" becomes "MTI#".
	/// </summary>
	string enc(string i){
		return Convert.ToBase64String (UTF8Encoding.UTF8.GetBytes (i)).Replace ("=", "#");
	}
	/// <summary>
	/// Reverses enc. "5" and "0" are the raw PlayerPrefs defaults for Coins and level, so they are
	/// returned without Base64 decoding.
	/// </summary>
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
		// Only the Ok button needs Right and Wrong. They are looked up before being hidden because
		// GameObject.Find skips inactive objects.
		if (gameObject.name == "Ok") {
			Right = GameObject.Find("Right");
			Wrong = GameObject.Find("Wrong");

			Right.SetActive(false);
			Wrong.SetActive(false);
		}

		Main_Camera = GameObject.Find ("Main Camera");
		gameObject.GetComponent<Button> ().onClick.AddListener (() => {
			Clicked();
		});
	}

	void Clicked () {
		// Clicks are ignored while the Panel object is active.
		if (GameObject.Find ("Panel")) {
			return;
		}

		GameObject.Find ("Public_Script").GetComponent<Full_Screen_Ad> ().show_full_screen_ad ();

		// Drops the mask's two trailing spaces, so "**  ***  " becomes "**  ***" and pos indexes
		// both the letters and the gaps between words.
		string word = GameObject.Find ("Word").GetComponent<Text> ().text.Remove (GameObject.Find ("Word").GetComponent<Text> ().text.Length - 2);

		if (gameObject.name == "Erase") {
			try{
				// Steps back over a two-space gap. At pos 0 the index is -1, and the catch skips
				// this step.
				if(word[Main_Camera.GetComponent<Start_Game>().pos - 1].ToString() == " "){
					Main_Camera.GetComponent<Start_Game>().pos -= 2;
				}
			}catch{
			}

			Main_Camera.GetComponent<Start_Game>().pos -= 1;

			if(Main_Camera.GetComponent<Start_Game>().pos < 0){
				Main_Camera.GetComponent<Start_Game>().pos = 0;
			}

			// After the last slot is filled, the cursor stays on it, so pos is moved back there.
			// With "**  ***" full and pos 6, pos drops to 5 and then returns to 6, so the final
			// letter is erased.
			if(Main_Camera.GetComponent<Start_Game>().pos == word.Length - 2 & word[Main_Camera.GetComponent<Start_Game>().pos + 1] != '*'){
				Main_Camera.GetComponent<Start_Game>().pos ++;
			}

			GameObject.Find ("Word").GetComponent<Text> ().text = Change_Letter(GameObject.Find ("Word").GetComponent<Text> ().text, Main_Camera.GetComponent<Start_Game>().pos, "*");
		}else if (gameObject.name == "Ok") {
			Check();
		}else if (gameObject.name == "Clear") {
			Main_Camera.GetComponent<Start_Game>().pos = 0;
			GameObject.Find ("Word").GetComponent<Text> ().text = string.Empty;

			string[] s = Main_Camera.GetComponent<Start_Game> ().Answer.Split (' ');

			foreach (string _s in s) {
				for (int i = 0; i < _s.Length; i++) {
					GameObject.Find ("Word").GetComponent<Text> ().text += "*";
				}
				GameObject.Find ("Word").GetComponent<Text> ().text += "  ";
			}
		} else {
			// A cursor sitting on a gap jumps to the next word, so pos 2 in "**  ***" becomes 4.
			if (word[Main_Camera.GetComponent<Start_Game>().pos].ToString() == " "){
				Main_Camera.GetComponent<Start_Game>().pos += 2;
			}
			GameObject.Find ("Word").GetComponent<Text> ().text = Change_Letter (GameObject.Find ("Word").GetComponent<Text> ().text, Main_Camera.GetComponent<Start_Game>().pos, gameObject.name);

			// The cursor stays on the final slot instead of leaving the mask.
			if(Main_Camera.GetComponent<Start_Game>().pos != word.Length - 1){
				Main_Camera.GetComponent<Start_Game>().pos ++;
			}
		}
	}

	void Check () {
		int wrong = 0;

		// Spaces are removed from both strings. The answer's Latin capitals are also swapped for
		// Greek capitals of the same shape, so they can match the typed key names.
		string answer = Main_Camera.GetComponent<Start_Game> ().Answer.Replace (" ", string.Empty).Trim ().ToUpper().Replace("H", "Η").Replace("A", "Α").Replace("Y", "Υ").Replace("O", "Ο").Replace("E", "Ε").Replace("I", "Ι").Replace("T", "Τ").Replace("X", "Χ").Replace("P", "Ρ").Replace("K", "Κ").Replace("Z", "Ζ");
		string typed = GameObject.Find ("Word").GetComponent<Text> ().text.Replace (" ", string.Empty).Trim ().ToUpper ();

		// Compares the strings position by position over the answer's length; a slot still showing
		// '*' counts as wrong.
		for (int i = 0; i < answer.Length; i++) {
			if (answer [i] != typed [i]) {
				wrong += 1;
			}
		}

		// Up to two wrong letters are accepted, so 4 of 6 right still passes.
		if (wrong <= 2) {
			Right.SetActive(true);
			Right.GetComponent<Animator>().Play("Wrong", 0);
			Right.GetComponent<AudioSource>().Play();

			Main_Camera.GetComponent<Start_Game>().level ++;
			// level is saved before load_word because load_word reads it back from PlayerPrefs;
			// coins rise by one from a default of 5.
			PlayerPrefs.SetString("level", enc(Main_Camera.GetComponent<Start_Game>().level.ToString()));
			PlayerPrefs.SetString("Coins", enc((dec(PlayerPrefs.GetString("Coins", "5")) + 1).ToString()));

			Main_Camera.GetComponent<Start_Game>().load_word();
		}else{
			Wrong.SetActive(true);
			Wrong.GetComponent<Animator>().Play("Wrong", 0);
			Wrong.GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Copies Text with the character at Letter_Pos replaced by New_Letter. A position outside the
	/// text returns an unchanged copy.
	/// </summary>
	string Change_Letter(string Text, int Letter_Pos, string New_Letter){
		new_text = string.Empty;

		int c = 0;

		foreach(char i in Text){
			if(c == Letter_Pos){
				new_text += New_Letter;
			}else{
				new_text += i.ToString();
			}

			c ++;
		}

		return new_text;
	}
}
