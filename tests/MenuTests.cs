using Xunit;

public class MenuTests {
	[Fact]
	public void SplashOpensTheMainMenuHalfASecondAfterItsAnimation () {
		string[] shows = Host.Shows(Host.Run(Host.Folder(), "wait 2.4", "show", "wait 0.2", "show"));
		Assert.Contains("Main Camera [MainCamera] (0, 0) -AudioSource\nGameManager", shows[0]);
		Assert.NotNull(Host.Line(shows[0], "Splash(Clone)"));
		Assert.Null(Host.Line(shows[1], "Splash(Clone)"));
		Assert.Contains("Main Camera [MainCamera] (0, 0)\n", shows[1]);
		Assert.Equal("HighScoreValue [Untagged] (0, 0) \"0\"", Host.Line(shows[1], "HighScoreValue"));
		Assert.Equal("SoundButton [Untagged] (0, 0) tex=SoundOnButton", Host.Line(shows[1], "SoundButton"));
	}
}
