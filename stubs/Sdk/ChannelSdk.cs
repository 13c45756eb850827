// A plain stand-in for the channel SDK (on a device an Android plugin with this C# face): it records what it is told.
using System.Collections.Generic;

public class ChannelSdk
{
	// Every charge point passed to sendPayLog, oldest first.
	public readonly List<int> payLogs = new List<int>();

	public void sendCoinCostLog(string code) { }

	public void sendPayLog(int chargeId) { payLogs.Add(chargeId); }
}
