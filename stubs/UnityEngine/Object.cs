// Stand-in for the Unity engine (not Unity itself): its objects, components and scripts, with only
// what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destruction happens at once here, while Unity defers it to the end of the current frame.
		/// </summary>
		public static void Destroy (Object o) {
			if (o is Component c) {
				c.gameObject.components.Remove (c);
			} else {
				foreach (GameObject child in Engine.objects.Where (g => g.parent == o).ToList ())
					Destroy (child);
				Engine.objects.Remove ((GameObject)o);
			}
			o.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object o) {
			((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		}

		// False for null or destroyed objects, as Unity's Object is.
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}
	}

	public class GameObject : Object {
		public string tag;
		public GameObject parent;
		internal bool activeSelf = true, kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name, GameObject parent = null) {
			this.name = name;
			this.parent = parent;
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (parent == null || parent.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		// Itself first, then its active children.
		public T GetComponentInChildren<T> () {
			// Only direct children are searched here, while Unity also searches deeper
			// descendants.
			return new[] { this }.Concat (Engine.Active.Where (g => g.parent == this))
				.Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		public static GameObject Find (string name) {
			return Engine.Active.FirstOrDefault (g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Active.Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs to the first yield at once; the rest runs from the frames.
		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (this, routine);
		}

		public void StopAllCoroutines () {
			Engine.waiting.RemoveAll (w => w.owner == this);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
