// Stands in for the Google Analytics plugin (GoogleAnalyticsV3). A plain stand-in: no service;
// the event hits are kept in a list.
using System.Collections.Generic;

public class GoogleAnalyticsV3
{
	public class EventHit
	{
		public string category, action, label;
		public long value;
	}

	public List<EventHit> Hits = new List<EventHit>();

	public void sendEventHit(string category, string action, string label, long value = 0)
	{
		Hits.Add(new EventHit { category = category, action = action, label = label, value = value });
	}
}
