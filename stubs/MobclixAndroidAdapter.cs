// Stand-in for the Mobclix ad service: there are no ads here to hide.
public static class MobclixAndroidAdapter
{
	public static void HideAllAd() { }
}
