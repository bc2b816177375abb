/*
 * Survives scene loads as a shared holder of references to input, save data, strings and music,
 * plus version flags. Awake targets 60 fps and creates ads only when LiteVersion is set and a
 * controller is assigned. The sound and music toggles write fixed levels into saveload and save at
 * once. One-shot sounds are spawned on temporary objects, and OnGUI covers the screen with a
 * loading image while a level loads.
 */
using UnityEngine;

public class Tools : MonoBehaviour {
	

	public Inputer input;
	public SaveLoad saveload;
	public StringData stringdata;
	public BackGroundMusic backgroundmusic;
	
	
	public bool HDVersion;
	public bool LiteVersion;
	public bool GardeVo;
	public string httpToFullVersion = string.Empty;
	public string httpToFullVersion2 = string.Empty;
	
	public ADSController linkADSController;
	
	public string GameCenterIDPrefix = string.Empty;
	
	public Texture2D bgLoading;
	public Texture2D fLoading;
	
	void Awake ()
	{
	DontDestroyOnLoad(gameObject);
	Application.targetFrameRate = 60;
	
		if(linkADSController!=null && LiteVersion)
		{
			linkADSController.CreateADS ();
		}
		
	}
	
	public void OnOffRender (GameObject gameObj,bool onoff)
	{
		foreach (Renderer childRenderer in gameObj.GetComponentsInChildren<Renderer>())
		{
			childRenderer.enabled = onoff;
		}
	}
	
	/// <summary>
    /// Plays a sound clip once with the given pitch at the current sound level
	/// </summary>
   public AudioSource PlayAudioAtPoint (AudioClip clip,float pitch) {
       // Each call makes a new object that is destroyed after clip.length seconds regardless of
       // pitch, so at pitch 0.5 only the first half of the clip is heard.
       GameObject go = new GameObject("Audio Shot");
       AudioSource source = go.AddComponent<AudioSource >();
       source.volume = saveload.soundLevel;
       source.clip = clip;
       source.pitch = pitch;
       source.Play();
       Destroy(go,clip.length);
       return source;
   }
	
   public void SetMusicOff ()
   {
   		// Sets this object's AudioSource volume and the stored musicLevel in one assignment, then
   		// persists it. SetMusicOn uses 0.8 instead.
   		audio.volume = saveload.musicLevel = 0.0f;
   		saveload.SaveOptions();
   }
	
   public void SetMusicOn ()
   {
   		audio.volume = saveload.musicLevel = 0.8f;
   		saveload.SaveOptions();
   }

	public void SetSoundOff ()
   {
   		// Only affects sounds started later, because PlayAudioAtPoint reads soundLevel when it
   		// creates each source.
   		saveload.soundLevel = 0.0f;
   		saveload.SaveOptions();
   }
	
   public void SetSoundOn ()
   {
   		saveload.soundLevel = 0.5f;
   		saveload.SaveOptions();
   }
	
	private void OnGUI (){
		
		if (Application.isLoadingLevel)	{
			
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bgLoading,ScaleMode.StretchToFill);
		// Centres fLoading on screen. A 1024x768 screen with a 256x64 texture places it at (384,
		// 352).
		GUI.DrawTexture(new Rect(Screen.width/2 - fLoading.width/2, Screen.height/2 - fLoading.height/2,fLoading.width,fLoading.height),fLoading);
		}
	}
	
}
