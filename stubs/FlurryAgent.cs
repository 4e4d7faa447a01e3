// Plain stand-in for the Flurry analytics plug-in (FlurryAgent): no network, no key needed. It keeps
// the session and the events logged, in memory.
using System.Collections.Generic;
using UnityEngine;

public class FlurryAgent
{
	internal static FlurryAgent instance = new FlurryAgent();
	readonly List<string> events = new List<string>();

	public static FlurryAgent Instance { get { return instance; } }
	public bool SessionOpen { get; private set; }
	public IReadOnlyList<string> Events { get { return events; } }

	public void setReportLocation(bool reportLocation) { }

	public void onStartSession(string apiKey)
	{
		SessionOpen = true;
		Engine.Report("analytics session started");
	}

	public void logEvent(string eventName)
	{
		events.Add(eventName);
		Engine.Report("analytics event " + eventName);
	}

	public void onEndSession()
	{
		SessionOpen = false;
		Engine.Report("analytics session ended");
	}
}
