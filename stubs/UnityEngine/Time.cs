// Stand-in for UnityEngine.Time (Unity engine): frame times driven by Engine.Step.
namespace UnityEngine
{
	public static class Time
	{
		internal static double t, real;
		static float dt, udt, scale = 1;

		public static float deltaTime => dt;
		public static float unscaledDeltaTime => udt;
		public static float time => (float)t;
		public static float realtimeSinceStartup => (float)real;
		/// <summary>
		/// Fixed at 0.02 and read-only here, whereas Unity lets scripts set it.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale { get => scale; set => scale = value < 0 ? 0 : value; }

		internal static void Advance(float step)
		{
			udt = step;
			dt = step * scale;
			t += dt;
			real += step;
		}

		internal static void Reset() { t = real = 0; dt = udt = 0; scale = 1; }
	}
}
