// The console host: it does Unity's part for the game's scripts. It builds each scene's objects,
// runs the frames, takes typed commands (click NAME, key Escape, wait SECONDS) and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Commands are read until input ends, where ReadLine gives null, or until a script calls
	/// Application.Quit, which sets Engine.HasQuit.
	/// </summary>
	public static void Main () {
		Start ();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	// A launch: scene 0 built and its first frame run.
	public static void Start () {
		// Reset runs before the scene is built, so a second launch in the same process, as the
		// tests make, starts with no leftover objects, coroutines, held key or social platform.
		Engine.Reset ();
		Engine.BuildScene = Build;
		Engine.Load (0);
		// This one frame runs Awake, Start and a first Update of scene 0, so the printed screen
		// already shows what the scripts wrote.
		Engine.Frame ();
		Print ();
	}

	/// <summary>
	/// Each command runs frames after its action: one frame for click, key and an unknown command,
	/// and SECONDS / FrameTime rounded for wait. For example, "wait 1" runs 1 / 0.02 = 50 frames.
	/// The screen is then printed.
	/// </summary>
	public static void Do (string command) {
		// The split is made at the first space only, so everything after the command word is kept
		// as one name.
		string[] words = command.Split (' ', 2);
		int frames = 1;
		if (words[0] == "click") {
			// Only active objects that carry a Button match. If two objects share a name, the
			// earliest made wins.
			GameObject button = Engine.Active.FirstOrDefault (g => g.name == words[1] && g.GetComponent<Button> ());
			if (button)
				Engine.Catch (button.GetComponent<Button> ().onClick.Invoke);
			else
				Console.WriteLine ("no button " + words[1]);
		} else if (words[0] == "key") {
			// The key counts as down for the next frame only, because Frame clears it at its end.
			Engine.Hold (Enum.Parse<KeyCode> (words[1]));
		} else if (words[0] == "wait") {
			// The invariant culture makes "0.9" parse the same in any locale. Here 0.9 / 0.02 = 45
			// frames.
			frames = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) / Engine.FrameTime);
		} else {
			Console.WriteLine ("commands: click NAME, key Escape, wait SECONDS");
		}
		bool loaded = false;
		// Only the last frame's answer is kept in loaded. The loop stops early once the game has
		// quit.
		for (int i = 0; i < frames && !Engine.HasQuit; i++)
			loaded = Engine.Frame ();
		if (loaded)
			Engine.Frame (); // a new scene is first seen after its first frame
		Print ();
	}

	/// <summary>
	/// Each active object is listed in creation order. One object can print several lines: its
	/// Text, its TextMesh and its Image sprite name, or "none" if it has no sprite.
	/// </summary>
	static void Print () {
		if (Engine.HasQuit) {
			Console.WriteLine ("quit");
			return;
		}
		Console.WriteLine ("scene " + Engine.Scene);
		foreach (GameObject g in Engine.Active) {
			if (g.GetComponent<Text> ())
				Console.WriteLine (g.name + ": " + g.GetComponent<Text> ().text);
			if (g.GetComponent<TextMesh> ())
				Console.WriteLine (g.name + ": " + g.GetComponent<TextMesh> ().text);
			if (g.GetComponent<Image> ())
				Console.WriteLine (g.name + ": " + (g.GetComponent<Image> ().sprite ? g.GetComponent<Image> ().sprite.name : "none"));
		}
		Console.WriteLine ("buttons: " + string.Join (" ", Engine.Active.Where (g => g.GetComponent<Button> ()).Select (g => g.name)));
	}

	/// <summary>
	/// The new Button's onClick starts with no listeners, so a click on this object does nothing
	/// unless a script adds one.
	/// </summary>
	static GameObject Button<T> (string name, GameObject parent = null) where T : Component, new () {
		GameObject g = new GameObject (name, parent);
		g.AddComponent<Button> ();
		g.AddComponent<T> ();
		return g;
	}

	static Text Text (string name, GameObject parent = null) {
		return new GameObject (name, parent).AddComponent<Text> ();
	}

	// The scenes' layouts: the names the scripts look up are fixed.
	static void Build (int scene) {
		if (scene == 0) {
			GameObject p = new GameObject ("Public_Script") { tag = "Public" };
			// The analytics component is placed in Public_Script's field g here.
			p.AddComponent<Public_Script> ().g = p.AddComponent<GoogleAnalyticsV3> ();
			p.AddComponent<IAP_Start> ();
			p.AddComponent<Full_Screen_Ad> ();
			p.AddComponent<AudioSource> ().Play (); // the music plays on awake
			new GameObject ("Banner") { tag = "Banner" }.AddComponent<Banner> ();
			new GameObject ("Buttons").AddComponent<Animator> ();
			foreach (string name in new[] { "Start", "How_To_Play", "Leaderboard", "Exit" })
				Button<Buttons> (name);
			Text ("Coins");
			Text ("Level");
			// Music_Label is made a child of the Music button, so it is active only while that
			// button is.
			Text ("Music_Label", Button<music_but> ("Music"));
			Button<Show_Store> ("Store");
			Button<Open_Credits> ("Credits");
		} else if (scene == 1) {
			new GameObject ("Main Camera").AddComponent<Start_Game> ();
			Text ("Coins");
			Text ("Level");
			Text ("Word");
			Text ("Acronym").gameObject.AddComponent<Text_Anim> ();
			new GameObject ("Image").AddComponent<Image> ();
			foreach (string name in "ΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨΩ".Select (c => c.ToString ()).Concat (new[] { "Erase", "Clear", "Ok" }))
				Button<Letter_Button> (name);
			foreach (string name in new[] { "Right", "Wrong" }) {
				GameObject g = new GameObject (name);
				g.AddComponent<Animator> ();
				g.AddComponent<AudioSource> ();
			}
			// The Coin animator starts disabled, so its Play writes nothing until a script enables
			// it.
			new GameObject ("Coin").AddComponent<Animator> ().enabled = false;
			GameObject panel = new GameObject ("Panel");
			panel.AddComponent<Animator> ();
			Help help = Button<Help> ("Hint").GetComponent<Help> ();
			help.Panel = panel;
			Text ("Help", panel);
			help.Help_Button = Button<Panel_Buttons> ("Help_Button", panel);
			Button<Panel_Buttons> ("Skip_Button", panel);
			Button<Deactivate_Panel> ("Close", panel);
			// The panel is deactivated after its children are made. Through activeInHierarchy the
			// children then count as inactive too, so they cannot be clicked or printed until the
			// panel is shown.
			panel.SetActive (false);
			Button<In_Game_Buttons> ("Exit");
		} else if (scene == 4) {
			// The Ads button is a child of "adfree", so removing or hiding that object takes the
			// button with it.
			Button<Buy_Button> ("Ads", new GameObject ("adfree"));
			foreach (string name in new[] { "20", "50", "110" })
				Button<Buy_Button> (name);
			Text ("Coins");
			// The Note text starts fully transparent because its alpha is 0.
			Text ("Note").color = new Color (0, 0, 0, 0);
			for (int i = 1; i <= 4; i++)
				new GameObject ("Price" + i).AddComponent<TextMesh> ();
		} else if (scene == 5) {
			new GameObject ("Credits").AddComponent<exit_credits> ().gameObject.AddComponent<Credits_Roll> ();
		}
		if (scene >= 2)
			Button<Back_Button> ("Back");
	}

	// The credits animation: once the credits have rolled, it sets exit_credits.exit.
	class Credits_Roll : MonoBehaviour {
		int frames;

		void Update () {
			// exit turns true once the frame count times FrameTime reaches 4, which is about 200
			// frames.
			GetComponent<exit_credits> ().exit = ++frames * Engine.FrameTime >= 4;
		}
	}
}
