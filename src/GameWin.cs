/*
 * Runs the level-won popup: SetMaxStars supplies the star count, level and score, and after a
 * hidden half-second the popup appears, grows a gum ball sized by the star count and reveals the
 * earned stars one by one with bursts and sounds. A first tap skips to the end of the animation; a
 * tap after that pops the gum and tells the menu object to go to the next level.
 */
using UnityEngine;

public class GameWin : MonoBehaviour {
    public GameObject boomStars;
    public GameObject boomGumprefab;
    public tk2dSprite Star1;
    public tk2dSprite Star2;
    public tk2dSprite Star3;
    public tk2dSprite Star4;
    public tk2dSprite Star5;
    public tk2dSprite GumBall;
    public tk2dButton RestartButton;
    public tk2dButton MenuButton;
    public tk2dButton MenuButtonGameCenterTable;
    public GameObject handHelper;
    public tk2dTextMesh levelNum;
    public tk2dTextMesh levelScore;
    public Logic linkLogic;
    private float gumSpeed = 0.5f;
    private float currentTime;
    public int maxStars;
    public Vector3 maxGum;
    bool clickedOnes = false;
    private bool boom1 = false;
    private bool boom2 = false;
    private bool boom3 = false;
    private bool boom4 = false;
    private bool boom5 = false;
    private bool visualLocker = false;
    void Awake()
    {

    }

	// Use this for initialization
	void Start () {
        linkLogic.SoundPlay(SoundType.BlowGum); 
        linkLogic.linkTools.OnOffRender(gameObject, false);
        RestartButton.targetObject = MenuButton.targetObject = MenuButtonGameCenterTable.targetObject =  linkLogic.linkMenu.gameObject;
	}

    // Update is called once per frame
    void Update()
    {
        currentTime += Time.deltaTime;
        // The reveal runs once, since visualLocker blocks repeats; resetting currentTime makes the
        // gum and star timings count from the moment the popup appears.
        if(currentTime > 0.5f && !visualLocker)
        {
            visualLocker = true;
            currentTime = 0;
            linkLogic.linkTools.OnOffRender(gameObject, true);
            // Playlist 0 is the main-menu music.
            linkLogic.linkTools.backgroundmusic.ChangePlayList(0);
        }
        if (!visualLocker)
            return;
        // With gumSpeed 0.5 the factor reaches 1 after 2 seconds; Lerp clamps it, so the ball then
        // holds exactly at maxGum and the next tap can pop it.
        GumBall.scale = Vector3.Lerp(Vector3.zero, maxGum, currentTime * gumSpeed);
        if (GumBall.scale == maxGum)
        {
            clickedOnes = true;
        }

        // Star k appears when currentTime * gumSpeed reaches 0.2k, that is 0.4, 0.8, 1.2, 1.6 and
        // 2.0 seconds after the reveal, and only if maxStars is at least k.
        if(currentTime * gumSpeed >= 0.2f && maxStars >= 1)
        {
            // On the first frame past the threshold the lit sprite is swapped in, a burst spawns
            // and a sound plays; reaching the last earned star enables the final tap.
            if(!boom1)
            {
                if(maxStars == 1)
                {
                    clickedOnes = true;
                }
                Star1.spriteId = Star1.GetSpriteIdByName("Star");
                Instantiate(boomStars, Star1.transform.position, Quaternion.identity);
                linkLogic.SoundPlay(SoundType.Star); 
                boom1 = true;
            }
            Star1.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
            // From then on the star spins 30 degrees per second and its scale swings between 0.5
            // and 1.5.
            Star1.transform.localScale = Vector3.one * (1f + Mathf.Sin(currentTime * 4) / 2f);
        }
        if (currentTime * gumSpeed >= 0.4f && maxStars >= 2)
        {
            if (!boom2)
            {
                if (maxStars == 2)
                {
                    clickedOnes = true;
                }
                Star2.spriteId = Star2.GetSpriteIdByName("Star");
                Instantiate(boomStars, Star2.transform.position, Quaternion.identity);
                linkLogic.SoundPlay(SoundType.Star); 
                boom2 = true;
            }
            Star2.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
            Star2.transform.localScale = Vector3.one * (1f + Mathf.Sin(currentTime * 4) / 2f);
        }
        if (currentTime * gumSpeed >= 0.6f && maxStars >= 3)
        {
            if (!boom3)
            {
                if (maxStars == 3)
                {
                    clickedOnes = true;
                }
                Star3.spriteId = Star3.GetSpriteIdByName("Star");
                Instantiate(boomStars, Star3.transform.position, Quaternion.identity);
                linkLogic.SoundPlay(SoundType.Star); 
                boom3 = true;
            }
            Star3.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
            Star3.transform.localScale = Vector3.one * (1f + Mathf.Sin(currentTime * 4) / 2f);
        }
        if (currentTime * gumSpeed >= 0.8f && maxStars >= 4)
        {
            if (!boom4)
            {
                if (maxStars == 4)
                {
                    clickedOnes = true;
                }
                Star4.spriteId = Star4.GetSpriteIdByName("Star");
                Instantiate(boomStars, Star4.transform.position, Quaternion.identity);
                linkLogic.SoundPlay(SoundType.Star); 
                boom4 = true;
            }
            Star4.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
            Star4.transform.localScale = Vector3.one * (1f + Mathf.Sin(currentTime * 4) / 2f);
        }
        if (currentTime * gumSpeed >= 1f && maxStars >= 5)
        {
            if (!boom5)
            {
                clickedOnes = true;
                Star5.spriteId = Star5.GetSpriteIdByName("Star");
                Instantiate(boomStars, Star5.transform.position, Quaternion.identity);
                linkLogic.SoundPlay(SoundType.Star);
                boom5 = true;
            }
            Star5.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
            Star5.transform.localScale = Vector3.one * (1f + Mathf.Sin(currentTime * 4) / 2f);
        }

	}

    /// <summary>
    /// maxGum is 20 percent per star, so 3 stars give 0.6 and 5 give 1; the level is shown 1-based
    /// and the score is padded to three digits, so 42 shows as 042.
    /// </summary>
    public void SetMaxStars(int countStars, int levelnum, int levelscores)
    {
        maxStars = countStars;
        maxGum = Vector3.one * (countStars * 2 / 10f);
        levelNum.text = "LEVEL " + (levelnum + 1);
        levelNum.Commit();
        levelScore.text = "SCORE " + levelscores.ToString("#000");
        levelScore.Commit();
    }
    
    public bool ClickOnMyBubble()
    {
        // First tap: currentTime jumps to 100, so every star threshold passes and the gum clamps
        // to full size; before the reveal, the reveal resets currentTime to 0 instead, and the
        // animation plays normally.
        if (!clickedOnes)
        {
            linkLogic.SoundPlay(SoundType.Boom);
            clickedOnes = true;
            currentTime = 100;
            return false; 
        }
        // Destroy takes effect at the end of the frame, so the SendMessage after it still runs.
        Instantiate(boomGumprefab, GumBall.transform.position, transform.rotation);
        Destroy(gameObject);

        linkLogic.linkMenu.gameObject.SendMessage("GoToNextLevel");
        return true;
    }
}
