// Stand-in for the Adjust attribution SDK (an ad-tracking service) behind FFAdjustHelper: nothing
// is sent anywhere; each tracked event is written to the log.
using UnityEngine;

public static class FFAdjustHelper
{
	public static void TrackEvent(string eventName)
	{
		Debug.Log("Adjust: event " + eventName);
	}

	public static void TrackRevenueEvent(string eventName, int amount)
	{
		Debug.Log("Adjust: revenue event " + eventName + " amount " + amount);
	}
}
