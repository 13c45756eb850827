/// <summary>
/// Payment points, valued 1..17: LogSender reads its price table at chargeMoney[id - 1].
/// </summary>
public enum ChargeID
{
	UnlockRole3 = 1,
	UnlockRole4 = 2,
	RoleLevelUpdate3_4 = 3,
	RoleLevelUpdate4_5 = 4,
	RoleLevelUpdate_Max = 5,
	BuyAllEquips = 6,
	Tools_Gifts = 7,
	SkillLevelUpdate_1 = 8,
	SkillLevelUpdate_Max = 9,
	RoleRevive = 10,
	AddCoin2000 = 11,
	AddCoin6000 = 12,
	AddDiamond20 = 13,
	AddDiamond80 = 14,
	AddDiamond120 = 15,
	AddDiamond240 = 16,
	CheckAfterKill = 17
}
