using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// Every level replayed from its recorded shortest solution through the Play scene.
/// </summary>
public class LevelTests
{
	static readonly Dictionary<char, string> keys = new Dictionary<char, string> {
		{ 'U', "key UpArrow" }, { 'D', "key DownArrow" }, { 'L', "key LeftArrow" }, { 'R', "key RightArrow" } };

	[Fact]
	public void EveryLevelIsWonByItsRecordedSolutionInMovesToStar3Steps()
	{
		string[] solutions = File.ReadAllLines(Path.Combine("data", "solutions.txt"));
		LevelsData data = new LevelsData();
		Assert.Equal(75, solutions.Length);
		Assert.Equal(75, data.landData.Length);
		for (int level = 0; level < 75; level++)
		{
			Assert.Equal(data.movesToStar3[level], solutions[level].Length);
			string prefs = Path.GetTempFileName();
			File.WriteAllText(prefs, "loadlevel=" + level + "\n");
			List<string> commands = new List<string> { "tap Logo", "send Menu HardRestartLevel", "wait 0.4", "tap Tutorials(Clone)", "wait 0.4" };
			foreach (char move in solutions[level])
			{
				commands.Add(keys[move]);
				commands.Add("wait 0.8");
			}
			commands.Add("wait 1");
			commands.Add("show");
			string shown = Driver.LastShow(Driver.PlayWithPrefs(prefs, "", commands.ToArray()));
			Assert.True(shown.Contains("LevelNum text \"LEVEL " + (level + 1) + "\" at (-0.60"), "level " + level + " not won:\n" + shown);
			Assert.Contains("Level" + (level + 1) + "=3", File.ReadAllText(prefs));
		}
	}
}
