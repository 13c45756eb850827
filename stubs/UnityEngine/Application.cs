// Part of the plain stand-in for the Unity engine: the platform, level loads that are done at once (the host loads the
// one scene), the last link opened, and a quit that ends nothing (the host ends with its input).
namespace UnityEngine
{
	public static class Application
	{
		// The stand-in plays Unity's editor, so the scripts take their editor paths and not Android's.
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }

		// The last address passed to OpenURL, or null.
		public static string lastOpenedURL;

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			op.isDone = true;
			op.progress = 1f;
			return op;
		}

		public static void OpenURL(string url) { lastOpenedURL = url; }

		public static void Quit() { }
	}
}
