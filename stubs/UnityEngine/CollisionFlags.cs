// Part of the plain stand-in for the Unity engine: where a CharacterController.Move touched something, with Unity's numbers.
namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4,
	}
}
