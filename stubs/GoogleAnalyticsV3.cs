// Stand-in for the Google Analytics plugin (not the analytics service): each hit is written as a
// line, and nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void StartSession () {
		Debug.Log ("Analytics: session started");
	}

	public void DispatchHits () {
		Debug.Log ("Analytics: hits dispatched");
	}

	public void LogScreen (string title) {
		Debug.Log ("Analytics: screen " + title);
	}

	public void LogEvent (string category, string action, string label, long value) {
		Debug.Log ("Analytics: event " + category + " " + action + " " + label + " " + value);
	}
}
