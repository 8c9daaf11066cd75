/*
 * These tests check the opening screens through separate game processes: the splash handing over
 * to the main menu, the menu buttons, escape, and the sound toggle. Besides the screen dump, they
 * match log lines the game prints, such as sounds, ad calls, OpenURL and volume, often inside the
 * stretch of output between two shows. Every run starts from a fresh prefs folder, so HighScore
 * and the sound state begin at known values unless the prefs text seeds them.
 */
using Xunit;

public class MenuTests {
	[Fact]
	public void SplashOpensTheMainMenuHalfASecondAfterItsAnimation () {
		// The splash is still up at 2.4 s and gone by 2.6 s.
		string[] shows = Host.Shows(Host.Run(Host.Folder(), "wait 2.4", "show", "wait 0.2", "show"));
		// While the splash is up, the camera line ends with "-AudioSource"; once it is gone, the
		// line ends without it.
		Assert.Contains("Main Camera [MainCamera] (0, 0) -AudioSource\nGameManager", shows[0]);
		Assert.NotNull(Host.Line(shows[0], "Splash(Clone)"));
		Assert.Null(Host.Line(shows[1], "Splash(Clone)"));
		Assert.Contains("Main Camera [MainCamera] (0, 0)\n", shows[1]);
		Assert.Equal("HighScoreValue [Untagged] (0, 0) \"0\"", Host.Line(shows[1], "HighScoreValue"));
		Assert.Equal("SoundButton [Untagged] (0, 0) tex=SoundOnButton", Host.Line(shows[1], "SoundButton"));
	}

	[Fact]
	public void MainMenuButtonsWorkAndEscapeGoesBackThenQuits () {
		string output = Host.Run(Host.Folder("HighScore=42"), "wait 3", "show", "click MorefunButonClicked", "click FeedbackButonClicked",
			"click PlayButonClicked", "show", "key escape", "show", "key escape", "show");
		string[] shows = Host.Shows(output);
		Assert.Equal("HighScoreValue [Untagged] (0, 0) \"42\"", Host.Line(shows[0], "HighScoreValue"));
		Assert.Contains("MorefunButonClicked\nsound buttonClick\nChartboost showMoreApps Default\n", output);
		Assert.Contains("FeedbackButonClicked\nsound buttonClick\nOpenURL market://details?id=", output);
		Assert.Contains("PlayButonClicked\nsound buttonClick\n", output);
		Assert.NotNull(Host.Line(shows[1], "CarSelection(Clone)"));
		Assert.NotNull(Host.Line(shows[2], "MainMenu(Clone)"));
		// The second escape quits the game, so the fourth show is never answered and only three
		// shows appear.
		Assert.EndsWith("Application.Quit\n", output);
		Assert.Equal(3, shows.Length);
	}

	[Fact]
	public void SoundToggleMutesEverySoundAndEachScreenShowsItsState () {
		string output = Host.Run(Host.Folder(), "wait 3", "click OnSoundButtonClicked", "show", "click OnSoundButtonClicked", "show",
			"click OnSoundButtonClicked", "click PlayButonClicked", "click Car1Clcked", "wait 8", "click OnPauseButtonClicked", "show",
			"click OnSoundButtonClicked", "show", "click OnPlayButtonClicked");
		string[] shows = Host.Shows(output);
		Assert.Contains("SoundButton [Untagged] (0, 0) tex=SoundOffButton\nvolume 0 ", shows[0]);
		Assert.Contains("SoundButton [Untagged] (0, 0) tex=SoundOnButton\nvolume 1 ", shows[1]);
		Assert.Equal("SoundButton [Untagged] (0, 0) tex=SoundOffButton", Host.Line(shows[2], "SoundButton"));
		Assert.Contains("PlayButonClicked", output.Split("--- show")[2]);
		// Segment 2 covers the muted clicks through to the pause, and none of them prints a sound
		// line.
		Assert.DoesNotContain("sound ", output.Split("--- show")[2]);
		Assert.Contains("SoundButton [Untagged] (0, 0) tex=SoundOnButton", shows[3]);
		Assert.Contains("volume 1 ", shows[3]);
	}
}
