// Stand-in for Unity's UnityEngine.TextAsset: the text of a file under Resources, as Resources.Load gives it.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
}
