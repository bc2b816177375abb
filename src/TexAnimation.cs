/*
 * Plays animationFrames once on TexRender each time PlayAnimation is called, swapping the
 * material's main texture at roughly fpsAnimation frames per second.
 */
using UnityEngine;

public class TexAnimation : MonoBehaviour {


public Renderer TexRender;
public Texture2D[] animationFrames;

public int fpsAnimation = 30;
bool play;
float currentFPSTime;

int indexAnimationFrame;

	
public void PlayAnimation ()
{
	play = true;
		
	}
	void Update () {
		
		if(!play)
		return;
		currentFPSTime += Time.deltaTime;
		if(currentFPSTime > 1.0f/fpsAnimation)
		{
			currentFPSTime = 0;
			TexRender.material.mainTexture = animationFrames[indexAnimationFrame];
			indexAnimationFrame ++;
			indexAnimationFrame %= animationFrames.Length;
			// Once the index wraps back to 0 after the last frame is shown, playback stops until
			// PlayAnimation is called again.
			if(indexAnimationFrame == 0 )
			play = false;
		}
		
	
	}
}
