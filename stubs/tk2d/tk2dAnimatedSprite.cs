// Stand-in for 2D Toolkit's animated sprite: a library of clips (frames, fps, loop or once) run on
// game time; a once clip calls animationCompleteDelegate after its last frame.
using UnityEngine;

/// <summary>
/// A clip is picked by name, a missing one logged with clipId left -1; a once clip ends after
/// frames/fps seconds, 12 at 24 giving 0.5.
/// </summary>
public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }

	public string name;
	public int frames;
	public float fps;
	public WrapMode wrapMode;

	public tk2dSpriteAnimationClip(string name, int frames, float fps, WrapMode wrapMode)
	{
		this.name = name;
		this.frames = frames;
		this.fps = fps;
		this.wrapMode = wrapMode;
	}
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);

	public tk2dSpriteAnimationClip[] clips;
	public AnimationCompleteDelegate animationCompleteDelegate;
	public int clipId = -1;
	float clipTime;
	bool playing;

	public string clipName { get { return clipId < 0 ? "" : clips[clipId].name; } }

	public void Play(string name)
	{
		clipId = -1;
		for (int i = 0; i < clips.Length; i++)
			if (clips[i].name == name) clipId = i;
		if (clipId < 0) Debug.LogError("clip \"" + name + "\" is not in the library of " + gameObject.name);
		clipTime = 0f;
		playing = clipId >= 0;
	}

	public void Stop() { playing = false; }

	void Update()
	{
		if (!playing) return;
		clipTime += Time.deltaTime;
		tk2dSpriteAnimationClip clip = clips[clipId];
		if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && clipTime >= clip.frames / clip.fps)
		{
			playing = false;
			if (animationCompleteDelegate != null) animationCompleteDelegate(this, clipId);
		}
	}
}
