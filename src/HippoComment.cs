/*
 * Shows a talking character's lines one at a time: SayHello queues a line unless it is already
 * waiting, and Update shows the head of the queue once timeOn seconds have passed, hiding the
 * bubble when the queue is empty. Each frame it also polls the saved achievements and queues an
 * "ACHIEVEMENT" line with the matching icon when one changes.
 */
using UnityEngine;
using System.Collections;

public class HippoComment : MonoBehaviour {
    public float timeOn;
    public int rnd;
    public tk2dSprite spriteAchivements;
    private int[] oldAchivements;
    private System.Collections.ArrayList sayList;
    public tk2dTextMesh txt2d;
    public GameObject speakplane1;
    private Vector3 vspeakplane1;
    public Logic linkLogic;
    public float currentTime;
    public bool cansay = true;
    private Vector3 txtScaleBegin = Vector3.one;
    private int newAchivement = -1;
	// Use this for initialization
    void Awake()
    {
        sayList = new System.Collections.ArrayList();
        // Starting the timer at timeOn lets the first queued line show on the first Update.
        currentTime = timeOn;
    }
    void Start () {
        vspeakplane1 = speakplane1.transform.localScale;
        txtScaleBegin = txt2d.scale;
	}

    // Update is called once per frame
	void Update () {
        currentTime += Time.deltaTime;
        if(txt2d.renderer.enabled)
        {
            // While visible, the text grows by up to 5 percent and the bubble swings by up to 2
            // percent either way.
            txt2d.scale = txtScaleBegin * (1f + Mathf.Abs(Mathf.Sin(currentTime)) / 20f);
            txt2d.Commit();
            speakplane1.transform.localScale = vspeakplane1 * (1f + Mathf.Sin(currentTime * 3) / 50f);
        }
        if (currentTime > timeOn)
        {
            if(sayList.Count != 0)
            {
                linkLogic.linkTools.OnOffRender(gameObject, true);
                if((string)sayList[0] == "ACHIEVEMENT")
                {
                    spriteAchivements.renderer.enabled = true; 
                    // The icon name is "a" plus the two-digit index, so achievement 3 uses "a03";
                    // clearing newAchivement lets the next change be detected.
                    spriteAchivements.spriteId = spriteAchivements.GetSpriteIdByName("a"+newAchivement.ToString("#00"));
                    newAchivement = -1;
                    currentTime = 0;
                }
                else
                    if ((string)sayList[0] == "YUMMI")
                    {
                        spriteAchivements.renderer.enabled = false;
                        // Starting at 3 instead of 0 shortens this line's display: with timeOn 5,
                        // the next line comes after 2 seconds.
                        currentTime = 3;
                    }
                    else
                    {
                        spriteAchivements.renderer.enabled = false; 
                        currentTime = 0;
                    }
                txt2d.text = (string)sayList[0];
                txt2d.Commit();
                sayList.Remove(sayList[0]); 
            }
            else
            {
                linkLogic.linkTools.OnOffRender(gameObject, false);
            }
        }
        
        if(newAchivement == -1)
        {
            newAchivement = CheckForNewAchivements();
        }
        // This runs every frame while an achievement is pending; the duplicate check in SayHello
        // keeps it to one queue entry.
        if (newAchivement != -1)
        {
            SayHello("ACHIEVEMENT");
        }
	}

    private int CheckForNewAchivements()
    {
        // The first call snapshots the saved values, so achievements already held at that point
        // are never announced.
        if (oldAchivements == null)
        {
            oldAchivements = new int[linkLogic.linkTools.saveload.Achievements.Length];
            for (int i = 0; i < oldAchivements.Length; i++)
            {
                oldAchivements[i] = linkLogic.linkTools.saveload.Achievements[i];
            }
        }

        // Reports only the first changed index per call and updates the snapshot for it, so
        // several changes come out one at a time on later calls.
        for (int i = 0; i < oldAchivements.Length; i++)
        {
            if(oldAchivements[i] != linkLogic.linkTools.saveload.Achievements[i])
            {
                oldAchivements[i] = linkLogic.linkTools.saveload.Achievements[i];
                return i;
            }
        }
        return -1;
    }

    public void SayHello(string texttosay)
    {
        if(!sayList.Contains(texttosay))
        {
            sayList.Add(texttosay);
        }
    }
}
