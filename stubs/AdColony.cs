// Stand-in for the AdColony SDK, a plain stand-in of an ad service: no network is reached and nothing is
// shown. A configured zone has no video, unless a test's own call has made one ready.
using System;
using System.Collections.Generic;

public static class AdColony {
	public delegate void VideoFinishedDelegate (bool ad_was_shown);
	public static VideoFinishedDelegate OnVideoFinished;
	public static int videosReady;
	static HashSet<string> zones = new HashSet<string>();

	public static void Configure (string app_version, string app_id, params string[] zone_ids) {
		zones.UnionWith(zone_ids);
		Console.WriteLine("AdColony configured: " + app_id + ", zones " + string.Join(", ", zone_ids));
	}
	public static bool IsVideoAvailable (string zone_id) { return zones.Contains(zone_id) && videosReady > 0; }
	public static bool ShowVideoAd (string zone_id) {
		if (!IsVideoAvailable(zone_id)) {
			return false;
		}
		videosReady--;
		Console.WriteLine("AdColony video played in " + zone_id);
		if (OnVideoFinished != null) {
			OnVideoFinished(true);
		}
		return true;
	}
}
