/*
 * These tests drive the game in its own process through Host: they pass the splash, open the car
 * screen from the main menu, and compare the dump that each "show" command prints. Every test
 * starts from a fresh folder whose prefs text seeds saved values such as GamesPlayed and
 * JewelCount. Commands run strictly in the order given, so a wait decides which screen or popup is
 * open when the next click or show arrives. The assertions match exact dump lines (name, tag,
 * position, then text or texture), so any change to the dump format breaks them.
 */
using Xunit;

public class CarSelectionTests {
	[Fact]
	public void CarSelectionShowsSavedValuesAndACarOpensLoadingThenThatCar () {
		// "wait 3" lets the splash hand over to the main menu before Play is clicked; MenuTests
		// shows that handover between 2.4 and 2.6 s.
		string output = Host.Run(Host.Folder("GamesPlayed=3\nJewelCount=7"), "wait 3", "click PlayButonClicked", "show", "click Car2Clcked", "show", "wait 8", "show");
		string[] shows = Host.Shows(output);
		Assert.Contains("SmashCost [Untagged] (0, 0) \"10\"\nInvisibleCost [Untagged] (0, 0) \"10\"", shows[0]);
		Assert.Contains("GamesPlayedValue [Untagged] (0, 0) \"3\"\nGemsValue [GemsValue] (0, 0) \"7\"", shows[0]);
		Assert.Contains("Car1 [Untagged] (-300, 100)\nCar2 [Untagged] (-100, 100)\nCar3 [Untagged] (100, 100)\nCar4 [Untagged] (300, 100)\n", shows[0]);
		// Line matches by prefix, so null here means no dumped object name starts with "Lock".
		Assert.Null(Host.Line(shows[0], "Lock"));
		// Segment 1 runs from the first show to the second, so it holds what clicking Car2
		// printed: an interstitial request that found no ad, and the two "Video Not Available"
		// lines around the button sound.
		Assert.Contains("Chartboost showInterstitial Default: NoAdFound\nVideo Not Available\nsound buttonClick\nVideo Not Available\n", output.Split("--- show")[1]);
		Assert.NotNull(Host.Line(shows[1], "Loading(Clone)"));
		// Eight seconds carries the loading screen through to gameplay, and the player texture
		// follows the chosen car: Car2 gives player2.
		Assert.Equal("Player [Player] (0, -400) tex=player2", Host.Line(shows[2], "Player"));
	}

	[Fact]
	public void PowerUpsEquipWithEnoughGemsUnequipWithARefundAndInfoPopupsOpenAndClose () {
		// With 15 gems, Smash costs 10 and leaves 5, so the 10-gem Invisible equip fails with
		// NotEnoughCoinsPopup and spends nothing.
		string output = Host.Run(Host.Folder("JewelCount=15"), "wait 3", "click PlayButonClicked", "click SmashPowerUpClcked", "show",
			"click InvisiblePowerUpClcked", "show", "wait 1.6", "show", "click SmashPowerUpClcked", "click InvisiblePowerUpClcked", "show",
			"click InvisiblePowerUpClcked", "show", "click SmashInfoClicked", "click InvisibleInfoClicked", "show",
			"click SmashInfoPopupCloseInvoker", "click InvisibleInfoPopupCloseInvoker", "wait 0.6", "show");
		string[] shows = Host.Shows(output);
		Assert.Contains("SmashEquip [Untagged] (0, 0) \"UnEquip\"\nInvisibleEquip [Untagged] (0, 0) \"Equip\"", shows[0]);
		Assert.Equal("GemsValue [GemsValue] (0, 0) \"5\"", Host.Line(shows[0], "GemsValue"));
		Assert.NotNull(Host.Line(shows[1], "NotEnoughCoinsPopup"));
		Assert.Equal("GemsValue [GemsValue] (0, 0) \"5\"", Host.Line(shows[1], "GemsValue"));
		Assert.Contains("Video Not Available", output.Split("--- show")[2]);
		Assert.Null(Host.Line(shows[2], "NotEnoughCoinsPopup"));
		// Smash is unequipped for a refund (5 → 15) and Invisible is then equipped (15 → 5); note
		// that the two labels differ in case, "UnEquip" and "Unequip".
		Assert.Contains("SmashEquip [Untagged] (0, 0) \"Equip\"\nInvisibleEquip [Untagged] (0, 0) \"Unequip\"", shows[3]);
		Assert.Equal("GemsValue [GemsValue] (0, 0) \"5\"", Host.Line(shows[3], "GemsValue"));
		// Unequipping Invisible refunds its 10 gems: 5 → 15.
		Assert.Equal("GemsValue [GemsValue] (0, 0) \"15\"", Host.Line(shows[4], "GemsValue"));
		Assert.Contains("SmashInfoPopup [Untagged] (0, 0)\nInvisibleInfoPopup", shows[5]);
		Assert.DoesNotContain("InfoPopup", shows[6]);
	}

	[Fact]
	public void FreeGemsWithoutAVideoOpenTheNoVideoPopupForTwoSeconds () {
		string[] shows = Host.Shows(Host.Run(Host.Folder(), "wait 3", "click PlayButonClicked", "click GetFreeCoinsClicked", "show", "wait 1.9", "show", "wait 0.2", "show"));
		Assert.NotNull(Host.Line(shows[0], "NoVideoPopup"));
		Assert.NotNull(Host.Line(shows[1], "NoVideoPopup"));
		// The popup is still open at 1.9 s and gone by 2.1 s, and with no video no gems are added.
		Assert.Null(Host.Line(shows[2], "NoVideoPopup"));
		Assert.Equal("GemsValue [GemsValue] (0, 0) \"0\"", Host.Line(shows[2], "GemsValue"));
	}

	[Fact]
	public void LoadingFillsItsBarThenOpensGameplayAndEscapeGoesBack () {
		// Escape during loading returns to the car screen; the second Car1 click then starts a
		// fresh load.
		string[] shows = Host.Shows(Host.Run(Host.Folder(), "wait 3", "click PlayButonClicked", "click Car1Clcked", "key escape", "show",
			"click Car1Clcked", "wait 1", "show", "wait 7", "show"));
		Assert.NotNull(Host.Line(shows[0], "CarSelection(Clone)"));
		float value = float.Parse(Host.Line(shows[1], "ProgressBar").Split("value=")[1]);
		// One second into loading, the bar's value lies between 0.01 and 0.2; it takes eight
		// seconds for gameplay to replace the loading screen.
		Assert.InRange(value, 0.01f, 0.2f);
		Assert.Null(Host.Line(shows[2], "Loading(Clone)"));
		Assert.NotNull(Host.Line(shows[2], "Gameplay(Clone)"));
	}
}
