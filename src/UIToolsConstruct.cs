using System;

/// <summary>
/// One tool shop row (UIReadData.tools_cons). toolsPriceType: 1 coin, 2 crystal, 3 real money.
/// </summary>
[Serializable]
public class UIToolsConstruct
{
	public int toolsID;
	public string toolsName;
	public string toolsDesc;
	public int toolsPrice;
	public int toolsPriceType;
	public int toolsUseTime;
}
