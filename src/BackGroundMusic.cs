/*
 * Loops background music: whenever the AudioSource is idle and IsActive is set, Update plays the
 * next clip of the current playlist, either at random or in order.
 */
using UnityEngine;

public class BackGroundMusic : MonoBehaviour {
    public AudioClip[] playlist;
    public AudioClip[] playlistmainmenu;
    public AudioClip[] playlistplay;
    public bool IsRandom;
    public int currentSongInPlaylist = -1;
    public bool IsActive = true;

    void Awake()
    {
        ChangePlayList(0);
    }

	// Update is called once per frame
	void Update () {
        if(!IsActive)
        {
            return;
        }
	    if(!audio.isPlaying)
        {
            if(IsRandom)
            {
                currentSongInPlaylist = Random.Range(0, playlist.Length);
            }
            else
            {
                currentSongInPlaylist++;
                // Wraps the index: with 3 clips, 2 becomes 0, and the starting value -1 yields
                // clip 0 first.
                currentSongInPlaylist %= playlist.Length;
            }

            audio.clip = playlist[currentSongInPlaylist];
            audio.Play();
        }
	}

    public void ChangePlayList(int index)
    {
        switch(index)
        {
            case 0:
                playlist = playlistmainmenu;
            break;
            case 1:
                playlist = playlistplay;
            break;
        }
        // Stopping lets the next Update start a clip from the new list; an index other than 0 or 1
        // keeps the old list and only stops playback.
        audio.Stop();
    }

}
