// Part of the plain stand-in for the Unity engine: a blank 2D image, as Resources.Load and WWW.texture hand out.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
	}
}
