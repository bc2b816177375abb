/*
 * Fills the achievement screen once at start: a slot whose saved value is 1 loses its lock sprite,
 * other slots are dimmed to half alpha, and slot i shows string i.
 */
using UnityEngine;

public class AchievementMenu : MonoBehaviour {
    public tk2dSprite[] aSprite;
    public tk2dSprite[] aSpriteLock;
    public tk2dTextMesh[] aText;
    private Tools linkTools;
    // Use this for initialization
    void Start()
    {
        linkTools = GameObject.Find("Tools").GetComponent<Tools>();

        // aSpriteLock and aText are read with the same index i, so each needs at least
        // aSprite.Length entries.
        for (int i = 0; i < aSprite.Length; i++)
        {
            if (linkTools.saveload.LoadAchievement(i) == 1)
            {
                Destroy(aSpriteLock[i].gameObject);
            }
            else
            {
                aSprite[i].color = new Color(1, 1, 1, 0.5f);
            }

            aText[i].text = linkTools.stringdata.GetStringFromId(i);

            aText[i].Commit();
        }
    }

}
