// Stand-in for the Google Universal Analytics plug-in: hits are recorded in memory, nothing is sent.
using System.Collections.Generic;

public class GoogleUniversalAnalytics
{
	public static readonly GoogleUniversalAnalytics Instance = new GoogleUniversalAnalytics();
	public readonly List<string> Hits = new List<string>();
	public void sendEventHit(string category, string action, string label, int value)
	{
		Hits.Add(category + "/" + action + "/" + label + "/" + value);
	}
}
