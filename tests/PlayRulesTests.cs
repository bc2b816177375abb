/*
 * Checks the slab's rules on hand-built grids. OnGrid opens index 1 so Logic exists, writes the
 * grid, start stand and a Stand finish into index 1 of the live LevelsData and sends LoadLevel.
 * Moves are read back through Logic's public fields; the static logic field holds the last game's
 * Logic.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the Play scene rests on, played on small grids put in place of level 2's data.
/// </summary>
public class PlayRulesTests
{
	/// <summary>
	/// Attribute arguments must be constants, so stands travel as ints and are cast back.
	/// </summary>
	const int S = (int)HeroStand.Stand, F = (int)HeroStand.Flat, X = (int)HeroStand.XRotated;

	/// <summary>
	/// A grid of land, the start footprint at (x, y) in the given stand, the finish in a far corner.
	/// </summary>
	static int[,] Land(int rows, int cols, int x, int y, HeroStand stand)
	{
		int[,] grid = new int[rows, cols];
		for (int i = 0; i < rows; i++)
			for (int j = 0; j < cols; j++)
				grid[i, j] = 1;
		Footprint(grid, x, y, stand, 2);
		grid[rows - 1, cols - 2] = 3;
		grid[rows - 1, cols - 1] = -3;
		return grid;
	}

	/// <summary>
	/// The code goes on (x, y) and its negative on the other covered cells: Stand adds (x, y+1),
	/// XRotated (x-1, y), Flat both plus (x-1, y+1); callers must leave room for them.
	/// </summary>
	static void Footprint(int[,] grid, int x, int y, HeroStand stand, int code)
	{
		grid[x, y] = code;
		if (stand != HeroStand.XRotated) grid[x, y + 1] = -code;
		if (stand != HeroStand.Stand) grid[x - 1, y] = -code;
		if (stand == HeroStand.Flat) grid[x - 1, y + 1] = -code;
	}

	static Logic logic;

	static Game OnGrid(int[,] grid, HeroStand start)
	{
		Game game = Game.AtLevel(1);
		logic = GameObject.Find("Logic").GetComponent<Logic>();
		logic.linkLevelsData.landData[1] = grid;
		logic.linkLevelsData.standStart[1] = start;
		logic.linkLevelsData.standFinish[1] = HeroStand.Stand;
		// LoadLevel reads the replaced data; the wait lets the level build.
		game.Do("send Logic LoadLevel", "wait 0.5");
		return game;
	}

	static string Where() { return logic.currentHeroX + "," + logic.currentHeroY + "," + logic.currentHeroStand; }

	[Theory]
	[InlineData(S, 'D', "7,5,Flat")]
	[InlineData(S, 'U', "4,5,Flat")]
	[InlineData(S, 'R', "5,7,Stand")]
	[InlineData(S, 'L', "5,3,Stand")]
	[InlineData(F, 'D', "6,5,Stand")]
	[InlineData(F, 'U', "3,5,Stand")]
	[InlineData(F, 'R', "5,7,XRotated")]
	[InlineData(F, 'L', "5,4,XRotated")]
	[InlineData(X, 'D', "7,5,XRotated")]
	[InlineData(X, 'U', "3,5,XRotated")]
	[InlineData(X, 'R', "5,6,Flat")]
	[InlineData(X, 'L', "5,3,Flat")]
	public void EachStandRollsByTheMoveTable(int stand, char move, string expected)
	{
		// Example: a Stand at (5,5) covers columns 5 and 6, and R puts it at column 7, still
		// Stand.
		Game game = OnGrid(Land(11, 12, 5, 5, (HeroStand)stand), (HeroStand)stand);
		game.Moves(move.ToString());
		Assert.Equal(expected, Where());
		Assert.Equal(1, logic.steps);
	}

	[Theory]
	[InlineData(S, 0, 1, "L")]
	[InlineData(S, 1, 3, "R")]
	[InlineData(F, 1, 1, "U")]
	[InlineData(F, 2, 2, "RR")]
	[InlineData(X, 1, 1, "U")]
	[InlineData(X, 2, 2, "D")]
	public void RollingOffTheEdgeOrIntoAHoleRestarts(int stand, int x, int y, string moves)
	{
		// A Stand at (0,1) rolled L would start at column -1, off the grid, so it restarts at the
		// start with 0 steps.
		int[,] grid = Land(5, 6, x, y, (HeroStand)stand);
		grid[2, 5] = 0;
		grid[3, 5] = 0;
		grid[4, 2] = 0;
		Game game = OnGrid(grid, (HeroStand)stand);
		game.Moves(moves);
		Assert.Equal(x + "," + y + "," + (HeroStand)stand, Where());
		Assert.Equal(0, logic.steps);
	}

	[Fact]
	public void YellowButtonRaisesItsBridgeOnlyWhenEveryCoveredCellIsAButton()
	{
		// The first R covers (1,2), plain, and (1,3), a button, so nothing is built; two more
		// reach (1,6) and (1,7), both buttons, which builds (3,8) alone, and it stays after
		// leaving.
		int[,] grid = Land(4, 12, 1, 0, HeroStand.Stand);
		grid[1, 3] = 12;
		grid[1, 4] = 1;
		grid[1, 6] = 12;
		grid[1, 7] = 12;
		grid[3, 8] = -12;
		grid[3, 9] = -11;
		Game game = OnGrid(grid, HeroStand.Stand);
		game.Moves("R");
		Assert.True(logic.createdLand[3, 8] == null);
		game.Moves("RR");
		Assert.Equal("landG0308", logic.createdLand[3, 8].name);
		Assert.True(logic.createdLand[3, 9] == null);
		game.Moves("R");
		Assert.Equal("landG0308", logic.createdLand[3, 8].name);
	}

	[Fact]
	public void GreenButtonTogglesItsBridgeForEachCoveredButtonCell()
	{
		// Landing on 31 builds (3,8); two 32 cells toggle (3,9) twice, leaving it unbuilt; passing
		// back over 31 removes (3,8).
		int[,] grid = Land(4, 12, 1, 0, HeroStand.Stand);
		grid[1, 4] = 31;
		grid[1, 6] = 32;
		grid[1, 7] = 32;
		grid[3, 8] = -31;
		grid[3, 9] = -32;
		Game game = OnGrid(grid, HeroStand.Stand);
		game.Moves("RR");
		Assert.Equal("landB0308", logic.createdLand[3, 8].name);
		Assert.True(logic.createdLand[3, 9] == null);
		game.Moves("R");
		Assert.True(logic.createdLand[3, 9] == null);
		game.Moves("LL");
		Assert.True(logic.createdLand[3, 8] == null);
	}

	[Theory]
	[InlineData(S, 3, 3, "R", "6,8,Stand")]
	[InlineData(F, 3, 4, "R", "6,9,XRotated")]
	[InlineData(F, 2, 6, "D", "6,9,Stand")]
	[InlineData(X, 4, 4, "R", "7,8,Flat")]
	[InlineData(X, 2, 6, "D", "7,9,XRotated")]
	public void TeleportPutsTheSamePartOfTheSlabOnTheTarget(int stand, int x, int y, string move, string expected)
	{
		// A Stand at (3,3) rolled R has its second cell on 24, so that cell lands on (6,9):
		// 6,8,Stand.
		int[,] grid = Land(9, 12, x, y, (HeroStand)stand);
		grid[3, 6] = 24;
		grid[6, 9] = -24;
		Game game = OnGrid(grid, (HeroStand)stand);
		game.Moves(move);
		game.Do("wait 0.5");
		Assert.Equal(expected, Where());
	}

	[Fact]
	public void GlassGivesWayOnlyUnderAFlatSlabWhollyOnGlass()
	{
		// XRotated at (3,2) rests half on each glass row and holds; the next R lays a Flat wholly
		// on glass, which restarts the level.
		int[,] grid = Land(6, 8, 1, 0, HeroStand.Stand);
		for (int j = 2; j < 6; j++)
		{
			grid[2, j] = 4;
			grid[3, j] = 5;
		}
		Game game = OnGrid(grid, HeroStand.Stand);
		string start = Regex.Match(game.Show(), "HeroSprite .*").Value;
		game.Moves("DR");
		Assert.Equal("3,2,XRotated", Where());
		game.Moves("R");
		Assert.Equal("1,0,Stand", Where());
		Assert.Equal(start, Regex.Match(game.Show(), "HeroSprite .*").Value);
		Assert.Equal(0, logic.steps);
		Assert.Equal("GS", logic.createdLand[3, 4].name);
	}

	[Fact]
	public void StarsCountStepsAgainstTheLevelsLimitsAndAtMostTwoStarTiles()
	{
		// Steps at movesToStar3 give 3 stars, one more 2, at movesToStar2 2, one more 1; steps
		// reset before the replay.
		Game game = Game.AtLevel(6);
		logic = GameObject.Find("Logic").GetComponent<Logic>();
		int three = logic.linkLevelsData.movesToStar3[6], two = logic.linkLevelsData.movesToStar2[6];
		foreach (int[] stepsAndStars in new[] { new[] { three, 3 }, new[] { three + 1, 2 }, new[] { two, 2 }, new[] { two + 1, 1 } })
		{
			logic.steps = stepsAndStars[0];
			Assert.Equal(stepsAndStars[1], logic.GetCollectedStars());
		}
		logic.steps = 0;
		game.Moves(Game.Solution(6));
		Assert.Equal(2, logic.GetCollectedSpecialStars());
		Assert.Contains("Level7=3\nSLevel7=2\n", game.Saved());
		Assert.Contains("a1=1", game.Saved());
	}

	[Fact]
	public void AWinEarnsEveryAchievementWhoseRuleItMeets()
	{
		// Each of Level1 to Level25 gets three stars and two special stars.
		string[] prefs = new string[50];
		for (int n = 1; n <= 25; n++)
		{
			prefs[2 * n - 2] = "Level" + n + "=3";
			prefs[2 * n - 1] = "SLevel" + n + "=2";
		}
		Game game = Game.AtLevel(9, "", prefs);
		game.Moves(Game.Solution(9));
		string saved = game.Saved();
		foreach (int earned in new[] { 1, 2, 7, 8, 9, 10 })
			Assert.Contains("a" + earned + "=1", saved);
		foreach (int not in new[] { 0, 3, 11 })
			Assert.DoesNotContain("a" + not + "=", saved);
	}

	/// <summary>
	/// The trailing space keeps StarOff lines from counting.
	/// </summary>
	static int LitStars(string shown) { return Regex.Matches(shown, "WinStar\\d sprite Star ").Count; }

	[Fact]
	public void WinPopupRevealsStarsOneByOneAndTheFirstTapSkipsAhead()
	{
		Game game = Game.AtLevel(6);
		game.Moves(Game.Solution(6).Substring(0, 5));
		// Anything but D is sent as an up move; the later waits count from this last move.
		game.Do("key " + (Game.Solution(6)[5] == 'D' ? "DownArrow" : "UpArrow"), "wait 0.55");
		Assert.DoesNotContain("LevelWin(Clone)", game.Show());
		game.Do("wait 0.3");
		Assert.Equal(0, LitStars(game.Show()));
		game.Do("wait 0.5");
		Assert.Equal(1, LitStars(game.Show()));
		game.Do("wait 0.4");
		Assert.Equal(2, LitStars(game.Show()));
		Assert.Equal("", game.Do("tap LevelWin(Clone)", "wait 0.1"));
		Assert.Equal(5, LitStars(game.Show()));
		Assert.Contains("GumBall sprite GumBall at", game.Show());
		game.Do("tap LevelWin(Clone)", "wait 0.1");
		Assert.Contains("LevelNum text \"LEVEL 8\"", game.Show());
	}

	[Fact]
	public void HippoShowsEachQueuedPhraseOnceYummiBriefly()
	{
		Game game = Game.AtLevel(1);
		HippoComment hippo = GameObject.Find("Hippo").GetComponent<HippoComment>();
		hippo.SayHello("HELLO");
		hippo.SayHello("YUMMI");
		hippo.SayHello("HELLO");
		hippo.SayHello("LAST");
		string seen = "";
		for (int i = 0; i < 20; i++)
		{
			game.Do("wait 0.5");
			// A text is added only when it differs from the last sample, so the repeated HELLO
			// never showing again leaves each phrase once.
			if (!seen.EndsWith(hippo.txt2d.committedText + " ")) seen += hippo.txt2d.committedText + " ";
		}
		Assert.Equal("SWEET ROAD HELLO YUMMI LAST ", seen);
		game.Do("wait 4");
		Assert.False(hippo.txt2d.renderer.enabled);
	}

	[Fact]
	public void EpisodesAndLevelsOpenOnThePreviousLastLevel()
	{
		Game game = Game.WithPrefs("", "Level25=1", "Level50=1");
		// With levels 25 and 50 won, episode 3 shows only level 1 numbered and episode 4 none.
		game.Do("tap Logo", "tap Levels", "wait 0.1", "key LeftArrow", "wait 1.2", "key LeftArrow", "wait 1.2", "tap EPISODE02", "wait 0.1");
		string shown = game.Show();
		Assert.Contains("EpisodeName text \"EPISODE 3\"", shown);
		Assert.Contains("Number text \"1\"", shown);
		Assert.DoesNotContain("Number text \"2\"", shown);
		game.Do("tap Back", "wait 0.1", "key LeftArrow", "wait 1.2", "tap EPISODE03", "wait 0.1");
		Assert.Contains("EpisodeName text \"EPISODE 4\"", game.Show());
		Assert.DoesNotContain("Number text", game.Show());
	}
}
