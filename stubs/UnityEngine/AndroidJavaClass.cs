// Part of the plain stand-in for the Unity engine: a Java class on Android, for its static members. Off Android the
// scripts do not reach it; its calls throw.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
