// A plain stand-in for the billing SDK (on a device an Android plugin with this C# face): every purchase is answered unpaid.
using System;

public class PaymentSdk
{
	// Only a test sets this: while true, purchases are answered paid.
	public bool answerPaid;

	// Money paid today (the game zeroes it when the day changes) and in all; purchases answered unpaid add nothing.
	public int DailyPay;
	public int TotalPrice;

	// The price of each charge point 1..17, as the game's LogSender logs it.
	static readonly int[] prices = { 4, 5, 2, 2, 4, 8, 5, 2, 4, 5, 2, 4, 2, 6, 8, 12, 2 };

	// Here the game's server is reachable only where GAME_SERVER_HOSTS points its hosts at this machine.
	public bool isHaveInternet
	{
		get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_HOSTS")); }
	}

	// Asks for the purchase of charge point chargeId; true when it was paid.
	public bool Pay(int chargeId)
	{
		if (!answerPaid) return false;
		DailyPay += prices[chargeId - 1];
		TotalPrice += prices[chargeId - 1];
		return true;
	}
}
