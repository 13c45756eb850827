// Stand-in for Unity's UnityEngine.Coroutine: a running coroutine, which another coroutine may yield to wait for its end.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> nested = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal bool finished;
	}
}
