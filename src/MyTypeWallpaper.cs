/*
 * Enums listing wallpaper build modes for sprite and color randomization, and four corner
 * alignments.
 */
using UnityEngine;

public enum TypeBuildWallpaper
{
    NoChanges,
    RandomizeSpriteAndColor,
    RandomizeSprite,
    RandomizeColor,
    RandomOneSpriteOneColor,
    OneSpriteOneColor
}

public enum alignPos
{
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight
}
