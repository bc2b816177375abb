/*
 * Runs xUnit checks on SaveLoad, Inputer and BackgroundWallpaper through the Host harness. Every
 * test resets Host first, then builds its components. Save tests read the results back through
 * PlayerPrefs keys, input tests feed mouse events or screen sizes, and the wallpaper test inspects
 * each tile after every build mode. Parallel runs are turned off because the tests write to static
 * state such as PlayerPrefs and Screen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Rules that need no scene: saving and unlocking progress, and reading the player's input.
/// </summary>
public class RulesTests
{
	static SaveLoad NewSaveLoad(bool lite)
	{
		Host.Reset(1);
		SaveLoad save = null;
		// The lambda wires Tools into SaveLoad and sets the level count; save is assigned inside
		// it, so it is returned only after Build has run the lambda.
		Host.Build(() =>
		{
			GameObject go = new GameObject("Tools");
			go.AddComponent<AudioSource>();
			Tools tools = go.AddComponent<Tools>();
			tools.LiteVersion = lite;
			save = go.AddComponent<SaveLoad>();
			save.countLevels = 100;
			save.linkTools = tools;
		});
		return save;
	}

	[Fact]
	public void SaveRaisesEachValueOnlyUpwardUnderOneBasedKeys()
	{
		SaveLoad save = NewSaveLoad(false);
		// Index 4 is stored under keys ending in 5. The second save brings more of the first value
		// but less of the second and fourth, so only the first value rises: 2 becomes 3, while 1
		// and 250 are kept.
		save.Save(4, 2, 1, 250);
		save.Save(4, 3, 0, 100);

		Assert.Equal(3, PlayerPrefs.GetInt("Level5"));
		Assert.Equal(1, PlayerPrefs.GetInt("SLevel5"));
		Assert.Equal(250, PlayerPrefs.GetInt("ScoreLevel5"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level4"));
		Assert.Equal(4, save.Load(4).Sum());
		// Episode 0 holds index 4, the only scored level here, so its total is 250.
		Assert.Equal(250, save.LoadQuickScoreCountInEpisode(0));
	}

	[Fact]
	public void LastOpenedLevelIsOnePastTheHighestStarredLevel()
	{
		SaveLoad save = NewSaveLoad(false);
		Assert.Equal(0, save.GetLastOpenedLevel());
		save.Save(0, 1, 0, 10);
		// Starring index 30 moves the last opened level from 1 to 31, even though indices 1 to 29
		// hold no stars.
		save.Save(30, 1, 0, 10);
		Assert.Equal(31, save.GetLastOpenedLevel());
		// A starred level at 74 leaves the result at 31.
		save.Save(74, 1, 0, 10);
		Assert.Equal(31, save.GetLastOpenedLevel());
	}

	[Fact]
	public void LiteEditionStopsAtLevel24()
	{
		SaveLoad save = NewSaveLoad(true);
		save.Save(23, 1, 0, 10);
		Assert.Equal(24, save.GetLastOpenedLevel());
		// The Lite flag caps the result at 24, even for a starred level beyond it.
		save.Save(40, 1, 0, 10);
		Assert.Equal(24, save.GetLastOpenedLevel());
	}

	static Inputer NewInputer()
	{
		Host.Reset(1);
		return new GameObject("Input").AddComponent<Inputer>();
	}

	static Inputer Drag(float dx, float dy)
	{
		Inputer input = NewInputer();
		// Every drag starts at (400, 300), so the offsets are the whole swipe.
		Host.MouseDown(new Vector3(400, 300, 0));
		Host.MouseUp(new Vector3(400 + dx, 300 + dy, 0));
		return input;
	}

	[Theory]
	[InlineData(-100, 0, "left")]
	[InlineData(100, 0, "right")]
	[InlineData(0, 100, "up")]
	[InlineData(0, -100, "down")]
	[InlineData(-30, 30, "up")]
	[InlineData(10, -10, "")]
	[InlineData(0, 11, "up")]
	public void DragsAreSwipesByTheirLargerAxisPastTenPixels(float dx, float dy, string expected)
	{
		Inputer input = Drag(dx, dy);
		// Each set flag adds its name, so two flags at once would form a string that no case
		// expects.
		string seen = (input.left ? "left" : "") + (input.right ? "right" : "") + (input.up ? "up" : "") + (input.down ? "down" : "");
		Assert.Equal(expected, seen);
		Assert.True(input.mouseup);
	}

	[Theory]
	[InlineData(1280, 1024, TypeAspectRatio.ASPECT_5x4)]
	[InlineData(1024, 768, TypeAspectRatio.ASPECT_4x3)]
	[InlineData(960, 640, TypeAspectRatio.ASPECT_3x2)]
	[InlineData(1280, 800, TypeAspectRatio.ASPECT_16x10)]
	[InlineData(1920, 1080, TypeAspectRatio.ASPECT_16x9)]
	[InlineData(1000, 1000, TypeAspectRatio.Unknown)]
	public void ScreenRatiosAreClassed(int width, int height, TypeAspectRatio expected)
	{
		Inputer input = NewInputer();
		Screen.width = width;
		Screen.height = height;
		// The new size is checked only after a frame has run.
		Host.RunFrame();
		Assert.Equal(expected, input.AspectRatio);
	}

	[Fact]
	public void WallpaperIsBuiltInEachMode()
	{
		Host.Reset(3);
		tk2dSpriteCollectionData names = new tk2dSpriteCollectionData("W0", "W1", "W2", "W3");
		BackgroundWallpaper wall = new GameObject("Wallpaper").AddComponent<BackgroundWallpaper>();
		wall.elements = new backElement[4];
		// Red is i/4, so color() below recovers the element index; for example, 0.5 × 4 gives 2.
		for (int i = 0; i < 4; i++) wall.elements[i] = new backElement { SpriteName = "W" + i, color = new Color(i / 4f, 0, 0) };
		wall.spriteBatcher = new GameObject("Batch").AddComponent<tk2dStaticSpriteBatcher>();
		tk2dSprite[] tiles = new tk2dSprite[12];
		for (int i = 0; i < tiles.Length; i++)
		{
			tiles[i] = new GameObject("Tile").AddComponent<tk2dSprite>();
			tiles[i].collection = names;
			tiles[i].transform.parent = wall.spriteBatcher.transform;
		}
		Func<tk2dSprite, int> sprite = t => t.spriteId, color = t => (int)(t.color.r * 4);
		Func<Func<tk2dSprite, int>, int> kinds = f => tiles.Select(f).Distinct().Count();

		// The second argument picks the color element and the third picks the sprite, as the
		// asserted 2 and 3 show.
		wall.BuildWallpaper(TypeBuildWallpaper.OneSpriteOneColor, 2, 3);
		Assert.True(Array.TrueForAll(tiles, t => t.spriteId == 3 && color(t) == 2));
		wall.BuildWallpaper(TypeBuildWallpaper.NoChanges, 0, 0);
		Assert.True(Array.TrueForAll(tiles, t => t.spriteId == 3 && color(t) == 2));
		// The sprites vary while every tile keeps color element 1.
		wall.BuildWallpaper(TypeBuildWallpaper.RandomizeSprite, 1, 0);
		Assert.True(kinds(sprite) > 1 && kinds(color) == 1 && color(tiles[0]) == 1);
		// The colors vary while every tile keeps sprite 2.
		wall.BuildWallpaper(TypeBuildWallpaper.RandomizeColor, 0, 2);
		Assert.True(kinds(color) > 1 && kinds(sprite) == 1 && tiles[0].spriteId == 2);
		wall.BuildWallpaper(TypeBuildWallpaper.RandomizeSpriteAndColor, 0, 0);
		Assert.True(kinds(color) > 1 && kinds(sprite) > 1);
		wall.BuildWallpaper(TypeBuildWallpaper.RandomOneSpriteOneColor, 0, 0);
		Assert.True(kinds(color) == 1 && kinds(sprite) == 1);
	}
}
