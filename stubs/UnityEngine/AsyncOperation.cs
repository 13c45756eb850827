// Stand-in for Unity's UnityEngine.AsyncOperation: a load that a coroutine may wait for; the stand-in's loads finish at once.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone = true;
		public float progress = 1f;
	}
}
