/// <summary>
/// Hero-screen states, compared with and passed to LTUIInterface getState/setState as ints.
/// </summary>
public static class UIPanelState
{
	public const int UIUpdateHeroProperty = UIconfig.GS_GAME_UPDATE_HERO;
	public const int UIChangeSkill = UIconfig.GS_GAME_UPDATE_HERO_SKILL;
	public const int UISkillUpdate = UIconfig.GS_GAME_UPDATE_HERO_SKILL_UPDATE;
}
