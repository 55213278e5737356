// Stand-in for Google Analytics' GoogleAnalyticsV3 component (no analytics service here): hits are queued in memory and, on dispatch, moved to the list of those sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public readonly List<string> hits = new List<string>();
	public readonly List<string> sent = new List<string>();

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		hits.Add("event " + eventCategory + "|" + eventAction + "|" + eventLabel + "|" + value);
	}

	public void LogScreen(string title) { hits.Add("screen " + title); }

	public void DispatchHits() { sent.AddRange(hits); hits.Clear(); }
}
