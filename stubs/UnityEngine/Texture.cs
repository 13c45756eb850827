// Part of the plain stand-in for the Unity engine: a blank image that keeps its name.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
