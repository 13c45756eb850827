namespace LT.Net
{
	public static class UIConstConfig
	{
		// CostCurrency takes the global enum, so this is its Coin under another path.
		public static class UICurrencyType
		{
			public const global::UICurrencyType Coin = global::UICurrencyType.Coin;
		}
	}
}
