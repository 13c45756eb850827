using System;

/// <summary>
/// One skill row (UIReadData.skill_cons). property_desc is "name,unit".
/// </summary>
[Serializable]
public class UISkillDataConstruct
{
	public string SkillName;
	public string Skilldesc;
	public string property_desc;
	public int property_value_exclusive;
	public int property_value_Unexclusive;
	public int SkillCost;
}
