// Stand-in for the Facebook plugin, a sign-in service that can't be had here: a login succeeds and the
// session becomes valid; its events are raised through FacebookManager's methods, as the phone's plugin
// raises them, so a failed login can come about too. A post is printed and answered.
using System;
using UnityEngine;

public static class FacebookAndroid
{
	private static bool sessionValid;

	public static bool isSessionValid() { return sessionValid; }

	public static void loginWithRequestedPermissions(string[] permissions)
	{
		sessionValid = true;
		FacebookManager.loginSucceeded();
	}
}

public static class FacebookManager
{
	public static event Action loginSucceededEvent;
	public static event Action<string> loginFailedEvent;

	public static void loginSucceeded() { if (loginSucceededEvent != null) loginSucceededEvent(); }
	public static void loginFailed(string error) { if (loginFailedEvent != null) loginFailedEvent(error); }
}

public class Facebook
{
	public static readonly Facebook instance = new Facebook();

	public void postMessage(string message, Action<string, object> completionHandler)
	{
		Debug.Log("Facebook post: " + message);
		completionHandler(null, message);
	}
}

public static class ResultLogger
{
	public static void logObject(object result) { Debug.Log(result); }
}
