// Stand-in for the AdBuddiz ad plugin's binding. No ad network here: it records the publisher key,
// the caching and each ad shown.
public static class AdBuddizBinding
{
	public static string publisherKey;
	public static bool adsCached;
	public static int adsShown;

	public static void SetAndroidPublisherKey (string key) { publisherKey = key; }

	public static void CacheAds () { adsCached = true; }

	public static void ShowAd () { adsShown++; }

	internal static void Reset ()
	{
		publisherKey = null;
		adsCached = false;
		adsShown = 0;
	}
}
