// Stand-in for the analytics plug-in's GoogleAnalyticsV4 component (the service cannot be had
// here): each event is a log line.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {

	public void LogEvent(string category, string action, string label, long value = 0) {
		Debug.Log("analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}
