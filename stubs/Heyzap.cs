// Stand-in of the Heyzap ad SDK, which is an outside service and is not rebuilt: start records the
// publisher id, an interstitial prints what it shows. No network.
using System;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	public static string publisherId;

	public static void start (string publisherId, int options) { HeyzapAds.publisherId = publisherId; }
}

public static class HZInterstitialAd {
	public static void show (string tag) { Console.WriteLine ("Heyzap: interstitial shown for " + tag); }
}
