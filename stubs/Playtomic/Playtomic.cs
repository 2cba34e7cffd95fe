// Stands in for the Playtomic analytics service: no network here, so each event is printed.
using UnityEngine;

public static class Playtomic
{
	public static void Initialize(long gameId, string guid, string apiKey)
	{
		Debug.Log("Analytics: initialize game " + gameId);
	}

	public static class Log
	{
		public static void View()
		{
			Send("view");
		}

		public static void Play()
		{
			Send("play");
		}

		// A named metric, with an optional group.
		public static void CustomMetric(string name, string group = null)
		{
			Send("metric " + name + (group == null ? "" : " (" + group + ")"));
		}

		static void Send(string evt)
		{
			Debug.Log("Analytics: " + evt);
		}
	}
}
