using System;

/// <summary>
/// One hero level row. Open_Skill is "a,b"; OpenSkill_type holds skill codes 1..4.
/// </summary>
[Serializable]
public class UIRoleDataConstruct
{
	// Lookup keys for UIReadData.getCurrentRoleData, both 1-based.
	public int heroID;
	public int Level;
	public int RoleAttack;
	public int RoleMaxHp;
	public int RoleLucky;
	public string Open_Skill;
	public int[] OpenSkill_type;
}
