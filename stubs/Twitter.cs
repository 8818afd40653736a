// Stand-in for the Twitter plugin, a sign-in service that can't be had here: the login dialog logs in and
// raises the success event through TwitterAndroidManager, as the phone's plugin does. An update is printed.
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
}
