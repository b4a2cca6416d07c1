// Stand-in of the Chartboost ad SDK, which is an outside service and is not rebuilt: caching marks a
// location cached, has... tells whether it is, show... prints what it shows and clears it. No network.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public override string ToString () { return name; }
	}

	public static class CBExternal {
		public static bool initialized;
		public static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation> (), moreApps = new HashSet<CBLocation> ();

		public static void init () { initialized = true; }
		public static bool hasInterstitial (CBLocation location) { return interstitials.Contains (location); }
		public static void cacheInterstitial (CBLocation location) { interstitials.Add (location); }
		public static bool hasMoreApps (CBLocation location) { return moreApps.Contains (location); }
		public static void cacheMoreApps (CBLocation location) { moreApps.Add (location); }

		public static void showMoreApps (CBLocation location) {
			moreApps.Remove (location);
			Console.WriteLine ("Chartboost: more apps shown at " + location);
		}
	}

	public static class Chartboost {
		public static void showInterstitial (CBLocation location) {
			CBExternal.interstitials.Remove (location);
			Console.WriteLine ("Chartboost: interstitial shown at " + location);
		}
	}
}
