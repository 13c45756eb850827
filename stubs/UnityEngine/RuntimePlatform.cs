// Part of the plain stand-in for the Unity engine: the platforms the game's scripts tell apart, with Unity's numbers.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		Android = 11,
	}
}
