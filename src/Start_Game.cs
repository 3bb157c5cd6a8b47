/*
 * Holds the current puzzle state on the main camera and loads each level's acronym and answer from
 * the Acronyms text resource. Each line has the form acronym|answer, and the line is chosen by the
 * level saved in PlayerPrefs. load_word refreshes the labels, the image and the star mask that
 * Letter_Button edits, then resets the shared cursor pos. Letter_Button and Panel_Buttons call
 * load_word again after saving a higher level.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;

public class Start_Game : MonoBehaviour {
	public string Acronym;
	public string Answer = string.Empty;
	public int level;
	/// <summary>
	/// Cursor index into the Word mask; Letter_Button moves it.
	/// </summary>
	public int pos;
	int i;

	void Start () {
		load_word ();
	}

	string enc(string i){
		return Convert.ToBase64String (UTF8Encoding.UTF8.GetBytes (i)).Replace ("=", "#");
	}
	int dec(string i){
		if (i == "5") {
			return 5;
		}else if(i != "0"){
			return Convert.ToInt32(UTF8Encoding.UTF8.GetString (Convert.FromBase64String (i.Replace ("#", "="))));
		}else{
			return 0;
		}
	}

	public void load_word () {
		level = dec(PlayerPrefs.GetString ("level", "0"));

		TextAsset ta = (TextAsset)Resources.Load ("Acronyms");
		// Strips CR so Windows line endings do not end up in the answer, and a final newline.
		string text = ta.text.Replace("\r", string.Empty).TrimEnd('\n');

		// Once the level is past the last line, scene 3 is loaded instead of a puzzle.
		if (level >= text.Split ('\n').Length) {
			Application.LoadLevel (3);
			return;
		}

		GameObject.Find ("Coins").GetComponent<Text> ().text = dec(PlayerPrefs.GetString("Coins", "5")).ToString();

		GameObject.Find ("Level").GetComponent<Text> ().text = "Επίπεδο " + (level + 1).ToString ();

		Achievements ();

		// The line's first field is the acronym and the second is the answer; any text after a
		// second '|' is ignored.
		Acronym = text.Split ('\n')[level].Split ('|')[0];
		Answer = text.Split ('\n')[level].Split ('|')[1];

		GameObject.Find ("Acronym").GetComponent<Text_Anim> ().Show_Text (Acronym);
		// The sprite path uses the trimmed acronym, such as Images/ABC.
		GameObject.Find ("Image").GetComponent<Image> ().sprite = Resources.Load ("Images/" + Acronym.Trim (), typeof(Sprite)) as Sprite;

		GameObject.Find ("Word").GetComponent<Text> ().text = string.Empty;

		// Each pair of spaces becomes one, so doubled spaces do not leave empty words after the
		// split.
		Answer = Answer.Replace ("  ", " ");

		string[] s = Answer.Split (' ');

		// Each answer word becomes one '*' per letter plus two spaces, so "AB CDE" gives "**  ***
		// ".
		foreach (string _s in s) {
			for (i = 0; i < _s.Length; i++) {
				GameObject.Find ("Word").GetComponent<Text> ().text += "*";
			}
			GameObject.Find ("Word").GetComponent<Text> ().text += "  ";
		}

		pos = 0;
	}

	void Achievements (){
		// Reports progress only at the exact saved levels 10, 20, 30, 50 and 100, and only for a
		// signed-in user; the results are ignored.
		if (Social.localUser.authenticated) {
			GooglePlayGames.PlayGamesPlatform.Activate();
			if(dec(PlayerPrefs.GetString ("level", "0")) == 10){
				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_10", 100, (bool success) => {

				});
			}else if(dec(PlayerPrefs.GetString ("level", "0")) == 20){
				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_20", 100, (bool success) => {

				});
			}else if(dec(PlayerPrefs.GetString ("level", "0")) == 30){
				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_30", 100, (bool success) => {

				});
			}else if(dec(PlayerPrefs.GetString ("level", "0")) == 50){
				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_50", 100, (bool success) => {

				});
			}else if(dec(PlayerPrefs.GetString ("level", "0")) == 100){
				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_100", 100, (bool success) => {

				});
			}
		}
	}
}
