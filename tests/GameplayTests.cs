/*
 * These tests play whole runs in the game process and keep one Host open across several runs, so
 * they can check what carries between runs and what resets: level speed, equipped power-ups, high
 * score and saved prefs. Start passes the splash, opens the car screen and types any car-screen
 * commands, such as equipping a power-up. Play then clicks a car and polls in 0.1 s steps until
 * gameplay shows. Because of that polling, a run's start time is only known to within about 0.1 s,
 * so positions read through X and Y are checked against ranges rather than exact values.
 */
using System.Linq;
using Xunit;
using static Host;

public class GameplayTests {
	static Host Start (string folder, params string[] carScreen) {
		Host host = new Host(folder);
		// The car-screen commands run only after these two, because the power-up buttons exist
		// only once Play has opened the car screen.
		host.Type("wait 3", "click PlayButonClicked");
		host.Type(carScreen);
		return host;
	}

	[Fact]
	public void RunStartShowsBoughtPowerUpsAndTheCarAndSavesGemsAndGamesPlayed () {
		// Equipping Smash spends 10 of the 15 gems, and starting the run saves GamesPlayed 4 → 5
		// together with the 5 gems left.
		using (Host host = Start(Folder("GamesPlayed=4\nJewelCount=15"), "click SmashPowerUpClcked")) {
			string show = host.Play("Car3Clcked");
			Assert.Equal("PowerSmash [Untagged] (0, 0) tex=powerSmashActive", Line(show, "PowerSmash"));
			Assert.Equal("PowerInvisible [Untagged] (0, 0) tex=powerInvisibleInactive", Line(show, "PowerInvisible"));
			Assert.Equal("Player [Player] (0, -400) tex=player3", Line(show, "Player"));
			Assert.Equal("GemsValue [GemsValue] (0, 0) \"5\"", Line(show, "GemsValue"));
			Assert.Equal("prefs GamesPlayed=5 JewelCount=5", Line(show, "prefs"));
		}
	}

	[Fact]
	public void RoadScrollsAndLoopsAndEachLevelSpeedsUpFromLevelOneInEveryRun () {
		using (Host host = Start(Folder())) {
			string start = host.Play("Car1Clcked");
			string second = host.Show("wait 1");
			Assert.InRange(Y(Line(second, "Road3")), 1010, 1015);
			// At level one the road moves about 10 units in one second.
			Assert.InRange(Y(Line(start, "Road1")) - Y(Line(second, "Road1")), 9.9f, 10.1f);
			Assert.InRange(int.Parse(Line(second, "DistanceValue").Split('"')[1]), 14, 17);
			// Four seconds in, the run is at level two: over one second the road moves about 12
			// units and an enemy about 120.
			string level2 = host.Show("wait 3");
			string later = host.Show("wait 1");
			Assert.InRange(Y(Line(level2, "Road1")) - Y(Line(later, "Road1")), 11.9f, 12.1f);
			Assert.InRange(Y(Line(level2, "EnemyCar")) - Y(Line(later, "EnemyCar")), 119, 121);

			// A crash, then a tap, returns to the car screen, and the next run must begin again at
			// level one.
			host.Type("touch Player Enemy", "click OnGameOverTapped");
			host.Play("Car1Clcked");
			string first = host.Show("wait 3.05");
			string next = host.Show("wait 0.15");
			// About 15 units in 0.15 s is roughly 100 per second, which is slower than level two's
			// 120, so the speed was reset.
			Assert.InRange(Y(Line(first, "EnemyCar")) - Y(Line(next, "EnemyCar")), 14, 16);
			level2 = host.Show("wait 1");
			later = host.Show("wait 1");
			Assert.InRange(Y(Line(level2, "Road1")) - Y(Line(later, "Road1")), 11.9f, 12.1f);
		}
	}

	[Fact]
	public void SteeringMovesThePlayerWhileHeldAndKeepsItBetweenMinXAndMaxX () {
		using (Host host = Start(Folder())) {
			host.Play("Car1Clcked");
			// Holding left for one second moves the player about 200 units from x = 0.
			float x = X(Line(host.Show("click OnLeftButtonPressed", "wait 1", "click OnLeftButtonReleased"), "Player"));
			Assert.InRange(x, -205, -195);
			// After the button is released the player stays where it is.
			Assert.Equal(x, X(Line(host.Show("wait 1"), "Player")));
			// A second left hold would reach about -400 but stops at -250, and three seconds to
			// the right stops at 250.
			Assert.Equal(-250, X(Line(host.Show("click OnLeftButtonPressed", "wait 1", "click OnLeftButtonReleased"), "Player")));
			Assert.Equal(250, X(Line(host.Show("click OnRightButtonPressed", "wait 3", "click OnRightButtonReleased"), "Player")));
		}
	}

	[Fact]
	public void EnemiesObstaclesAndJewelsSpawnFasterPastLevelFourAndTheBoundaryRemovesAllButJewels () {
		using (Host host = Start(Folder())) {
			host.Play("Car1Clcked");
			// At 7 s there are exactly 2 enemies, 1 obstacle, 1 jewel and no invisibility
			// power-up.
			string show = host.Show("wait 7");
			Assert.Equal(2, Lines(show, "EnemyCar").Count());
			Assert.Single(Lines(show, "Obstacle"));
			Assert.Single(Lines(show, "Jewel"));
			Assert.Null(Line(show, "Powerup_Invisible"));
			Assert.True(Y(Line(show, "EnemyCar")) < 600);
			// The Boundary removes one enemy and the obstacle that leave it, but the jewel stays.
			show = host.Show("part Boundary Enemy", "part Boundary Jewel", "part Boundary Obstacle");
			Assert.Single(Lines(show, "EnemyCar"));
			Assert.Single(Lines(show, "Jewel"));
			Assert.Null(Line(show, "Obstacle"));

			// At 60 s at least 25 enemies are present, which shows faster spawning past level
			// four, while jewels stay between 1 and 3.
			show = host.Show("wait 53");
			Assert.InRange(Lines(show, "Jewel").Count(), 1, 3);
			Assert.True(Lines(show, "EnemyCar").Count() >= 25);
		}
	}

	[Fact]
	public void TouchingAJewelRemovesItAndAddsAGemWithASound () {
		using (Host host = Start(Folder("JewelCount=3"))) {
			host.Play("Car1Clcked");
			Assert.NotNull(Line(host.Show("wait 6.1"), "Jewel"));
			string show = host.Show("touch Player Jewel");
			Assert.Null(Line(show, "Jewel"));
			Assert.Equal("GemsValue [GemsValue] (0, 0) \"4\"", Line(show, "GemsValue"));
			// printed holds only the text printed before this show, so the pickup sound must come
			// from the touch.
			Assert.Contains("sound gemPickupEffect", host.printed);
		}
	}

	[Fact]
	public void TappingAnEnemyDestroysItOnlyWhileSmashIsEquipped () {
		using (Host host = Start(Folder("JewelCount=10"), "click SmashPowerUpClcked")) {
			host.Play("Car1Clcked");
			Assert.NotNull(Line(host.Show("wait 3.1"), "EnemyCar"));
			Assert.Null(Line(host.Show("click OnCarClick"), "EnemyCar"));
			// In the next run the same click leaves the enemy in place, so Smash does not carry
			// into a run it was not equipped for.
			host.Type("wait 3", "touch Player Enemy", "click OnGameOverTapped");
			host.Play("Car1Clcked");
			Assert.NotNull(Line(host.Show("wait 3.1", "click OnCarClick"), "EnemyCar"));
		}
	}

	[Fact]
	public void InvisibilityFadesThePlayerAndIgnoresEnemiesForSixSeconds () {
		using (Host host = Start(Folder("JewelCount=10"), "click InvisiblePowerUpClcked")) {
			host.Play("Car1Clcked");
			Assert.DoesNotContain("-UITexture", Line(host.Show("wait 6.1"), "Powerup_Invisible"));
			string show = host.Show("touch Player Powerup_Invisible", "wait 0.5");
			// Picking the power-up up adds the "-UITexture" suffix to its line and fades the
			// player to alpha 0.3.
			Assert.EndsWith("-UITexture", Line(show, "Powerup_Invisible"));
			Assert.EndsWith("alpha=0.3", Line(show, "Player"));
			show = host.Show("touch Player Enemy", "wait 2.4");
			// At 2.9 s after pickup, touching an enemy opens no game-over popup.
			Assert.Null(Line(show, "GameOverPopup"));
			Assert.EndsWith("alpha=0.3", Line(show, "Player"));
			// At about 3.05 s the alpha is climbing back, and by 6.55 s the line ends at the
			// texture with no alpha.
			Assert.InRange(float.Parse(Line(host.Show("wait 0.15"), "Player").Split("alpha=")[1]), 0.4f, 0.99f);
			Assert.EndsWith("tex=player1", Line(host.Show("wait 3.5"), "Player"));
			// Once the effect is over, touching an enemy ends the run and sets the time scale to
			// 0.
			show = host.Show("touch Player Enemy");
			Assert.NotNull(Line(show, "GameOverPopup"));
			Assert.Contains("timeScale 0", show);
		}
	}

	[Fact]
	public void ACrashStopsTheRunSavesAHigherScoreAndTappingOpensTheCarScreen () {
		using (Host host = Start(Folder("JewelCount=3"))) {
			host.Play("Car1Clcked");
			// The distance read at 6 s is the score that the crash should save as the high score.
			string distance = Line(host.Show("wait 6"), "DistanceValue").Split('"')[1];
			string show = host.Show("touch Player Enemy");
			Assert.Contains("sound dyingEffect\nChartboost showInterstitial", host.printed);
			Assert.NotNull(Line(show, "CrashEffect [Untagged] (0, -400)"));
			Assert.NotNull(Line(show, "GameOverPopup"));
			// The crash saves GamesPlayed 1 and the new HighScore, and leaves JewelCount at 3.
			Assert.Contains("timeScale 0\nprefs GamesPlayed=1 HighScore=" + distance + " JewelCount=3", show);
			// With the time scale at 0, the road does not move during the wait.
			Assert.Equal(Line(show, "Road1"), Line(host.Show("wait 1"), "Road1"));
			show = host.Show("click OnGameOverTapped");
			Assert.NotNull(Line(show, "CarSelection(Clone)"));
			Assert.Contains("timeScale 1", show);

			host.Play("Car1Clcked");
			// This crash comes earlier, at 5.1 s, so its distance is lower, and the trailing space
			// in the check proves HighScore kept the old value exactly.
			show = host.Show("wait 5.1", "touch Player Obstacle");
			Assert.NotNull(Line(show, "GameOverPopup"));
			Assert.Contains("HighScore=" + distance + " ", show);
		}
	}

	[Fact]
	public void PauseStopsTheRunAndItsPopupResumesGoesHomeOrReplays () {
		using (Host host = Start(Folder())) {
			host.Play("Car1Clcked");
			string show = host.Show("wait 1", "click OnPauseButtonClicked");
			Assert.NotNull(Line(show, "PausePopup"));
			Assert.Contains("Chartboost showInterstitial", host.printed);
			Assert.Contains("timeScale 0", show);
			string paused = host.Show("wait 3");
			// While paused, the distance stays frozen and no enemy appears, even past the 3.1 s by
			// which other runs show one.
			Assert.Equal(Line(show, "DistanceValue"), Line(paused, "DistanceValue"));
			Assert.Null(Line(paused, "EnemyCar"));
			show = host.Show("click OnPlayButtonClicked", "wait 1");
			Assert.Null(Line(show, "PausePopup"));
			Assert.NotEqual(Line(paused, "DistanceValue"), Line(show, "DistanceValue"));
			show = host.Show("click OnPauseButtonClicked", "click OnReplayButtonClicked");
			Assert.Equal("DistanceValue [DistanceValue] (0, 0) \"0\"", Line(show, "DistanceValue"));
			// Replay resets the distance, restores the time scale and counts one more game played.
			Assert.Contains("timeScale 1\nprefs GamesPlayed=2", show);
			Assert.NotNull(Line(host.Show("click OnPauseButtonClicked", "click OnHomeButtonClicked"), "MainMenu(Clone)"));

			host.Type("click PlayButonClicked");
			host.Play("Car1Clcked");
			// After a crash, the pause button opens no pause popup.
			Assert.Null(Line(host.Show("wait 3.1", "touch Player Enemy", "click OnPauseButtonClicked"), "PausePopup"));
		}
	}

	[Fact]
	public void GemsHighScoreAndGamesPlayedOutlastARestart () {
		// A second process reuses this folder, so anything that survives must come from the saved
		// prefs file.
		string folder = Folder();
		string distance;
		using (Host host = Start(folder)) {
			host.Play("Car1Clcked");
			distance = Line(host.Show("wait 6.1", "touch Player Jewel", "touch Player Enemy"), "DistanceValue").Split('"')[1];
		}
		string[] shows = Shows(Run(folder, "wait 3", "show", "click PlayButonClicked", "show"));
		Assert.Equal("HighScoreValue [Untagged] (0, 0) \"" + distance + "\"", Line(shows[0], "HighScoreValue"));
		// The one jewel picked up and the one game played both survive the restart.
		Assert.Equal("GemsValue [GemsValue] (0, 0) \"1\"", Line(shows[1], "GemsValue"));
		Assert.Equal("GamesPlayedValue [Untagged] (0, 0) \"1\"", Line(shows[1], "GamesPlayedValue"));
	}
}
