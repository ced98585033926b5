// Engine stand-in: UnityEngine.Time, game time at 60 frames a second whatever the wall clock does.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }

		public static float time { get { return (float)( Engine.sFrame / 60.0 ); } }

		public static int frameCount { get { return Engine.sFrame; } }

		// Game time too, so runs repeat exactly.
		public static float realtimeSinceStartup { get { return (float)( Engine.sFrame / 60.0 ); } }
	}
}
