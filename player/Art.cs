// Blank placeholder art and the helpers that put scene objects together in code: one sprite
// collection holding every sprite name the scripts ask for, blank textures, silent clips.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds placeholder scene content in code: one shared sprite collection whose names cover every
/// sprite the scenes ask for, blank textures, fixed-length silent clips, and game objects placed
/// relative to a parent. Sprite turns a sprite name into an index in that collection and throws on
/// an unknown name. Button, Wallpaper and Burst combine Object, Sprite and Collider into larger
/// pieces. Burst also adds BurstLifetime, the other class here, which destroys its object one
/// second after Start.
/// </summary>
static class Art
{
	/// <summary>
	/// Built once, when the type is first used. Every sprite made by Sprite points at this
	/// collection, so a name missing from Names() fails at lookup rather than showing a blank.
	/// </summary>
	public static readonly tk2dSpriteCollectionData Sprites = new tk2dSpriteCollectionData(Names());

	static string[] Names()
	{
		List<string> names = new List<string> {
			"Logo", "Button", "Play", "Levels", "Achievements", "Tutorial", "music", "music_off", "sound", "sound off",
			"Leaderboards", "GameCenter", "BuyFull", "Quit", "Back", "Title", "Pause", "Resume", "Restart",
			"MainMenu", "Menu", "Table", "Buy", "Close", "Star", "StarOff", "FlorStar", "FlorStarOff",
			"Wall01", "Wall02", "Wall03", "Wall04", "LevelTile", "Lock", "Soon", "Land", "Start", "Finish",
			"YellowButton", "YellowBridge", "Teleport", "GreenButton", "GreenBridge", "Glass", "Hero", "Bubble",
			"Hippo", "GumBall", "StarsBoom", "Banner", "AdBanner" };
		// Adds Tutorial_01 through Tutorial_05, the tutorial page names.
		for (int i = 1; i <= 5; i++) names.Add("Tutorial_0" + i);
		// Adds a00 through a11, the same ids that Scenes.AchievementMenu builds with "a" +
		// i.ToString("00").
		for (int i = 0; i < 12; i++) names.Add("a" + i.ToString("00"));
		return names.ToArray();
	}

	public static Texture2D Texture(string name, int width, int height)
	{
		Texture2D t = new Texture2D(width, height);
		t.name = name;
		return t;
	}

	public static Texture2D[] Textures(string prefix, int count)
	{
		Texture2D[] all = new Texture2D[count];
		// Numbering starts at 1: Textures("Episode", 4) gives Episode1 to Episode4, each 64×64.
		for (int i = 0; i < count; i++) all[i] = Texture(prefix + (i + 1), 64, 64);
		return all;
	}

	public static AudioClip[] Clips(string prefix, int count, float seconds)
	{
		AudioClip[] all = new AudioClip[count];
		// Uses the same 1-based naming: Clips("Walk", 3, 0.3f) gives Walk1, Walk2 and Walk3, each
		// 0.3 s long.
		for (int i = 0; i < count; i++) all[i] = new AudioClip(prefix + (i + 1), seconds);
		return all;
	}

	public static GameObject Object(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		// The offset is added to the parent's position at creation time. It is not scaled or
		// rotated by the parent: a parent at (0, 0.3, 0) with y = 0.1 gives world y 0.4. A null
		// parent means the offset is the world position.
		go.transform.position = (parent == null ? Vector3.zero : parent.position) + new Vector3(x, y, z);
		go.transform.parent = parent;
		return go;
	}

	public static tk2dSprite Sprite(string name, Transform parent, string sprite, float x, float y, float z)
	{
		return Sprite<tk2dSprite>(name, parent, sprite, x, y, z);
	}

	public static T Sprite<T>(string name, Transform parent, string sprite, float x, float y, float z) where T : tk2dSprite
	{
		T s = Object(name, parent, x, y, z).AddComponent<T>();
		s.collection = Sprites;
		// IndexOf gives -1 for a name not in the list, and the lookup is case-sensitive: "sound"
		// is found but "Sound" is not.
		s.spriteId = System.Array.IndexOf(Sprites.spriteNames, sprite);
		if (s.spriteId < 0) throw new System.ArgumentException("no placeholder sprite " + sprite);
		return s;
	}

	public static BoxCollider Collider(GameObject go, float width, float height)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		// The box is only 0.1 deep, a flat hit area in the x-y plane.
		box.size = new Vector3(width, height, 0.1f);
		return box;
	}

	/// <summary>
	/// A sprite with a collider and a tk2dButton sending message to target.
	/// </summary>
	public static tk2dButton Button(string name, Transform parent, string sprite, float x, float y, GameObject target, string message)
	{
		// z = -1 sets the button in front of sprites at z 0, nearer the camera at z -20. The
		// collider is always 0.36 × 0.22, whatever sprite is used.
		tk2dSprite s = Sprite(name, parent, sprite, x, y, -1f);
		Collider(s.gameObject, 0.36f, 0.22f);
		tk2dButton b = s.gameObject.AddComponent<tk2dButton>();
		b.targetObject = target;
		b.messageName = message;
		return b;
	}

	public static tk2dTextMesh Text(string name, Transform parent, string text, float x, float y, float z)
	{
		tk2dTextMesh t = Object(name, parent, x, y, z).AddComponent<tk2dTextMesh>();
		t.text = text;
		// Commit is needed so committedText holds the new text; Session.Show prints committedText,
		// not text.
		t.Commit();
		return t;
	}

	public static void Camera()
	{
		Camera cam = Object("Main Camera", null, 0, 0, -20).AddComponent<Camera>();
		// An orthographic size of 1 makes the view 2 units tall, y from -1 to 1. The scene layouts
		// use values such as 0.85 for the top row to fit that range.
		cam.orthographicSize = 1f;
	}

	public static PlatformIndependent OnlyOn(GameObject go, params Platform[] platforms)
	{
		PlatformIndependent p = go.AddComponent<PlatformIndependent>();
		p.WorkOnPlatforms = platforms;
		return p;
	}

	/// <summary>
	/// A wallpaper of four elements over a batcher of a few tile sprites.
	/// </summary>
	public static BackgroundWallpaper Wallpaper(bool byItself, TypeBuildWallpaper type)
	{
		// At z 10, behind everything else the scenes place.
		GameObject go = Object("Wallpaper", null, 0, 0, 10);
		BackgroundWallpaper wall = go.AddComponent<BackgroundWallpaper>();
		wall.bymyself = byItself;
		wall.typeBuild = type;
		wall.elements = new backElement[4];
		Color[] colors = { new Color(1f, 0.8f, 0.8f), new Color(0.8f, 1f, 0.8f), new Color(0.8f, 0.8f, 1f), new Color(1f, 1f, 0.7f) };
		// Each element pairs one tint with one of Wall01 to Wall04, in that order.
		for (int i = 0; i < 4; i++) wall.elements[i] = new backElement { color = colors[i], SpriteName = "Wall0" + (i + 1) };
		wall.spriteBatcher = Object("Batch", go.transform, 0, 0, 0).AddComponent<tk2dStaticSpriteBatcher>();
		// Four Wall01 tiles at x -1.2, -0.4, 0.4 and 1.2 under the batcher object.
		for (int i = 0; i < 4; i++) Sprite("Tile" + i, wall.spriteBatcher.transform, "Wall01", -1.2f + i * 0.8f, 0, 0);
		return wall;
	}

	/// <summary>
	/// A placeholder particle burst: gone a second after it starts.
	/// </summary>
	public static GameObject Burst(string name)
	{
		// The burst is registered as a prefab, so the game spawns copies of it rather than showing
		// this object.
		GameObject go = Sprite(name, null, "StarsBoom", 0, 0, 0).gameObject;
		go.AddComponent<BurstLifetime>();
		Host.MakePrefab(go);
		return go;
	}
}

/// <summary>
/// Ends a placeholder particle burst, as the effect it stands for ends by itself.
/// </summary>
class BurstLifetime : MonoBehaviour
{
	/// <summary>
	/// Removes the object one second after Start, not one second after it is created.
	/// </summary>
	void Start()
	{
		Destroy(gameObject, 1f);
	}
}
