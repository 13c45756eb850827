// Stand-in for Unity's UnityEngine.Space.
namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }
}
