/// <summary>
/// Currencies and stock counts kept in PlayerPrefs under "Currency" + the member name.
/// Coin and Diamond are 0 and 1. setToolsIndex uses (int)type - 4
/// as the slot, so every type passed to it sits in 4..8; UIGameRun slots 0..3 are 4..7 in the
/// UIGameTools order protect, double attack, HP recovery, one-hit kill. The runes start at 12 in
/// missionType's rune order (UIGameRunUpdateItem maps Red_Rune + (mission - Mission_Rune_Red)).
/// </summary>
public enum UICurrencyType
{
	Coin = 0,
	Diamond = 1,
	Tools_all = 2,
	Tools1_Protect = 4,
	Tools3_DoubleAttack = 5,
	Tools4_HpRecovery = 6,
	Tools5_YijiBisha = 7,
	Tools2_WudiChange = 8,
	Pony_roll1 = 9,
	Pony_roll2 = 10,
	Pony_roll3 = 11,
	Red_Rune = 12,
	Yellow_Rune = 13,
	Blue_Rune = 14,
	Green_Rune = 15,
	Cyan_Blue_Rune = 16,
	// Other names for the red rune (UIGameAccount, UIItemDescription).
	Red = Red_Rune,
	Currency_Red = Red_Rune,
	// The two tools offered when HP drops below a third (Player.OnHurt); they must be tool slots.
	SOMEBODIES_COUNT = Tools1_Protect,
	SOMEONECRY_COUNT = Tools4_HpRecovery
}
