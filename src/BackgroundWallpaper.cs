/*
 * Restyles a batch of tk2d tiles: BuildWallpaper sets each child sprite's image and color from the
 * elements table according to the chosen mode, then rebuilds the static sprite batch. Start runs
 * it with the inspector values when bymyself is set; otherwise a caller such as EpisodeComplete
 * invokes it with its own indices.
 */
using UnityEngine;
[System.Serializable]
public class backElement
{
    public Color color;
    public string SpriteName;
}
public class BackgroundWallpaper : MonoBehaviour {
    public backElement[] elements;
    public tk2dStaticSpriteBatcher spriteBatcher;
    public TypeBuildWallpaper typeBuild;
    public int colorIndex;
    public int spriteIndex;
    public bool bymyself = true;
	// Use this for initialization
    void Start()
    {

        if (bymyself)
        {
            BuildWallpaper(typeBuild, colorIndex, spriteIndex);
        }
	}


    /// <summary>
    /// The arguments are stored in the public fields first, because the mode cases read colorIndex
    /// and spriteIndex; any index a mode uses must lie inside elements.
    /// </summary>
    public void BuildWallpaper(TypeBuildWallpaper type, int tcolorIndex, int tspriteIndex)
    {
        typeBuild = type;
        colorIndex = tcolorIndex;
        spriteIndex = tspriteIndex;
        switch (typeBuild)
        {
            // Leaves the tiles as they are and only rebuilds the batch.
            case TypeBuildWallpaper.NoChanges:
                spriteBatcher.Build();
                break;
            case TypeBuildWallpaper.RandomizeSpriteAndColor:
                // Each tile draws its own sprite and its own color independently; Random.Range
                // with int bounds excludes the upper value, so draws stay within 0 to
                // elements.Length - 1.
                tk2dSprite[] sprites = spriteBatcher.GetComponentsInChildren<tk2dSprite>();
                foreach(tk2dSprite sprite in sprites)
                {
                    sprite.spriteId = sprite.GetSpriteIdByName(elements[Random.Range(0, elements.Length)].SpriteName);
                    sprite.color = elements[Random.Range(0, elements.Length)].color;
                }
                spriteBatcher.Build();
            break;
            case TypeBuildWallpaper.RandomOneSpriteOneColor:
                // One draw each, shared by every tile, so the whole wallpaper gets a single random
                // sprite and a single random color.
                int rndSprite = Random.Range(0, elements.Length);
                int rndColor = Random.Range(0, elements.Length);
                
                tk2dSprite[] allSprites = spriteBatcher.GetComponentsInChildren<tk2dSprite>();
                foreach(tk2dSprite item in allSprites)
                {
                    item.spriteId = item.GetSpriteIdByName(elements[rndSprite].SpriteName);
                    item.color = elements[rndColor].color;
                }

                spriteBatcher.Build();
            break;
            // Random sprite per tile, with the fixed color at colorIndex.
            case TypeBuildWallpaper.RandomizeSprite:
                tk2dSprite[] spriteTiles = spriteBatcher.GetComponentsInChildren<tk2dSprite>();
                foreach (tk2dSprite item in spriteTiles)
                {
                    item.spriteId = item.GetSpriteIdByName(elements[Random.Range(0, elements.Length)].SpriteName);
                    item.color = elements[colorIndex].color;
                }
                spriteBatcher.Build();
            break;
            // Fixed sprite at spriteIndex, with a random color per tile.
            case TypeBuildWallpaper.RandomizeColor:
                tk2dSprite[] colorTiles = spriteBatcher.GetComponentsInChildren<tk2dSprite>();
                foreach (tk2dSprite item in colorTiles)
                {
                    item.spriteId = item.GetSpriteIdByName(elements[spriteIndex].SpriteName);
                    item.color = elements[Random.Range(0, elements.Length)].color;
                }
                spriteBatcher.Build();
            break;
            // No randomness: every tile uses spriteIndex and colorIndex; EpisodeComplete, for
            // example, passes the episode number for both.
            case TypeBuildWallpaper.OneSpriteOneColor:
                tk2dSprite[] fixedTiles = spriteBatcher.GetComponentsInChildren<tk2dSprite>();
                foreach (tk2dSprite item in fixedTiles)
                {
                    item.spriteId = item.GetSpriteIdByName(elements[spriteIndex].SpriteName);
                    item.color = elements[colorIndex].color;
                }
                spriteBatcher.Build();
            break;
        }
    }
}
