using System;

/// <summary>
/// One skill row (UIReadData.skill_cons). property_desc is "name,unit".
/// </summary>
[Serializable]
public class UISkillDataConstruct
{
	// Lookup keys for UIReadData.getCurSkillData: heroID 1..4 (-1 for the two storms), SkillID =
	// (int)UISkillType - 3, Level 1-based.
	public int heroID;
	public int SkillID;
	public int Level;
	public string SkillName;
	public string Skilldesc;
	public string property_desc;
	public int property_value_exclusive;
	public int property_value_Unexclusive;
	public int SkillCost;
}
