/*
 * Switches a button sprite each frame between on and off art, depending on whether the saved music
 * or sound level is exactly zero.
 */
using UnityEngine;

public class SoundMusicOnOFF : MonoBehaviour {

	public MSType myType;
	Tools linkTools;
	
	public tk2dSprite bsprite;
	
	void Awake () {
	
	}
	
	void Start () {
		linkTools = GameObject.Find("Tools").GetComponent<Tools>();
	}
	
	void Update () {
	// The sprite is looked up by name every frame. Any MSType other than Music or Sound leaves the
	// sprite unchanged.
	switch(myType)
		{
		case MSType.Music:
			if(linkTools.saveload.musicLevel==0){
			bsprite.spriteId = bsprite.GetSpriteIdByName("music_off");
			}
			else{
			bsprite.spriteId = bsprite.GetSpriteIdByName("music");
			}
			break;
		case MSType.Sound:
			if(linkTools.saveload.soundLevel==0){
			bsprite.spriteId = bsprite.GetSpriteIdByName("sound off");
			}
			else{
			bsprite.spriteId = bsprite.GetSpriteIdByName("sound");
			}
			break;
		}
	}
}
