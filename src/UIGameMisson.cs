using System;

/// <summary>
/// One in-run task row (UIReadData.gameMissions). mission_Type is 1-based into TaskManager.TaskType.
/// </summary>
[Serializable]
public class UIGameMisson
{
	public int mission_Type;
	public int mission_value;
	public int mission_Rewards;
	public string mission_desc;
}
