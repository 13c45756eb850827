using System;

/// <summary>
/// type: 1 shop, 2 rank, 3 open the URL in value.
/// </summary>
[Serializable]
public class AldeniatActivityData
{
	public int type;
	public string image;
	public string value;
}
