// Stand-in for the market's licence server: it always answers that the app is not licensed.
using System;

public static class LicenseServer
{
	public static void checkAccess(Action<bool> answer) { answer(false); }
}
