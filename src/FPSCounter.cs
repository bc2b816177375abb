/*
 * Measures frame rate over real-time intervals and, when showADSPlane is on, draws a placeholder
 * ad background at the bottom of the screen with the FPS value over it.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour
{ 
    public float updateInterval = 0.5f;
 
    private float lastInterval;
 
    private int frames = 0;
 
    private float fps;
    public bool showADSPlane;
    public AdsType adstype;
    public Texture adsbg;
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
 
    void Update()
    {
        frames++ ;
        // realtimeSinceStartup ignores Time.timeScale, so the rate stays correct when the game is
        // paused or slowed.
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            // Frames divided by elapsed seconds, for example 30 frames over 0.5 s gives 60.
            fps = frames / (timeNow - lastInterval);
            frames = 0;
            lastInterval = timeNow;
        }
    }
 
    void OnGUI()
    {
        if(showADSPlane)
        {
            Rect r = new Rect(Screen.width / 2 - 160f, Screen.height - 25f, 320f, 50f);
            switch(adstype)
            {
                case AdsType.adwhirl:
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 160f, Screen.height - 50f, 320f, 50f), adsbg, ScaleMode.StretchToFill);
                    break;
                case AdsType.iad:
                    // iad draws a strip only at these three exact resolutions; at any other size
                    // this case draws nothing.
                    if(Screen.width == 1024 && Screen.height == 768)
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 512f, Screen.height - 66f, 1024f, 66f), adsbg, ScaleMode.StretchToFill);
                    }
                    if (Screen.width == 960 && Screen.height == 640)
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 480f, Screen.height - 64f, 960f, 64f), adsbg, ScaleMode.StretchToFill);
                    }
                    if (Screen.width == 480 && Screen.height == 320)
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 240f, Screen.height - 32f, 480f, 32f), adsbg, ScaleMode.StretchToFill);
                    }
                    break;
            }
      
            // This rect is drawn for every adstype, then the FPS box; "#00" rounds and pads to at
            // least two digits, so 7.4 shows as 07.
            GUI.DrawTexture(r, adsbg, ScaleMode.StretchToFill);
            GUI.Box(new Rect(Screen.width / 2 - 50f, Screen.height - 30f, 100f, 30f), "FPS: "+ fps.ToString("#00")); 
        }
    }
}
