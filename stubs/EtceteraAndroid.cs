// Stand-in for the phone's e-mail composer plugin: prints the mail the composer would open with.
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Debug.Log("e-mail to " + toAddress + ", subject " + subject + ": " + text);
	}
}
