// Stand-in for Unity's built-in components and UI (not Unity itself): they hold their state for the
// scripts and the host; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// An enabled animator writes a line for what it plays.
	public class Animator : Behaviour {
		public void SetTrigger (string name) {
			Play (name);
		}

		public void Play (object state, int layer = -1) {
			if (enabled)
				Debug.Log (gameObject.name + " animation: " + state);
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class TextMesh : Component {
		public string text = string.Empty;
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			List<Action> listeners = new List<Action> ();

			public void AddListener (Action call) {
				listeners.Add (call);
			}

			public void Invoke () {
				foreach (Action call in listeners.ToList ())
					call ();
			}
		}
	}

	public class Text : Behaviour {
		public string text = string.Empty;
		public Color color = new Color (0, 0, 0, 1);
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}
