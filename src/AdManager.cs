/*
 * Wires up two ad networks for the game. Start configures AdColony with one zone, caches a
 * Chartboost interstitial and more-apps page, and then hooks three Chartboost callbacks, so the
 * callbacks are live only after Start has run. Other screens call the static show methods
 * directly, without a reference to this component. A failed interstitial load falls back to an
 * AdColony video. Rewarded-video outcomes are passed by SendMessage to whichever object is tagged
 * CarSelectionScreen.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {
	private const string AppId = "YOUR_ADCOLONY_APP_ID";
	private const string ZoneId = "YOUR_ADCOLONY_ZONE_ID";
	private string ChartboostAppId = "YOUR_CHARTBOOST_APP_ID";
	private string ChartboostAppSignture = "YOUR_CHARTBOOST_APP_SIGNATURE";

	void Awake () {
	}

	void Start () {
		Initialize();
		//cross promo initialize
		InitializeChartBoost();
		// A failed interstitial is replaced by an AdColony video, and rewarded-video results are
		// forwarded to the car selection panel.
		ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		ChartboostSDK.Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}
	public void Initialize() {
		AdColony.Configure("version:1.0,store:google", AppId, new string[] {ZoneId});
		AdColony.OnVideoFinished = OnVideoFinished;
	}
	/// <summary>
	/// Checks zone availability before showing, and returns whether a video was actually started so
	/// callers can tell when nothing played.
	/// </summary>
	public static bool PlayAdcolonyVideoAd() {
		if( AdColony.IsVideoAvailable(ZoneId)) {
			Debug.Log("Play AdColony Video");
			AdColony.ShowVideoAd(ZoneId);
			return true;
		} else {
			Debug.Log("Video Not Available");
			return false;
		}
	}
	private void OnVideoNotFound()
	{
		Debug.Log("OnVideoNotFound");
	}
	private void OnVideoFinished(bool ad_was_shown)
	{
		Debug.Log("On Video Finished");
	}

	//cross promo
	private void InitializeChartBoost() {
		// Caching at start lets the later show calls for the Default location display content
		// already loaded.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		ChartboostSDK.Chartboost.cacheMoreApps(ChartboostSDK.CBLocation.Default);
	}
	public static void showCBInterstitial() {
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}
	public static void showMoreApps() {
		ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
	}
	public static void showRewardedVideo () {
		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
	}

	private void didFailToLoadRewardedVideo(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
		// The selection panel is looked up by tag when the callback fires, so it must be the
		// loaded panel at that moment for CarSelection.NoVideoAvailable to run.
		GameObject.FindGameObjectWithTag("CarSelectionScreen").SendMessage("NoVideoAvailable");
	}
	
	private void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward) {
		// The reward amount from the SDK is not used; CarSelection.GiveReward adds its own fixed
		// amount.
		GameObject.FindGameObjectWithTag("CarSelectionScreen").SendMessage("GiveReward");
	}

	private void didFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
		PlayAdcolonyVideoAd();
	}
}
