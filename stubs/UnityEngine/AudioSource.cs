// Stands in for UnityEngine.AudioSource and AudioClip: no sound; a clip "plays" for its length of unscaled time, one-shots counted.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public readonly float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		float end = float.NegativeInfinity;
		public AudioClip clip;
		public float volume = 1;
		public bool loop, mute;
		public int plays, oneShots;
		public AudioClip lastOneShot;

		public bool isPlaying => clip != null && (loop ? end > float.NegativeInfinity : Time.realtimeSinceStartup < end);

		public void Play() => PlayDelayed(0);

		public void PlayDelayed(float delay)
		{
			if (clip == null) return;
			plays++;
			end = Time.realtimeSinceStartup + delay + clip.length;
		}

		public void Stop() { end = float.NegativeInfinity; }

		public void PlayOneShot(AudioClip c) { oneShots++; lastOneShot = c; }
	}
}
