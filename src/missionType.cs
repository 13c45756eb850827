/// <summary>
/// Equipment mission kinds. The runes must be 7..11 in this order: UIGameRunUpdateItem maps
/// them to UICurrencyType 12 + (type - 7).
/// </summary>
public enum missionType
{
	Mission_Null = 0,
	Mission_CoinNum,
	Mission_RunDistance,
	Mission_MaxKillEnemy,
	Mission_MaxScore,
	Mission_MaxCombo,
	Mission_RoleLevel,
	Mission_Rune_Red = 7,
	Mission_Rune_Yellow,
	Mission_Rune_Blue,
	Mission_Rune_Green,
	Mission_Rune_Cyan_blue,
	Mission_MaxKillEnemy_Wolf,
	Mission_MaxKillEnemy_Ghoul,
	Mission_MaxKillEnemy_Tree,
	Mission_GetOwnSkillNum,
	Mission_OwnSkillLevel_To2,
	Mission_EitherskillOpen
}
