// Engine stand-in: UnityEngine.Screen, a 960x640 landscape screen (the layout the game's touch code maps to).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 960; } }

		public static int height { get { return 640; } }
	}
}
