// Part of the plain stand-in for the Unity engine: the renderer of a mesh; a Renderer with nothing more.
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
