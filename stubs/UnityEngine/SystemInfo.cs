// Part of the plain stand-in for the Unity engine: what the device says about itself.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "Unity stand-in device"; } }
		public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
	}
}
