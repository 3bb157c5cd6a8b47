// Stand-in for Unity's PlayerPrefs and Resources (not Unity itself): saved strings kept between
// launches in a file beside the build output, and the Resources folder copied beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> prefs = File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1])
			: new Dictionary<string, string> ();

		public static string GetString (string key, string defaultValue) {
			return prefs.TryGetValue (key, out string value) ? value : defaultValue;
		}

		public static void SetString (string key, string value) {
			prefs[key] = value;
			Save ();
		}

		// Only strings are stored, and Unity answers the default for a key that holds a string.
		public static int GetInt (string key, int defaultValue) {
			return defaultValue;
		}

		public static void DeleteAll () {
			prefs.Clear ();
			Save ();
		}

		static void Save () {
			File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + p.Value));
		}
	}

	public static class Resources {
		public static Object Load (string path) {
			return Load (path, typeof (TextAsset));
		}

		// Resources/path.png for a Sprite, Resources/path.txt for a TextAsset; null where there is none.
		public static Object Load (string path, Type type) {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + (type == typeof (Sprite) ? ".png" : ".txt"));
			if (!File.Exists (file))
				return null;
			Object asset = type == typeof (Sprite) ? new Sprite () : new TextAsset { text = File.ReadAllText (file) };
			asset.name = Path.GetFileName (path);
			return asset;
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Sprite : Object {
	}
}
