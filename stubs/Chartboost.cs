// Stand-in for the Chartboost SDK, a plain stand-in of an ad service: no network is reached and nothing is
// shown. A requested interstitial or rewarded video fails to load (NoAdFound), unless a test's own call has
// made a rewarded video ready.
using System;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public override string ToString () { return name; }
	}

	public static class Chartboost {
		public static int rewardedVideosReady;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void cacheInterstitial (CBLocation location) { Console.WriteLine("Chartboost cacheInterstitial " + location); }
		public static void cacheMoreApps (CBLocation location) { Console.WriteLine("Chartboost cacheMoreApps " + location); }
		public static void showMoreApps (CBLocation location) { Console.WriteLine("Chartboost showMoreApps " + location); }
		public static void showInterstitial (CBLocation location) {
			Console.WriteLine("Chartboost showInterstitial " + location + ": " + CBImpressionError.NoAdFound);
			if (didFailToLoadInterstitial != null) {
				didFailToLoadInterstitial(location, CBImpressionError.NoAdFound);
			}
		}
		public static void showRewardedVideo (CBLocation location) {
			Console.WriteLine("Chartboost showRewardedVideo " + location);
			if (rewardedVideosReady > 0) {
				rewardedVideosReady--;
				if (didCompleteRewardedVideo != null) {
					didCompleteRewardedVideo(location, 10);
				}
			} else if (didFailToLoadRewardedVideo != null) {
				didFailToLoadRewardedVideo(location, CBImpressionError.NoAdFound);
			}
		}
	}
}
