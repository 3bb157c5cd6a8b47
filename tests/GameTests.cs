// Each part of the game run as a player runs it: through the example's host, its scenes and typed commands.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Every test shares static engine, store and prefs state, so test parallelization is disabled and
/// the constructor resets that state before each test.
/// </summary>
public class GameTests {
	StringWriter screen = new StringWriter ();

	public GameTests () {
		// DeleteAll also rewrites the prefs file, so values saved by an earlier test or run do not
		// carry over.
		PlayerPrefs.DeleteAll ();
		StoreInventory.balances.Clear ();
		Billing.Paid = false;
		// Debug.Log and the host's Print both write to Console, so this captures everything the
		// game shows.
		Console.SetOut (screen);
	}

	// A new launch of the game, then the commands; what was printed since the launch.
	string Launch (params string[] commands) {
		// The store events are static delegates that scripts add handlers to. Clearing them leaves
		// only the handlers added during this launch.
		StoreEvents.OnMarketPurchase = null;
		StoreEvents.OnMarketPurchaseCancelled = null;
		StoreEvents.OnSoomlaStoreInitialized = null;
		screen.GetStringBuilder ().Clear ();
		Host.Start ();
		return screen + Do (commands);
	}

	// What the commands printed.
	string Do (params string[] commands) {
		screen.GetStringBuilder ().Clear ();
		foreach (string command in commands)
			Host.Do (command);
		return screen.ToString ();
	}

	// The screen after the last command.
	static string Last (string printed) {
		// Every screen starts with "scene ", so the last one found is the screen printed after the
		// final command.
		return printed.Substring (printed.LastIndexOf ("scene "));
	}

	static string[] Type (string letters) {
		// Spaces are skipped because the host builds no space button. For example, "ΑΒ Γ" gives
		// the clicks Α, Β and Γ.
		return letters.Where (c => c != ' ').Select (c => "click " + c).ToArray ();
	}

	static string Answer () {
		// This works only while scene 1 is loaded, because only there does Main Camera exist.
		return GameObject.Find ("Main Camera").GetComponent<Start_Game> ().Answer;
	}

	static string Text (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	/// <summary>
	/// The pattern is a regex, so ".*" in a pattern matches any text on that line.
	/// </summary>
	static int Count (string printed, string pattern) {
		return Regex.Matches (printed, pattern).Count;
	}

	[Fact]
	public void AppStartKeepsOnePublicObjectWithStorePlayGamesAndAnalytics () {
		PlayerPrefs.SetString ("Coins", "MjA#");
		PlayerPrefs.SetString ("level", "Mw##");
		string printed = Launch ("click Store", "click Back");
		// Scene 0 is built twice here, by the launch and by Back, yet only one Public-tagged
		// object stays active.
		Assert.Single (GameObject.FindGameObjectsWithTag ("Public"));
		Assert.Equal (20, StoreInfo.Currencies[0].GetBalance ());
		Assert.True (Social.localUser.authenticated);
		Assert.Contains ("Analytics: session started", printed);
		Assert.Contains ("Analytics: screen Acronyms", printed);
		Assert.Contains ("Analytics: event Player " + SystemInfo.deviceUniqueIdentifier + " 4 0", printed);
	}

	[Fact]
	public void StartScreenShowsSavedCoinsAndLevel () {
		Assert.Contains ("Coins: 5\nLevel: Επίπεδο : 1\n", Launch ());
		PlayerPrefs.SetString ("Coins", "MjA#");
		PlayerPrefs.SetString ("level", "Mw##");
		Assert.Contains ("Coins: 20\nLevel: Επίπεδο : 4\n", Launch ());
	}

	[Fact]
	public void MenuButtonsActAfterTheOneSecondAnimation () {
		// 0.9 s (45 frames) falls short of the one-second animation, and 0.1 s more (5 frames)
		// reaches it.
		Assert.StartsWith ("scene 0", Last (Launch ("click Start", "wait 0.9")));
		Assert.StartsWith ("scene 1", Last (Do ("wait 0.1")));
		Assert.StartsWith ("scene 2", Last (Launch ("click How_To_Play", "wait 1")));
		Assert.EndsWith ("quit\n", Launch ("click Exit", "wait 1"));
	}

	[Fact]
	public void LevelRevealsItsAcronymALetterEachFifthOfASecond () {
		PlayerPrefs.SetString ("level", "MQ##");
		string printed = Launch ("click Start", "wait 1");
		// One second into the level, one letter of the acronym shows. Each further 0.2 s (10
		// frames) adds one more letter.
		Assert.Contains ("Coins: 5\nLevel: Επίπεδο 2\nWord: ********  *********  ********  \nAcronym: Η\nImage: ΗΠΑ\n", printed);
		Assert.Contains ("Acronym: ΗΠ\n", Do ("wait 0.2"));
		Assert.Contains ("Acronym: ΗΠΑ\n", Do ("wait 0.2"));
	}

	[Fact]
	public void TypingEraseAndClearCrossTheGapsBetweenWords () {
		Launch ("click Start", "wait 1");
		Do (Type ("ΑΑΑΑΑΑΑΑΑΑΒ"));
		// Unfilled letters show as "*", and words are separated by two spaces. The eleventh letter
		// skips the gap and lands at the start of the second word.
		Assert.Equal ("ΑΑΑΑΑΑΑΑΑΑ  Β*******  *****  ", Text ("Word"));
		Do ("click Erase", "click Erase");
		// The two erases remove Β and then, crossing back over the gap, the last Α.
		Assert.Equal ("ΑΑΑΑΑΑΑΑΑ*  ********  *****  ", Text ("Word"));
		Do ("click Clear");
		Assert.Equal ("**********  ********  *****  ", Text ("Word"));
	}

	[Fact]
	public void OkPassesTwoLettersOffAndFailsThree () {
		Launch ("click Start", "wait 1");
		// The first two letters are replaced with Ψ, which still counts as right. The later case
		// with three replaced letters counts as wrong.
		Assert.Contains ("Right animation", Do (Type ("ΨΨ" + Answer ().Substring (2)).Append ("click Ok").ToArray ()));
		Assert.Equal ("MQ##", PlayerPrefs.GetString ("level", "0"));
		Assert.Equal ("Ng##", PlayerPrefs.GetString ("Coins", "5"));
		// After 0.1 s the next level is shown, with one coin added.
		Assert.Contains ("Coins: 6\nLevel: Επίπεδο 2\nWord: ********  *********  ********  \nAcronym: Η\nImage: ΗΠΑ\n", Do ("wait 0.1"));
		Assert.Contains ("Wrong animation", Do (Type ("ΨΨΨ" + Answer ().Substring (3)).Append ("click Ok").ToArray ()));
		Assert.Equal ("MQ##", PlayerPrefs.GetString ("level", "0"));
	}

	// The levels file ends with a newline, which is no level.
	[Fact]
	public void LastLevelAnsweredLoadsSceneThree () {
		PlayerPrefs.SetString ("level", "MTE#");
		Launch ("click Start", "wait 1");
		Assert.StartsWith ("scene 3", Last (Do (Type (Answer ()).Append ("click Ok").ToArray ())));
	}

	[Fact]
	public void HintPanelSellsAHintAndASkipAndIgnoresLetters () {
		PlayerPrefs.SetString ("Coins", "MzU#");
		Launch ("click Start", "wait 1");
		string word = Text ("Word");
		// Letters are clicked while the panel is open, and the word is checked to stay unchanged.
		string printed = Do ("click Hint", "click Α");
		Assert.Contains ("Help: Πάρτε βοήθεια για 10 Coins :\n", printed);
		Assert.Contains (" Hint Help_Button Skip_Button Close Exit\n", printed);
		Assert.Equal (word, Text ("Word"));
		// The hint costs 10 coins.
		Assert.Contains ("Coins: 25", Do ("click Help_Button", "click Close"));
		Assert.DoesNotContain ("Panel", string.Join (" ", Engine.Active.Select (g => g.name)));
		string hint = PlayerPrefs.GetString ("help0", "");
		Assert.Contains (hint, Answer ().Split (' '));
		printed = Do ("click Hint");
		Assert.Contains ("Help: Ένας από του όρους είναι \"" + hint + "\"\n", printed);
		Assert.Contains (" Hint Skip_Button Close Exit\n", printed);
		// The skip costs 20 coins and moves on to the next level.
		Assert.Contains ("Coins: 5\nLevel: Επίπεδο 2\n", Do ("click Skip_Button"));
		Assert.False (GameObject.Find ("Panel"));
		// The Coin animator is built disabled, so this line appears only once a script enables it.
		Assert.Contains ("Coin animation", Do ("click Hint", "click Help_Button"));
	}

	[Fact]
	public void MusicTurnsOffAndOn () {
		Assert.Contains ("Music_Label: Μουσική : OFF", Launch ("click Music"));
		Assert.False (GameObject.Find ("Public_Script").GetComponent<AudioSource> ().isPlaying);
		Assert.Contains ("Music_Label: Μουσική : ON", Do ("click Music"));
		Assert.True (GameObject.Find ("Public_Script").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void BackEscapeInGameExitAndCreditsReturnToTheStart () {
		Assert.StartsWith ("scene 0", Last (Launch ("click How_To_Play", "wait 1", "click Back")));
		Assert.StartsWith ("scene 0", Last (Do ("click How_To_Play", "wait 1", "key Escape")));
		Assert.StartsWith ("scene 0", Last (Do ("click Start", "wait 1", "click Exit")));
		// The credits exit after about 4 s: 3.9 s falls short, and 0.1 s more reaches it.
		Assert.StartsWith ("scene 5", Last (Do ("click Credits", "wait 3.9")));
		Assert.StartsWith ("scene 0", Last (Do ("wait 0.1")));
		Assert.StartsWith ("scene 0", Last (Do ("click Credits", "click Back")));
	}

	[Fact]
	public void UnpaidPurchasesKeepTheCoins () {
		PlayerPrefs.SetString ("Coins", "MjA#");
		Launch ("click Store");
		// The balance is zeroed first, so a final balance of 20 can only come from what the clicks
		// did, not from setup.
		StoreInfo.Currencies[0].ResetBalance (0);
		Assert.Contains ("Coins: 20\n", Do ("click Ads", "click 20", "click 50", "click 110"));
		Assert.Equal ("MjA#", PlayerPrefs.GetString ("Coins", "5"));
		Assert.Equal (20, StoreInfo.Currencies[0].GetBalance ());
		Assert.Equal ("0", PlayerPrefs.GetString ("adfree", "0"));
	}

	[Fact]
	public void PaidCoinPackAddsToTheSavedCoinsAndFadesInTheNote () {
		PlayerPrefs.SetString ("Coins", "MjA#");
		Launch ("click Store");
		// Billing is made to pay only after the launch, so only the following clicks are paid.
		Billing.Paid = true;
		// The saved 20 coins plus the 50-coin pack give 70.
		Assert.Contains ("Coins: 70\nNote: Αγορά Επιτυχής!\n", Do ("click 50"));
		Assert.Equal ("NzA#", PlayerPrefs.GetString ("Coins", "5"));
		Assert.True (GameObject.Find ("Note").GetComponent<Text> ().color.a > 0);
		// Over 2 s (100 frames) the note fades back to transparent.
		Do ("wait 2");
		Assert.Equal (0, GameObject.Find ("Note").GetComponent<Text> ().color.a);
	}

	[Fact]
	public void PaidAdRemovalEndsBannerAndInterstitialFromThenOn () {
		Launch ("click Store");
		Billing.Paid = true;
		Do ("click Ads");
		Assert.Equal ("MQ##", PlayerPrefs.GetString ("adfree", "0"));
		Assert.False (GameObject.Find ("adfree"));
		Assert.False (GameObject.Find ("Banner"));
		// 40 clicks pass the thirty-click mark at which an interstitial would otherwise be shown.
		Assert.DoesNotContain ("InterstitialAd", Do (new[] { "click Back", "click Start", "wait 1" }.Concat (Enumerable.Repeat ("click Erase", 40)).ToArray ()));
		Assert.DoesNotContain ("BannerView", Launch ());
		Assert.DoesNotContain (" Ads ", Last (Do ("click Store")));
	}

	[Fact]
	public void StoreOwningAdRemovalAtSetUpSavesIt () {
		// The store already owns the ad removal before launch, as if it had been bought earlier.
		StoreInventory.balances["adfree"] = 1;
		Assert.DoesNotContain ("BannerView", Launch ());
		Assert.Equal ("MQ##", PlayerPrefs.GetString ("adfree", "0"));
	}

	[Fact]
	public void OneBannerAndAnInterstitialAfterThirtyThenFiftyToNinetyNineClicks () {
		// Scene 0 loads twice here, yet only one banner is shown.
		string printed = Launch ("click Store", "click Back", "click Start", "wait 1");
		Assert.Equal (1, Count (printed, "BannerView .* shown at Top"));
		// The three batches add up to 29, 79 and 129 clicks. The first interstitial falls at the
		// thirtieth click, and the next falls within the following fifty.
		string[] clicks = Enumerable.Repeat ("click Erase", 129).ToArray ();
		Assert.Equal (0, Count (Do (clicks[..29]), "InterstitialAd"));
		Assert.Equal (1, Count (Do (clicks[..50]), "InterstitialAd"));
		Assert.Equal (1, Count (Do (clicks[..50]), "InterstitialAd"));
	}

	[Fact]
	public void LeaderboardReportsTheSavedLevel () {
		PlayerPrefs.SetString ("level", "Mw##");
		string printed = Launch ("click Leaderboard");
		Assert.Contains ("Achievement ACHIEVEMENT_ID: 100%", printed);
		Assert.Contains ("Leaderboard LEADERBOARD_ID: " + SystemInfo.deviceUniqueIdentifier + " 3", printed);
	}

	[Fact]
	public void AchievementAtLevelTenAndNoneAtEleven () {
		PlayerPrefs.SetString ("level", "MTA#");
		// Starting the tenth level reports the achievement. Answering it then reports none and
		// saves the next level.
		Assert.Contains ("Achievement ACHIEVEMENT_ID_LEVEL_10: 100%", Launch ("click Start", "wait 1"));
		Assert.DoesNotContain ("Achievement", Do (Type (Answer ()).Append ("click Ok").ToArray ()));
		Assert.Equal ("MTE#", PlayerPrefs.GetString ("level", "0"));
	}
}
