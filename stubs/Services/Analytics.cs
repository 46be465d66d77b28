// Stand-in for UnityEngine.Analytics (Unity Analytics): records and logs each custom event; nothing is sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static readonly List<string> Sent = new List<string>();

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			string line = customEventName;
			if (eventData != null) foreach (KeyValuePair<string, object> pair in eventData) line += " " + pair.Key + "=" + pair.Value;
			Sent.Add(line);
			Debug.Log("Analytics: " + line);
			return AnalyticsResult.Ok;
		}
	}
}
