/*
 * Handles the panel's Help and Skip buttons, chosen by GameObject name, and pays for them from the
 * encoded Coins value in PlayerPrefs using the same enc and dec scheme as the other scripts. Help
 * spends 10 coins to reveal one word of the answer. Skip spends 20 coins to advance the level
 * through Start_Game. With too few coins, either button plays the Coin animation instead.
 */
using UnityEngine;
using System;
using System.Text;
using UnityEngine.UI;

public class Panel_Buttons : MonoBehaviour {

	void Start () {
		gameObject.GetComponent<Button> ().onClick.AddListener (() => {
			Clicked();
		});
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

	void Clicked(){
		if (gameObject.name == "Help_Button") {
			if(dec(PlayerPrefs.GetString("Coins", "5")) >= 10){
				// When no '*' is left in the typed text, Help returns before any coins are spent.
				if(!GameObject.Find("Word").GetComponent<Text>().text.Contains("*")){
					return;
				}

				PlayerPrefs.SetString("Coins", enc((dec(PlayerPrefs.GetString("Coins", "5")) - 10).ToString()));
				GameObject.Find("Coins").GetComponent<Text>().text = dec(PlayerPrefs.GetString("Coins", "5")).ToString();

				// Random.Range excludes its integer max, so any word can be chosen.
				int pos = UnityEngine.Random.Range(0, GameObject.Find("Main Camera").GetComponent<Start_Game>().Answer.Split(' ').Length);

				string word = GameObject.Find("Main Camera").GetComponent<Start_Game>().Answer.Split(' ')[pos];

				// If the chosen word already appears in the typed text, the next word is taken
				// instead. When that runs past the end, the word before the first pick is used, so
				// with three words a pick of 2 falls back to 1.
				if(GameObject.Find("Word").GetComponent<Text>().text.Contains(word)){
					pos ++;
					try{
						word = GameObject.Find("Main Camera").GetComponent<Start_Game>().Answer.Split(' ')[pos];
					}catch{
						pos -= 2;
						word = GameObject.Find("Main Camera").GetComponent<Start_Game>().Answer.Split(' ')[pos];
					}
				}

				// The hint is saved under a key that holds the level number, such as help4 for
				// level 4.
				PlayerPrefs.SetString("help" + GameObject.Find("Main Camera").GetComponent<Start_Game>().level.ToString(), word);

				try{
					// The catch keeps the paid, saved hint even if the Help label or button is
					// missing.
					GameObject.Find("Help").GetComponent<Text>().text = "Ένας από του όρους είναι \"" + PlayerPrefs.GetString("help" + GameObject.Find("Main Camera").GetComponent<Start_Game>().level.ToString(), string.Empty) + "\"";
					GameObject.Find("Help_Button").SetActive(false);
				}catch{}
			}else{
				// Enables and plays the Coin animator to show there are too few coins.
				GameObject.Find("Coin").GetComponent<Animator>().enabled = true;
				GameObject.Find("Coin").GetComponent<Animator>().Play(0);
			}
		}else if (gameObject.name == "Skip_Button") {
			if(dec(PlayerPrefs.GetString("Coins", "5")) >= 20){
				PlayerPrefs.SetString("Coins", enc((dec(PlayerPrefs.GetString("Coins", "5")) - 20).ToString()));
				GameObject.Find("Coins").GetComponent<Text>().text = dec(PlayerPrefs.GetString("Coins", "5")).ToString();

				GameObject.Find("Main Camera").GetComponent<Start_Game>().level ++;
				// Level is saved before load_word because load_word reads it from PlayerPrefs.
				PlayerPrefs.SetString("level", enc(GameObject.Find("Main Camera").GetComponent<Start_Game>().level.ToString()));
				GameObject.Find("Main Camera").GetComponent<Start_Game>().load_word();

				// Hiding Panel lets Letter_Button accept key clicks again.
				GameObject.Find("Panel").SetActive(false);
			}else{
				GameObject.Find("Coin").GetComponent<Animator>().enabled = true;
				GameObject.Find("Coin").GetComponent<Animator>().Play(0);
			}
		}
	}
}
