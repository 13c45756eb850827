using System;

/// <summary>
/// One equipment row. heroID and EquipID are 1-based; Conditions are 1-based ids into
/// UIReadData.mission_cons; Rewards rows are (type, value).
/// </summary>
[Serializable]
public class UIEquipConstruct
{
	public int heroID;
	public int EquipID;
	public int[] Conditions;
	public int[,] Rewards;
}
