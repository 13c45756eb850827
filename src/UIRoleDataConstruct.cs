using System;

/// <summary>
/// One hero level row. Open_Skill is "a,b"; OpenSkill_type holds skill codes 1..4.
/// </summary>
[Serializable]
public class UIRoleDataConstruct
{
	public int RoleAttack;
	public int RoleMaxHp;
	public int RoleLucky;
	public string Open_Skill;
	public int[] OpenSkill_type;
}
