// Stand-in for Unity's engine: game time, advanced by the host's fixed-length frames.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static double unscaledNow;
		static double levelLoad;

		/// <summary>0 stops game time, and with it coroutine waits and delayed Destroy.</summary>
		public static float timeScale = 1f;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static float unscaledTime { get { return (float)unscaledNow; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelLoad); } }

		internal static void Advance(float frame)
		{
			unscaledDeltaTime = frame;
			unscaledNow += frame;
			deltaTime = frame * timeScale;
			now += deltaTime;
		}

		internal static void LevelLoaded()
		{
			levelLoad = now;
		}
	}
}
