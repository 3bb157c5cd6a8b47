// Stand-in for the Unity engine (not Unity itself): the player loop that runs the frames and loads
// the scenes, the few members a host drives it by, and the engine's small static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 0.02f;
		// Builds scene n's objects; the host sets it.
		public static Action<int> BuildScene;
		public static int Scene { get; private set; }
		public static bool HasQuit { get; internal set; }
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static KeyCode? held;
		internal static int loading = -1;
		internal static List<(MonoBehaviour owner, IEnumerator routine, double at)> waiting = new List<(MonoBehaviour, IEnumerator, double)> ();
		static double time;

		// Active objects, the earliest made first.
		public static IEnumerable<GameObject> Active {
			get { return objects.Where (g => g.activeInHierarchy); }
		}

		// A new launch: no objects, no time, no platform.
		public static void Reset () {
			objects.Clear ();
			waiting.Clear ();
			time = 0;
			held = null;
			loading = -1;
			HasQuit = false;
			Social.Active = null;
		}

		// The key is down for the next frame.
		public static void Hold (KeyCode key) {
			held = key;
		}

		// True when the frame ended by loading a scene.
		public static bool Frame () {
			time += FrameTime;
			Run ("Awake", c => !c.awoken && (c.awoken = true));
			Run ("Start", c => Enabled (c) && !c.started && (c.started = true));
			Run ("Update", c => Enabled (c) && c.started);
			foreach (var w in waiting.Where (w => w.at <= time + 1e-6).ToList ()) {
				// One stopped earlier in this frame is no longer waiting.
				if (waiting.Remove (w) && w.owner && w.owner.gameObject.activeInHierarchy)
					Step (w.owner, w.routine);
			}
			held = null;
			if (loading < 0)
				return false;
			Load (loading);
			return true;
		}

		// Every object that DontDestroyOnLoad did not keep is destroyed, then scene n is built.
		public static void Load (int scene) {
			loading = -1;
			foreach (GameObject g in objects.Where (g => g.parent == null && !g.kept).ToList ())
				Object.Destroy (g);
			Scene = scene;
			BuildScene (scene);
		}

		// A script's exception is written out and the game goes on, as in Unity.
		public static void Catch (Action action) {
			try {
				action ();
			} catch (Exception e) {
				e = e is TargetInvocationException ? e.InnerException : e;
				Debug.Log (e.GetType ().Name + ": " + e.Message);
			}
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			Catch (() => {
				if (routine.MoveNext ())
					waiting.Add ((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			});
		}

		static bool Enabled (Component c) {
			return !(c is Behaviour b) || b.enabled;
		}

		static void Run (string method, Func<Component, bool> due) {
			foreach (Component c in Active.SelectMany (g => g.components).ToList ()) {
				if (!c || !c.gameObject.activeInHierarchy || !due (c))
					continue;
				MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					Catch (() => m.Invoke (c, null));
			}
		}
	}

	public static class Application {
		public static void LoadLevel (int level) {
			Engine.loading = level;
		}

		public static void Quit () {
			Engine.HasQuit = true;
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKey (KeyCode key) {
			return Engine.held == key;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier {
			get { return Environment.MachineName; }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator + (Color x, Color y) {
			return new Color (x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		}
	}
}
