/*
 * Rescales tk2d sprites to sizes set per aspect ratio: Update reads the current ratio from the
 * shared Tools input and gives each element the scale listed for that ratio.
 */
using UnityEngine;
[System.Serializable]
public class AspectRatioVector
{
    public TypeAspectRatio aspectRatio;
    public Vector3 scale;
}
[System.Serializable]
public class ResizeElement
{
    public tk2dSprite gameElement;
    public AspectRatioVector[] RatioScale;
    /// <summary>
    /// Returns the first entry whose ratio matches; with no match the result is Vector3.zero, which
    /// shrinks the sprite out of sight.
    /// </summary>
    public Vector3 GetScaleByAspectRatio(TypeAspectRatio type)
    {
        for (int i = 0; i < RatioScale.Length; i++)
        {
            if (RatioScale[i].aspectRatio == type)
            {
                return RatioScale[i].scale;
            }
        }
        return Vector3.zero;
    }
}

public class AspectRatioResizer : MonoBehaviour {
    public ResizeElement[] elements;
    private Tools linkTools;
    private TypeAspectRatio oldARatio = TypeAspectRatio.None;
    // Use this for initialization
    void Start () {
        linkTools = GameObject.Find("Tools").GetComponent<Tools>();
    }

    void Update()
    {
        // No element is rescaled while the ratio equals oldARatio.
        if (oldARatio == linkTools.input.AspectRatio)
        {
            return;
        }
        for (int i = 0; i < elements.Length; i++)
        {
            elements[i].gameElement.scale = elements[i].GetScaleByAspectRatio(linkTools.input.AspectRatio);
        }
    }

}
