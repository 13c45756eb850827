using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's data tables, loaded once on first use. Getters take the ids as their callers pass
/// them; a key with no row gives null.
/// </summary>
public class UIReadData
{
	public static UIReadData instance = Load();

	/// <summary>
	/// The in-run tasks of the current run, keyed "1", "2", ... (TaskManager).
	/// </summary>
	public static Dictionary<string, UIGameMisson_State> gameMissionsList = new Dictionary<string, UIGameMisson_State>();

	public UIMissonConstruct[] mission_cons;
	public UIEquipConstruct[] equip_cons;
	public UIRoleDataConstruct[] role_cons;
	public UISkillDataConstruct[] skill_cons;
	public UIToolsConstruct[] tools_cons;
	public UIGameMisson[] gameMissions;
	// {label, prefix, suffix} for equipment reward types 1..8.
	public string[][] reward_types;

	static UIReadData Load()
	{
		// Resources/UIReadData.json: every table above, one row per line.
		string text = ((TextAsset)Resources.Load("UIReadData", typeof(TextAsset))).text;
		UIReadData data = JsonMapper.ToObject<UIReadData>(text);
		// Rewards is int[,], which LitJson cannot fill: each row's two {type, value} pairs come
		// from its "rewards" arrays.
		JsonData rows = JsonMapper.ToObject(text)["equip_cons"];
		for (int i = 0; i < data.equip_cons.Length; i++)
		{
			JsonData r = rows[i]["rewards"];
			data.equip_cons[i].Rewards = new int[,] { { (int)r[0][0], (int)r[0][1] }, { (int)r[1][0], (int)r[1][1] } };
		}
		// The condition icon of a mission type is LTUIManager.Equip_Conditions[(int)missionType].
		foreach (UIMissonConstruct mission in data.mission_cons)
		{
			UIMissonConstruct.TypeAll[mission.mission_Type] = (int)UIMissionSystem.instance.getCurrentMissionType(mission.mission_Type);
		}
		return data;
	}

	// roleID and equipID are 0-based while the table is 1-based.
	public UIEquipConstruct getCurrentEquipData(int roleID, int equipID)
	{
		for (int i = 0; i < equip_cons.Length; i++)
		{
			if (equip_cons[i].heroID == roleID + 1 && equip_cons[i].EquipID == equipID + 1)
			{
				return equip_cons[i];
			}
		}
		return null;
	}

	// Both 1-based.
	public UIRoleDataConstruct getCurrentRoleData(int roleID, int level)
	{
		for (int i = 0; i < role_cons.Length; i++)
		{
			if (role_cons[i].heroID == roleID && role_cons[i].Level == level)
			{
				return role_cons[i];
			}
		}
		return null;
	}

	// roleID 1..4 or -1 for the storms, skillIndex = (int)UISkillType - 3, level 1-based.
	public UISkillDataConstruct getCurSkillData(int roleID, int skillIndex, int level)
	{
		for (int i = 0; i < skill_cons.Length; i++)
		{
			if (skill_cons[i].heroID == roleID && skill_cons[i].SkillID == skillIndex && skill_cons[i].Level == level)
			{
				return skill_cons[i];
			}
		}
		return null;
	}

	public string[] checkRewardType(int rewardType)
	{
		return reward_types[rewardType - 1];
	}
}
