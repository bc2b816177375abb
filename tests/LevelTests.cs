/*
 * Checks there are 75 levels with one solution line each, that each solution's length equals the
 * level's three-star limit, and that replaying it wins the level and saves three stars.
 */
using System.IO;
using Xunit;

/// <summary>
/// Every level replayed from its recorded shortest solution through the Play scene.
/// </summary>
public class LevelTests
{
	[Fact]
	public void EveryLevelIsWonByItsRecordedSolutionInMovesToStar3Steps()
	{
		LevelsData data = new LevelsData();
		Assert.Equal(75, data.landData.Length);
		Assert.Equal(75, File.ReadAllLines(Path.Combine("data", "solutions.txt")).Length);
		for (int level = 0; level < 75; level++)
		{
			Assert.Equal(data.movesToStar3[level], Game.Solution(level).Length);
			Game game = Game.AtLevel(level);
			game.Moves(Game.Solution(level));
			string shown = game.Do("wait 1", "show");
			Assert.True(shown.Contains("LevelNum text \"LEVEL " + (level + 1) + "\" at (-0.60"), "level " + level + " not won:\n" + shown);
			Assert.Contains("Level" + (level + 1) + "=3", game.Saved());
		}
	}
}
