using System;
using System.IO;
using ChartboostSDK;
using Xunit;

/// <summary>
/// The one test that plays in this process, since only a test's own call may make an ad ready.
/// </summary>
[Collection("in process")]
public class AdTests {
	[Fact]
	public void ReadyAdsPlayReportBackAndRewardTenGems () {
		Directory.SetCurrentDirectory(Host.Folder("JewelCount=15"));
		AdColony.videosReady = 1;
		Chartboost.rewardedVideosReady = 1;
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Program.Run(new StringReader("wait 3\nclick PlayButonClicked\nclick SmashPowerUpClcked\nclick GetFreeCoinsClicked\nshow\nkey escape\nclick PlayButonClicked\nshow\n"));
		} finally {
			Console.SetOut(console);
		}
		string text = output.ToString();
		string[] shows = Host.Shows(text);
		Assert.Contains("AdColony configured: YOUR_ADCOLONY_APP_ID, zones YOUR_ADCOLONY_ZONE_ID\nChartboost cacheInterstitial Default\nChartboost cacheMoreApps Default\n", text);
		Assert.Contains("Chartboost showInterstitial Default: NoAdFound\nPlay AdColony Video\nAdColony video played in YOUR_ADCOLONY_ZONE_ID\nOn Video Finished\n", text);
		Assert.Equal("GemsValue [GemsValue] (0, 0) \"15\"", Host.Line(shows[0], "GemsValue"));
		Assert.Contains("prefs JewelCount=25\n", text);
		Assert.Null(Host.Line(shows[0], "NoVideoPopup"));
		// The gems spent on an equip that is left unplayed are not lost with the reward.
		Assert.Equal("GemsValue [GemsValue] (0, 0) \"25\"", Host.Line(shows[1], "GemsValue"));
	}
}
