/*
 * Splash screen that grows its object each frame and loads the next scene after a delay or on a
 * mouse click.
 */
using UnityEngine;

public class PreLoad : MonoBehaviour {
	
	public string LoadSceneAfter="MainMenu";
	public float TimeAfterLoad = 3;
	public float speedScale = 0.5f;
	private float currentTime;
	
	void Update () {     
		transform.localScale+= Vector3.one*speedScale*Time.deltaTime;
		currentTime+=Time.deltaTime;
		
		if(currentTime>TimeAfterLoad || Input.GetMouseButtonUp(0))
		{
			Application.LoadLevel(LoadSceneAfter);
		}
		
	}
	
}
