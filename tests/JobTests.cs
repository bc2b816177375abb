using Xunit;

/// <summary>
/// The jobs of the game, each played from the start on typed commands.
/// </summary>
public class JobTests
{
	[Fact]
	public void StartReachesPlayAndRollsTheSlab()
	{
		string output = Driver.Play("", "wait 3.1", "tap Play", "wait 0.5", "tap Tutorials(Clone)", "wait 0.5",
			"key LeftArrow", "wait 0.5", "show");
		Assert.Contains("scene PreLoad\nscene MainMenu\nscene Play\n", output);
		string shown = Driver.LastShow(output);
		Assert.Contains("LevelNum text \"LEVEL 1\"", shown);
		Assert.Contains("Steps text \"STEPS 1\"", shown);
		Assert.Contains("HeroSprite clip XRotated at (-0.05, -0.01, -0.50)", shown);
		Assert.DoesNotContain("exception", output);
		Assert.DoesNotContain("error", output);
	}
}
