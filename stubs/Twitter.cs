// Stand-in for the Twitter plugin, a sign-in service that can't be had here: the login dialog logs in;
// its events are raised through TwitterAndroidManager's methods, as the phone's plugin raises them, so a
// failed login can come about too. An update is printed.
using System;
using UnityEngine;

public static class TwitterAndroid
{
	private static bool loggedIn;

	public static bool isLoggedIn() { return loggedIn; }

	public static void showLoginDialog()
	{
		loggedIn = true;
		TwitterAndroidManager.loginDidSucceed("player");
	}

	public static void postUpdate(string update) { Debug.Log("Twitter update: " + update); }
}

public static class TwitterAndroidManager
{
	public static event Action<string> loginDidSucceedEvent;
	public static event Action<string> loginDidFailEvent;

	public static void loginDidSucceed(string username) { if (loginDidSucceedEvent != null) loginDidSucceedEvent(username); }
	public static void loginDidFail(string error) { if (loginDidFailEvent != null) loginDidFailEvent(error); }
}
