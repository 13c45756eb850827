// Part of the plain stand-in for the Unity engine: what a camera fills its background with, with Unity's numbers.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
	}
}
