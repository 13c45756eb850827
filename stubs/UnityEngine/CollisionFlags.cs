// Part of the plain stand-in for the Unity engine: where a CharacterController.Move touched something, with Unity's numbers.
namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Below = 4,
	}
}
