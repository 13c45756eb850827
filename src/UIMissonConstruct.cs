using System;
using System.Collections.Generic;

/// <summary>
/// One equipment mission row (UIReadData.mission_cons).
/// </summary>
[Serializable]
public class UIMissonConstruct
{
	/// <summary>
	/// mission_Type to its index in LTUIManager.Equip_Conditions.
	/// </summary>
	public static Dictionary<string, int> TypeAll = new Dictionary<string, int>();

	public string mission_Type;
	public string mission_desc;
	public int mission_value;
	public bool mission_expendable;
}
