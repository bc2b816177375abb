using UnityEngine;

public class PlatformIndependent : MonoBehaviour {
	public Platform[] WorkOnPlatforms;
	public bool Gardevo;
	public bool WorkOnLiteVersion=true;
	public bool WorkOnFullVersion=true;
	
	public Tools linkTools;
	private Platform currentPlatform = Platform.Windows;
	
	void Awake () {
		currentPlatform = Platforms.platform;
		
		// An empty WorkOnPlatforms list destroys the object on every platform.
		for(int i=0; i<WorkOnPlatforms.Length; i++)
		{
			if(currentPlatform == WorkOnPlatforms[i]) //if this platform is in the list we keep current gameobject
				return; 
		}
		Destroy(gameObject); //destroy gameobject
		
	}
	
	void Start()
	{
		linkTools = GameObject.Find("Tools").GetComponent<Tools>();
		
		// When Tools.GardeVo is set, only objects marked Gardevo survive; those are then kept
		// only if their edition flag matches.
		if(!Gardevo && linkTools.GardeVo)
		{
			Destroy(gameObject);
			return;
		}
		
		if(WorkOnLiteVersion && linkTools.LiteVersion)
		{
			return;	
		}
		if(WorkOnFullVersion && !linkTools.LiteVersion)
		{
			return;	
		}
		Destroy(gameObject);
	}
	
}
