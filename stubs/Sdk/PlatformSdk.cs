// A plain stand-in for the platform SDK (on a device an Android plugin with this C# face): it records what it is told.
public class PlatformSdk
{
	// How many times the rank page was asked for.
	public int rankShown;

	public void ShowRank() { rankShown++; }
}
