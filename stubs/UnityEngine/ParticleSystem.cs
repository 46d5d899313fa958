// Stands in for UnityEngine.ParticleSystem: plays counted and settings kept, no particles.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public int plays;
		public bool isPlaying;
		public float time, startSize = 1;
		public Color startColor = Color.white;

		public void Play() { plays++; isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
	}
}
