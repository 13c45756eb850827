using System;

/// <summary>
/// Equipment mission checks. mission_Type holds a missionType member name.
/// </summary>
public class UIMissionSystem
{
	public static UIMissionSystem instance = new UIMissionSystem();

	public missionType getCurrentMissionType(string mission_Type)
	{
		return (missionType)Enum.Parse(typeof(missionType), mission_Type);
	}

	/// <summary>
	/// Whether the hero's current count for mission_cons[conditionIndex] has reached its value.
	/// </summary>
	public bool checkMissionState(int role, int conditionIndex)
	{
		UIMissonConstruct mission = UIReadData.instance.mission_cons[conditionIndex];
		return LTUIInterface.instance.getCurrentMissionTypeValue(role, getCurrentMissionType(mission.mission_Type)) >= mission.mission_value;
	}
}
