/*
 * Drives the episode-complete screen: Start fills the wallpaper, title, star count and score for
 * the episode saved under "ecnum", and Update spawns star bursts every second until a tap loads
 * LevelSelect.
 */
using UnityEngine;

public class EpisodeComplete : MonoBehaviour {
    public Tools linkTools;
    public GameObject boomStar;
    public BackgroundWallpaper BgWall;
    public tk2dTextMesh episodeTXT;
    public tk2dTextMesh starsCount;
    public tk2dTextMesh scoreCount;
    public GameObject back;

	// Use this for initialization
    void Start() {
        linkTools = GameObject.Find("Tools").GetComponent<Tools>();
        // The episode number is 0-based and defaults to 0; it also picks the wallpaper's sprite
        // and color, so elements needs an entry at that index.
        int epnum = PlayerPrefs.GetInt("ecnum", 0);
        BgWall.BuildWallpaper(TypeBuildWallpaper.OneSpriteOneColor, epnum, epnum);
        // Shown 1-based, so episode 0 reads "EPISODE 1 COMPLETE!".
        episodeTXT.text = "EPISODE " + (epnum+1).ToString() + " COMPLETE!";
        episodeTXT.Commit();
        starsCount.text = linkTools.saveload.GetCountAllStarsInEpisode(epnum).ToString();
        starsCount.Commit();
        scoreCount.text = "SCORE " + linkTools.saveload.LoadQuickScoreCountInEpisode(epnum).ToString();
        scoreCount.Commit();
	}
    private float currentTime;
    private float bcurrentTime;
	// Update is called once per frame
	void Update () {
        if (linkTools.input.mouseup)
        {
            Application.LoadLevel("LevelSelect");
        }
        else
        {
            currentTime += Time.deltaTime;
            bcurrentTime += Time.deltaTime;
            // Once a second of frame time has passed, three bursts appear at random offsets of up
            // to 1.5 across and 1 up or down from this object, and the timer restarts.
            if (currentTime >= 1)
            {
                Instantiate(boomStar, transform.position + new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1f, 1f), 0), Quaternion.identity);
                Instantiate(boomStar, transform.position + new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1f, 1f), 0), Quaternion.identity);
                Instantiate(boomStar, transform.position + new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1f, 1f), 0), Quaternion.identity);
                currentTime = 0f;
            }
        }
	}
}
