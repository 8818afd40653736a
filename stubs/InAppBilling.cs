// Stand-in for the phone's in-app billing service: there is no store here, so restoring purchases
// answers that nothing was bought. The answer is raised through restoreFinished, as the phone's plugin
// raises it.
using System;

public static class InAppBilling
{
	public static event Action<string[]> restoreFinishedEvent;

	public static void init() { }
	public static void restoreTransactions() { restoreFinished(new string[0]); }

	public static void restoreFinished(string[] products) { if (restoreFinishedEvent != null) restoreFinishedEvent(products); }
}
