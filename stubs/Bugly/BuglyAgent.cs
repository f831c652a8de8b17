// Stand-in for the Bugly crash-report SDK (a reporting service): nothing is sent anywhere. Once
// its exception handler is on, an unhandled exception is written to the log, with the app id.
using System;
using UnityEngine;

public static class BuglyAgent
{
	static bool debugMode;
	static string appId;
	static bool handlerEnabled;

	public static void ConfigDebugMode(bool enable)
	{
		debugMode = enable;
	}

	public static void InitWithAppId(string id)
	{
		appId = id;
		if (debugMode)
			Debug.Log("Bugly: init with app id " + id);
	}

	public static void EnableExceptionHandler()
	{
		if (handlerEnabled)
			return;
		handlerEnabled = true;
		AppDomain.CurrentDomain.UnhandledException += (sender, e) => Debug.LogError("Bugly (" + appId + "): unhandled exception " + e.ExceptionObject);
	}
}
