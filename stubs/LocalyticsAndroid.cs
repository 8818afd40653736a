// Stand-in for the Localytics analytics plugin: prints each event with its attributes.
using System.Collections.Generic;
using UnityEngine;

public static class LocalyticsAndroid
{
	public static void startSession(string appKey) { Debug.Log("analytics session " + appKey); }
	public static void tagEvent(string eventName) { Debug.Log("analytics event " + eventName); }

	public static void tagEventWithAttributes(string eventName, Dictionary<string, string> attributes)
	{
		foreach (KeyValuePair<string, string> a in attributes) eventName += " " + a.Key + "=" + a.Value;
		tagEvent(eventName);
	}
}
