// Stand-in for the Flurry analytics plug-in: each call logs one line; nothing is sent anywhere.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInAppPurchases, bool useSandbox) =>
		Debug.Log("Flurry: session started " + apiKey);

	public static void logEvent(string eventName, bool isTimed) =>
		Debug.Log("Flurry: event " + eventName + (isTimed ? " (timed)" : ""));
}
