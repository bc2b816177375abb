// Stand-in for Unity's audio: nothing is heard; a source plays its clip for the clip's length of
// game time, so isPlaying turns false when the clip ends.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		bool playing;
		float startedAt;

		public void Play()
		{
			playing = clip != null;
			startedAt = Time.time;
		}

		public void Stop() { playing = false; }

		public bool isPlaying { get { return playing && clip != null && Time.time - startedAt < clip.length; } }
	}
}
