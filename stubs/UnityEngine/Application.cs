// Part of the plain stand-in for the Unity engine: the platform, and the level loads, links and quits the scripts ask for, recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		// The stand-in plays Unity's editor, so the scripts take their editor paths and not Android's.
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }

		// Every level name passed to LoadLevelAsync, oldest first. Nothing is loaded: the host reads this.
		public static readonly List<string> levelsRequested = new List<string>();
		// The last address passed to OpenURL, or null.
		public static string lastOpenedURL;
		// Set by Quit; the host decides what to do about it.
		public static bool quitRequested;

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			levelsRequested.Add(levelName);
			AsyncOperation op = new AsyncOperation();
			op.isDone = true;
			op.progress = 1f;
			return op;
		}

		public static void OpenURL(string url) { lastOpenedURL = url; }

		public static void Quit() { quitRequested = true; }
	}
}
