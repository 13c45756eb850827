// Part of the plain stand-in for the Unity engine: the size of the screen in pixels, set by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}
}
