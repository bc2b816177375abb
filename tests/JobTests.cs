/*
 * Plays the game end to end through the Game driver. Each fact starts fresh sessions, sometimes
 * seeding the prefs file with stars, scores, achievements or a level to load, then sends typed
 * commands and asserts on what they print, on the text "show" prints and on the saved prefs. Scene
 * changes, tweens and animations move on only through "wait", so the waits between commands decide
 * how far the game has run when an assertion reads it. Some facts start further games to compare
 * editions, platforms or a restart on the same prefs file.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The jobs of the game, each played from the start on typed commands.
/// </summary>
public class JobTests
{
	[Fact]
	public void StartReachesPlayAndRollsTheSlab()
	{
		Game game = new Game();
		// The 3.1 seconds let the splash hand over to the menu by itself, and the tutorial page
		// that opens level 1 is tapped so the arrow key counts.
		string output = game.Do("wait 3.1", "tap Play", "wait 0.5", "tap Tutorials(Clone)", "wait 0.5", "key LeftArrow", "wait 0.5");
		// These commands print only scene changes; dropping carriage returns keeps the comparison
		// independent of the platform's line ending.
		Assert.Equal("scene MainMenu\nscene Play\n", output.Replace("\r", ""));
		string shown = game.Show();
		Assert.Contains("LevelNum text \"LEVEL 1\"", shown);
		Assert.Contains("Steps text \"STEPS 1\"", shown);
		// The exact position pins both the stand the single left roll leaves and where its sprite
		// was placed.
		Assert.Contains("HeroSprite clip XRotated at (-0.05, -0.01, -0.50)", shown);
	}

	[Fact]
	public void SplashGrowsTheLogoThenGoesOnByTimeOrClick()
	{
		Game game = new Game();
		// One second into the splash the logo has grown to a scale of 1.5.
		Assert.Contains("Logo sprite Logo size (1.50, 1.50, 1.50)", game.Do("wait 1", "show"));
		// The extra 2.1 seconds make 3.1 in all, so the splash moves on by itself some time after
		// the first second, while a tap on the logo skips the wait at once.
		Assert.Contains("scene MainMenu", game.Do("wait 2.1"));
		Assert.Contains("scene MainMenu", new Game().Do("tap Logo"));
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScenes()
	{
		// With only Level3 saved as won, Play opens level 4, the one after it.
		Game game = Game.WithPrefs("", "Level3=1");
		game.Do("tap Logo", "tap Play", "wait 0.5");
		Assert.Contains("LevelNum text \"LEVEL 4\"", game.Show());
		Assert.Contains("scene LevelSelect", new Game().Do("tap Logo", "tap Levels"));
		Assert.Contains("scene AchievementMenu", new Game().Do("tap Logo", "tap Achievements"));
		// EndsWith checks that quit is the last thing printed after the one-second wait.
		Assert.EndsWith("quit\n", new Game().Do("tap Logo", "wait 0.1", "tap Quit", "wait 1"));
		Assert.EndsWith("quit\n", new Game("--platform OSXPlayer").Do("tap Logo", "wait 0.1", "tap Quit", "wait 1"));
		// Platforms.platform is static, so this reads the platform worked out by the last game
		// made here, the one started with OSXPlayer.
		Assert.Equal(Platform.Mac, Platforms.platform);
	}

	[Fact]
	public void MusicAndSoundButtonsSwitchAndKeepTheLevels()
	{
		Game game = new Game();
		// One tap on each switches both off; the short wait lets the menu song take the new volume
		// before show reads it.
		game.Do("tap Logo", "wait 0.1", "tap Music", "tap Sound", "wait 0.1");
		string shown = game.Show();
		Assert.Contains("Music sprite music_off", shown);
		Assert.Contains("Sound sprite sound off", shown);
		Assert.Contains("audio Tools MenuSong1 volume 0.00", shown);
		// The music line sits directly before the sound line in the prefs file.
		Assert.Contains("musicLevel=0\nsoundLevel=0", game.Saved());
		// A second tap switches them back on: the menu song returns to volume 0.80 and the sound
		// level is saved as 0.5.
		game.Do("tap Music", "tap Sound", "wait 0.1");
		Assert.Contains("Music sprite music at", game.Show());
		Assert.Contains("audio Tools MenuSong1 volume 0.80", game.Show());
		Assert.Contains("soundLevel=0.5", game.Saved());
		// The pause menu inside a level carries the same Music switch.
		Game paused = Game.AtLevel(1);
		paused.Do("tap Pause", "tap Music", "wait 0.1");
		Assert.Contains("Music sprite music_off", paused.Show());
	}

	[Fact]
	public void TutorialPagesTurnOnTapThenClose()
	{
		Game game = new Game();
		game.Do("tap Logo", "tap Tutorial");
		// The main menu's Play button is hidden while tutorial pages show.
		Assert.DoesNotContain("Play sprite", game.Show());
		// Pages Tutorial_01 to Tutorial_05 appear in turn, one tap each; after the fifth tap and a
		// short wait the overlay is gone and the menu is back.
		for (int page = 1; page <= 5; page++)
		{
			Assert.Contains("Tutorials(Clone) sprite Tutorial_0" + page, game.Show());
			game.Do("tap Tutorials(Clone)");
		}
		game.Do("wait 0.1");
		Assert.DoesNotContain("Tutorials(Clone)", game.Show());
		Assert.Contains("Play sprite Play", game.Show());
		Game paused = Game.AtLevel(1);
		// Five taps also close a tutorial opened from the pause menu, which leaves the pause menu
		// on screen.
		paused.Do("tap Pause", "tap Tutorial", "tap Tutorials(Clone)", "tap Tutorials(Clone)", "tap Tutorials(Clone)", "tap Tutorials(Clone)", "tap Tutorials(Clone)", "wait 0.1");
		Assert.Contains("Resume sprite Resume", paused.Show());
	}

	[Fact]
	public void EpisodeCardsShowTotalsUnlockAndScroll()
	{
		// Worked totals for the first episode card: scores 250 + 100 give 350, and stars 3 + 1
		// special + 1 give 5.
		Game game = Game.WithPrefs("", "Level1=3", "SLevel1=1", "ScoreLevel1=250", "Level25=1", "ScoreLevel25=100");
		game.Do("tap Logo", "tap Levels", "wait 0.1");
		string shown = game.Show();
		Assert.Contains("ScoreCount text \"350\" at (0.00", shown);
		Assert.Contains("StarsCount text \"5\" at (0.00", shown);
		// Cards sit 1.40 apart: with level 25 won the second card has no lock, the third is locked
		// and the fourth shows Soon.
		Assert.DoesNotContain("Lock sprite Lock at (1.40", shown);
		Assert.Contains("Lock sprite Lock at (2.80", shown);
		Assert.Contains("Soon sprite Soon at (4.20", shown);
		// A swipe or an arrow key scrolls one card; the 1.2-second waits let the scroll finish.
		game.Do("swipe left", "wait 1.2");
		Assert.Contains("EpisodeName text \"EPISODE 2\"", game.Show());
		// EPISODE02 is the locked third card; tapping it keeps the cards on screen and opens no
		// grid, so no Level00 tile appears.
		game.Do("key LeftArrow", "wait 1.2", "tap EPISODE02", "wait 0.1");
		Assert.Contains("EpisodeName text \"EPISODE 3\"", game.Show());
		Assert.DoesNotContain("Level00", game.Show());
		game.Do("key RightArrow", "wait 1.2");
		Assert.Contains("EpisodeName text \"EPISODE 2\"", game.Show());
		Assert.Contains("scene MainMenu", game.Do("tap Back"));
	}

	[Fact]
	public void LevelGridShowsStarsLocksAndOpensLevels()
	{
		Game game = Game.WithPrefs("", "Level1=2", "SLevel1=1");
		game.Do("tap Logo", "tap Levels", "wait 0.1", "tap EPISODE00", "wait 0.1");
		string shown = game.Show();
		// With two stars and one special star saved for level 1, its tile at x -0.8 shows Star03
		// lit and Star04 not.
		Assert.Matches("Star03 sprite Star at \\(-0.8", shown);
		Assert.DoesNotMatch("Star04 sprite Star at \\(-0.8", shown);
		// Level 2 shows its number as playable while level 3 has none and a lock at (0.00, 0.60).
		Assert.Contains("Number text \"2\" at (-0.40", shown);
		Assert.DoesNotContain("Number text \"3\"", shown);
		Assert.Contains("Locked sprite Lock at (0.00, 0.60", shown);
		game.Do("tap Back", "wait 0.1");
		Assert.Contains("EPISODE00", game.Show());
		// Tile names count from 00, so Level01 opens level 2.
		game.Do("tap EPISODE00", "wait 0.1", "tap Level01", "wait 0.5");
		Assert.Contains("LevelNum text \"LEVEL 2\"", game.Show());

		// The lite edition goes from Levels straight to a level grid with the full-version banner
		// on top; Back returns to the main menu.
		Game lite = Game.WithPrefs("--lite", "Level25=1");
		lite.Do("tap Logo", "tap Levels", "wait 0.1");
		Assert.Contains("Level00 sprite LevelTile", lite.Show());
		Assert.Contains("FullVersionBanner(Clone)", lite.Show());
		Assert.Contains("scene MainMenu", lite.Do("tap Back"));
		// With --gardevo added the banner is not shown.
		Game gardevo = Game.WithPrefs("--lite --gardevo", "Level25=1");
		gardevo.Do("tap Logo", "tap Levels", "wait 0.1");
		Assert.DoesNotContain("FullVersionBanner(Clone)", gardevo.Show());
	}

	[Fact]
	public void PlayingRollsBySwipesAndShowsTheHud()
	{
		Game game = Game.AtLevel(1);
		game.Do("swipe right", "wait 0.8", "swipe up", "wait 0.8", "wait 5");
		string shown = game.Show();
		Assert.Contains("Steps text \"STEPS 2\"", shown);
		// The regex allows either 292 or 293; with two steps the third HUD star is lit and the
		// fourth stays off.
		Assert.Matches("Score text \"SCORE 29[23]\"", shown);
		Assert.Contains("HudStar03 sprite Star at", shown);
		Assert.Contains("HudStar04 sprite StarOff", shown);
		Assert.Contains("HeroSprite clip Flat", shown);
	}

	[Fact]
	public void StarTilesAreCollectedAndFallingRestarts()
	{
		Game game = Game.AtLevel(8);
		// One roll up on index 8 lands on a star tile: the hippo says YUMMI and the fourth HUD
		// star lights.
		game.Moves("U");
		game.Do("wait 3");
		string shown = game.Show();
		Assert.Contains("Star sprite FlorStar", shown);
		Assert.Contains("StarOff sprite FlorStarOff", shown);
		Assert.Contains("Say text \"YUMMI\"", shown);
		Assert.Contains("HudStar04 sprite Star at", shown);
		// Two left rolls leave the land, which restarts the level: steps return to 0, the floor
		// star is back and the fourth HUD star goes off again.
		game.Moves("LL");
		game.Do("wait 1");
		shown = game.Show();
		Assert.Contains("Steps text \"STEPS 0\"", shown);
		Assert.DoesNotContain("StarOff sprite FlorStarOff", shown);
		Assert.Contains("HudStar04 sprite StarOff", shown);
	}

	[Fact]
	public void WinningSavesShowsThePopupAndGoesOn()
	{
		Game game = Game.AtLevel(2, "", "Level11=3", "SLevel11=2", "Level12=2");
		// Solutions come from data/solutions.txt, one line per level index, each letter a move
		// played by Moves.
		game.Moves(Game.Solution(2));
		game.Do("wait 0.6");
		string shown = game.Show();
		// LevelNum at x -0.60 marks the win popup; once the popup is left, the next level's
		// LevelNum reads at -1.20.
		Assert.Contains("LevelNum text \"LEVEL 3\" at (-0.60", shown);
		Assert.Matches("Score text \"SCORE 29\\d\"", shown);
		// At 0.6 seconds the popup has lit its first star but not the third; the first tap reveals
		// the rest up to the fourth, which stays off, and the second tap goes on.
		Assert.Contains("WinStar1 sprite Star ", shown);
		Assert.Contains("WinStar3 sprite StarOff", shown);
		game.Do("tap LevelWin(Clone)", "wait 0.1");
		Assert.Contains("WinStar3 sprite Star ", game.Show());
		Assert.Contains("WinStar4 sprite StarOff", game.Show());
		// The win saves three stars for level 3 and achievement a8.
		Assert.Contains("Level3=3", game.Saved());
		Assert.Contains("a8=1", game.Saved());
		game.Do("tap LevelWin(Clone)", "wait 0.5");
		Assert.Contains("LevelNum text \"LEVEL 4\" at (-1.20", game.Show());

		Game again = Game.AtLevel(2);
		again.Moves(Game.Solution(2));
		// Restart from the win popup resets steps and removes the popup; Menu from it leads to
		// level select.
		again.Do("wait 1", "tap Restart", "wait 0.5");
		Assert.Contains("Steps text \"STEPS 0\"", again.Show());
		Assert.DoesNotContain("LevelWin", again.Show());
		again.Moves(Game.Solution(2));
		Assert.Contains("scene LevelSelect", again.Do("wait 1", "tap Menu"));

		// Index 24 is the last level of the first episode, so after the popup's two taps the
		// episode-end scene opens.
		Game last = Game.AtLevel(24);
		last.Moves(Game.Solution(24));
		Assert.Contains("scene EpisodeEnd", last.Do("wait 3", "tap LevelWin(Clone)", "tap LevelWin(Clone)"));
	}

	[Fact]
	public void PauseMenuStopsTheClockAndLeads()
	{
		Game game = Game.AtLevel(1);
		game.Do("wait 2", "tap Pause");
		string shown = game.Show();
		// Pausing hides the step count and the Pause button and shows the six buttons.
		Assert.DoesNotContain("Steps text", shown);
		Assert.DoesNotContain("Pause sprite", shown);
		foreach (string button in new[] { "Resume", "Restart", "Levels", "MainMenu", "Tutorial", "Music" })
			Assert.Contains(button + " sprite", shown);
		// The score is read right after resuming; five seconds spent paused must leave it
		// unchanged.
		string score = Regex.Match(game.Do("tap Resume", "show"), "SCORE \\d+").Value;
		game.Do("tap Pause", "wait 5", "tap Resume");
		Assert.Contains(score, game.Show());
		Assert.Contains("scene Play", game.Do("tap Pause", "tap Restart"));
		Assert.Contains("scene LevelSelect", Game.AtLevel(1).Do("tap Pause", "tap Levels"));
		Assert.Contains("scene MainMenu", Game.AtLevel(1).Do("tap Pause", "tap MainMenu"));
	}

	[Fact]
	public void TutorialLevelsWaitUntilTheirPageIsTapped()
	{
		// Unlike AtLevel, no tutorial page is tapped, so the first DownArrow on index 6 is held
		// back while page 2 shows; only after the tap does a move count.
		Game game = Game.WithPrefs("", "loadlevel=6");
		game.Do("tap Logo", "send Menu HardRestartLevel", "wait 0.5", "key DownArrow", "wait 0.8");
		Assert.Contains("Tutorials(Clone) sprite Tutorial_02", game.Show());
		game.Do("tap Tutorials(Clone)", "wait 0.5", "key DownArrow", "wait 0.8");
		Assert.Contains("Steps text \"STEPS 1\"", game.Show());
	}

	[Fact]
	public void HippoSaysTheLevelNameYummiAndAchievements()
	{
		// Index 1 opens with the hippo naming the level; winning index 0 makes it announce
		// achievement a00 with its icon.
		Game game = Game.AtLevel(1);
		Assert.Contains("Say text \"SWEET ROAD\"", game.Show());
		Game star = Game.AtLevel(8);
		star.Moves("U");
		star.Do("wait 3");
		Assert.Contains("Say text \"YUMMI\"", star.Show());
		Game first = Game.AtLevel(0);
		first.Moves(Game.Solution(0));
		string shown = first.Do("wait 1", "show");
		Assert.Contains("Say text \"ACHIEVEMENT\"", shown);
		Assert.Contains("AchievementIcon sprite a00", shown);
	}

	[Fact]
	public void EpisodeCompleteShowsTotalsAndBursts()
	{
		// Level 24 starts with two stars and 50 points, level 25 with three stars and 100 points,
		// and index 24, level 25, is loaded.
		Game end = Game.WithPrefs("", "Level25=3", "ScoreLevel25=100", "Level24=2", "ScoreLevel24=50", "loadlevel=24");
		end.Do("tap Logo", "send Menu HardRestartLevel", "wait 0.5");
		end.Moves(Game.Solution(24));
		end.Do("wait 3", "tap LevelWin(Clone)", "tap LevelWin(Clone)", "wait 1.1");
		string shown = end.Show();
		Assert.Contains("EpisodeText text \"EPISODE 1 COMPLETE!\"", shown);
		Assert.Matches("StarsCount text \"[56]\"", shown);
		// The score must lie in the 300s, which fits 50 plus a new level 25 score near 290 rather
		// than the stored 100.
		Assert.Matches("ScoreCount text \"SCORE 3\\d\\d\"", shown);
		Assert.Contains("StarsBoom(Clone)", shown);
		Assert.Contains("scene LevelSelect", end.Do("tap EpisodeComplete"));
	}

	[Fact]
	public void AchievementsScreenUnlocksEarnedTiles()
	{
		// Only achievements a0 and a8 are saved.
		Game game = Game.WithPrefs("", "a0=1", "a8=1");
		game.Do("tap Logo", "tap Achievements", "wait 0.1");
		string shown = game.Show();
		Assert.Contains("Achievementa00 sprite a00 at", shown);
		Assert.DoesNotContain("Locka00", shown);
		Assert.DoesNotContain("Locka08", shown);
		// Unearned tiles are drawn at half alpha with a lock; earned ones have no lock.
		Assert.Contains("Achievementa01 sprite a01 color RGBA(1.00, 1.00, 1.00, 0.50)", shown);
		Assert.Contains("Locka01 sprite Lock", shown);
		Assert.Contains("Captiona07 text \"PERFECT EPISODE\"", shown);
		Assert.Contains("scene MainMenu", game.Do("tap Back"));
	}

	[Fact]
	public void PlaylistsFollowMenusAndLevels()
	{
		Game game = new Game();
		game.Do("tap Logo", "wait 0.1");
		Assert.Contains("audio Tools MenuSong1", game.Show());
		// The menu list reaches MenuSong2 within 60 seconds; the Play scene starts its own list at
		// PlaySong1 and moves on within 45.
		game.Do("wait 60");
		Assert.Contains("audio Tools MenuSong2", game.Show());
		game.Do("tap Play", "wait 0.1");
		Assert.Contains("audio Tools PlaySong1", game.Show());
		game.Do("wait 45");
		Assert.Contains("audio Tools PlaySong2", game.Show());
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		Game first = Game.AtLevel(0);
		first.Moves(Game.Solution(0));
		// The taps lead back to the main menu, where Music is switched off; the next game reads
		// that, level 2's unlock, the stars and a00 from the same file.
		first.Do("wait 1", "tap Menu", "tap Back", "tap Back", "tap Music");
		Game again = new Game("", first.Prefs);
		again.Do("tap Logo", "wait 0.1");
		Assert.Contains("Music sprite music_off", again.Show());
		again.Do("tap Levels", "wait 0.1", "tap EPISODE00", "wait 0.1");
		Assert.Contains("Number text \"2\"", again.Show());
		Assert.Contains("Star03 sprite Star at (-0.8", again.Show());
		again.Do("tap Back", "wait 0.1", "tap Back", "tap Achievements", "wait 0.1");
		Assert.DoesNotContain("Locka00", again.Show());
		// A third game on the same file counts 3 stars on the first episode card.
		Assert.Contains("StarsCount text \"3\"", new Game("", first.Prefs).Do("tap Logo", "tap Levels", "wait 0.1", "show"));
	}

	[Fact]
	public void FullVersionBannerPulsesClosesAndBuys()
	{
		Game game = Game.WithPrefs("--lite", "Level25=1");
		game.Do("tap Logo", "wait 0.1");
		Assert.Contains("BuyFull sprite", game.Show());
		game.Do("tap Levels", "wait 1");
		// The patterns accept a size window, since the pulse keeps changing the gumball and banner
		// star sizes.
		Assert.Matches("GumBall sprite GumBall size \\(0\\.[45]", game.Show());
		Assert.Matches("BannerStar1 sprite Star size \\((9\\d|10\\d|110)\\.", game.Show());
		game.Do("tap FullVersionBanner(Clone)", "wait 0.1");
		Assert.DoesNotContain("FullVersionBanner", game.Show());
		// The banner closes by a tap on itself, by MenuButton, or by Buy, which also prints the
		// link it opens.
		game.Do("tap Back", "tap Levels", "wait 0.1", "tap MenuButton", "wait 0.1");
		Assert.DoesNotContain("FullVersionBanner", game.Show());
		string bought = game.Do("tap Back", "tap Levels", "wait 0.1", "tap Buy", "wait 0.1");
		Assert.Contains("open url https://store.example.com/puzzle-full", bought);
		Assert.DoesNotContain("FullVersionBanner", game.Show());
		// The full edition has no Buy button.
		Assert.DoesNotContain("BuyFull sprite", new Game().Do("tap Logo", "wait 0.1", "show"));
	}

	[Fact]
	public void GameCenterSignsInPostsWinsAndShowsBoards()
	{
		Game game = Game.WithPrefs("--platform IPhonePlayer", "loadlevel=0");
		// On the iPhone platform the first tap signs the player in and both lists print empty
		// before any win.
		string output = game.Do("tap Logo", "tap Leaderboards", "tap GameCenterAchievements");
		Assert.Contains("GameCenter: player signed in\nGameCenter: leaderboards (AllTime): \nGameCenter: achievements: \n", output);
		// Winning index 0 posts its score to e01, 0 to e04 and a00 as complete; Table on the popup
		// then lists the e01 score.
		output = game.Do("send Menu HardRestartLevel", "wait 0.5", "tap Tutorials(Clone)", "wait 0.5") + game.Moves(Game.Solution(0));
		Assert.Matches("GameCenter: score 29\\d to puzzle.e01", output);
		Assert.Contains("GameCenter: score 0 to puzzle.e04", output);
		Assert.Contains("GameCenter: achievement puzzle.a00 100%", output);
		Assert.Matches("GameCenter: leaderboard puzzle.e01 \\(AllTime\\): 29\\d", game.Do("wait 1", "tap Table"));
		output = game.Do("tap Menu", "tap Back", "tap Back", "tap Leaderboards", "tap GameCenterAchievements");
		Assert.Matches("puzzle.e01 29\\d", output);
		Assert.Contains("achievements: puzzle.a00", output);

		// On the default desktop platform both buttons are absent and no line of this service is
		// printed.
		string desktop = new Game().Do("tap Logo", "wait 0.1", "show");
		Assert.DoesNotContain("Leaderboards", desktop);
		Assert.DoesNotContain("GameCenterAchievements", desktop);
		Assert.DoesNotContain("GameCenter:", desktop);
	}

	[Fact]
	public void ScreenHelpersFollowTheScreen()
	{
		Game game = new Game();
		game.Do("tap Logo", "wait 0.1");
		Assert.Contains("Quit sprite Quit at (1.50, 1.00", game.Show());
		// At 1024×768 the title switches texture, the menu scales to 0.85 and Quit moves in to x
		// 1.33; the loading background covers the whole screen.
		game.Do("screen 1024 768", "wait 0.1");
		string shown = game.Show();
		Assert.Contains("Title sprite Title texture TitleFrame", shown);
		Assert.Contains("scale (0.85, 0.85, 0.85)", shown);
		Assert.Contains("Quit sprite Quit at (1.33, 1.00", shown);
		Assert.Contains("gui texture LoadingBackground (0, 0, 1024, 768)", game.Do("tap Levels", "show"));
		// At 960×640 the ad plane is 64 pixels high at y 576, so 576 + 64 reaches the bottom edge
		// at 640.
		game.Do("screen 960 640", "tap Back", "tap Play", "wait 0.5");
		shown = game.Show();
		Assert.Contains("gui texture AdPlane (0, 576, 960, 64)", shown);
		Assert.Matches("gui box \"FPS: \\d+\"", shown);
		Assert.Contains("Tile0 sprite Wall0", shown);
	}

	[Fact]
	public void LiteEditionAddsAndRemovesTheAdBanner()
	{
		Game game = new Game("--lite");
		game.Do("tap Logo", "wait 0.1");
		Assert.Contains("AdBanner(Clone) sprite AdBanner", game.Show());
		// Sending DestroyADS to Tools removes the lite edition's banner; the full edition never
		// shows it.
		game.Do("send Tools DestroyADS", "wait 0.1");
		Assert.DoesNotContain("AdBanner", game.Show());
		Assert.DoesNotContain("AdBanner", new Game().Do("tap Logo", "wait 0.1", "show"));
	}

	[Fact]
	public void TextureAnimationsLoopPlayOnceAndFade()
	{
		Game game = new Game();
		game.Do("tap Logo", "wait 0.05");
		// Two title frames 0.05 seconds apart must differ, so the title animation runs by itself.
		string before = Regex.Match(game.Show(), "Title sprite Title texture (\\w+)").Groups[1].Value;
		game.Do("wait 0.05");
		Assert.NotEqual(before, Regex.Match(game.Show(), "Title sprite Title texture (\\w+)").Groups[1].Value);
		// Shine has no texture until PlayAnimation; 0.1 seconds later it is on frames 2 to 4, and
		// a second later it rests on frame 6.
		Assert.Contains("Shine at", game.Show());
		Assert.DoesNotContain("Shine texture", game.Show());
		game.Do("send Shine PlayAnimation", "wait 0.1");
		Assert.Matches("Shine texture ShineFrame[2-4]", game.Show());
		game.Do("wait 1");
		Assert.Contains("Shine texture ShineFrame6", game.Show());

		Game level = Game.AtLevel(1);
		// LevelName starts transparent; ActivateInOut plus two seconds reads alpha 0.50.
		Assert.Contains("LevelName text \"LEVEL\" color RGBA(1.00, 1.00, 1.00, 0.00)", level.Show());
		level.Do("send LevelName ActivateInOut", "wait 2");
		Assert.Contains("LevelName text \"LEVEL\" color RGBA(1.00, 1.00, 1.00, 0.50)", level.Show());
	}
}
