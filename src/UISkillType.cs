/// <summary>
/// The values are used in arithmetic: (int)type - 1 picks the skillIcon column for Specific_1/2,
/// the shared storms are 3 and 4, and each hero's own pair follows two by two
/// (UISkillItemDescription.getSkillIconNameByType, UIGameRun, UIGameTools).
/// </summary>
public enum UISkillType
{
	Skill_null = 0,
	Specific_1 = 1,
	Specific_2 = 2,
	Lightning_Storm = 3,
	Fire_Storm = 4,
	Whirl_Wind = 5,
	Shadow_Step = 6,
	Frost_Nova = 7,
	Magic_Shield = 8,
	Snow_Ball = 9,
	Nature_help = 10,
	Evil_change = 11,
	Evil_skill = 12,
	// The empty slot, as getHeroSkillType returns it.
	None = Skill_null
}
