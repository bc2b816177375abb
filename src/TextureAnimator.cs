/*
 * Loops texAnimation endlessly on this object's renderer, moving one frame every 1/FPS seconds, an
 * interval computed once in Awake.
 */
using UnityEngine;

public class TextureAnimator : MonoBehaviour
{
	
	protected float currentTime = 0;
	public int FPS = 25;

	protected float fpsTime = 0;
	protected int frameIndex = 0;


	public Texture2D[] texAnimation;


	private void Awake()
	{
		this.fpsTime = 1.0f / FPS;
	}

	private void Update ()
	{
		this.currentTime+=Time.deltaTime;
		if(this.currentTime >= this.fpsTime)
		{
			// The modulo keeps leftover time so the rate stays steady. Only one frame advances per
			// Update, and the first frame shown is index 1.
			this.currentTime %= this.fpsTime;
			this.frameIndex++;
			
			
			this.frameIndex %= this.texAnimation.Length;
			this.renderer.material.mainTexture = this.texAnimation[this.frameIndex];
		}
	}
}
