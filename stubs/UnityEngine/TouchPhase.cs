// Part of the plain stand-in for the Unity engine: the stage of a finger's touch.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Ended = 3,
	}
}
