/*
 * Puts chosen skills into the hero's two slots and enters a run. It fills the MP bar, presses a
 * slot's skill button and checks the skill's effect, then runs game time and checks that the
 * effect is undone. The slots are set on the menu before the hero screen and the run start, and MP
 * is filled before each button press. Where an enemy is involved, it is found before the skill so
 * the asserts follow that one enemy. Each test ends by asserting that Engine.exceptions stayed
 * empty.
 */
using UnityEngine;
using Xunit;

// Job 6: the skills in the hero's two slots, used from the run's skill buttons once MP is full (the hero's own whirlwind
// and the one-hit-kill tool are in FightTests).
public class SkillTests
{
	// Into a run with the given skills in the hero's slots, as the skill screen's refresh leaves them.
	static UIGameRun RunWith(int hero, params UISkillType[] skills)
	{
		Scene.ToMenu();
		// Only heroes above 0 are unlocked here; hero 0 is used as it stands.
		if (hero > 0) LTUIInterface.instance.setHeroUnlock(hero);
		for (int i = 0; i < skills.Length; i++)
		{
			// Slot i gets level 0 and then its type, so RunWith(2, a, b) fills slots 0 and 1 of
			// hero 2.
			LTUIInterface.instance.SetHeroSkillLevel(hero, 0, i);
			LTUIInterface.instance.SetHeroSkillType(hero, skills[i], i);
		}
		// Hero buttons are named by id, so hero 2 gives "start Item2".
		Host.Type("start Item" + hero);
		Host.Type("play 3");
		return Scene.Panel<UIGameRun>("GameRunPanel");
	}

	// Experience reaches the HUD as a kill reports it (EnemyManager.PlayDead), here a full bar's worth.
	static void FillMp()
	{
		// 100 is the full bar, as the HUD's "0/100" after a spend shows.
		LTUIInterface.instance.setEnemyDiedAddValue(100);
		LTUIInterface.instance.SetSkillAddTime(true);
		// One frame lets the HUD take in the added value before a button is pressed.
		Engine.Frame();
	}

	static string Mp(UIGameRun hud)
	{
		// The label reads current over maximum, such as "0/100" once a skill has spent the bar.
		return hud.MP.transform.FindChild("Label").GetComponent<UILabel>().text;
	}

	static EnemyManager EnemyAhead(float from, float to)
	{
		return Scene.RunUntil(() => {
			EnemyManager em = FightTests.LiveEnemy();
			// The lead along z from the hero to the live enemy, or -1 when there is none. -1 never
			// falls inside the positive windows the tests pass.
			float d = em == null ? -1f : em.transform.position.z - Player.self.transform.position.z;
			// Both ends are strict, so with (20, 40) an enemy exactly 20 ahead is not taken.
			return d > from && d < to ? em : null;
		}, 30f);
	}

	[Fact]
	public void LightningStormOpenedAtLevelTwoStrikesTheEnemyAheadAndSpendsMp()
	{
		Scene.ToMenu();
		// Level 2 opens Lightning Storm in the first slot when the hero screen shows the hero.
		LTUIInterface.instance.setHeroLevel(0, 1);
		Host.Type("start");
		Assert.Equal(UISkillType.Lightning_Storm, LTUIInterface.instance.getHeroSkillType(0, 0));
		Host.Type("play 3");
		UIGameRun hud = Scene.Panel<UIGameRun>("GameRunPanel");
		EnemyManager enemy = EnemyAhead(20f, 40f);
		// Counted before the skill, so the kill it makes can be seen.
		int kills = Player.self.attribute.KillEnemysCount;
		FillMp();
		Host.Type("onClickItemTool1");
		// The whole bar is spent at once.
		Assert.Equal("0/100", Mp(hud));
		Assert.True(Player.self.skillManager.CheckCommonSkill(SkillManager.CommonSkill.COMMON_SKILL_THUNDER));
		Assert.True(enemy.CheckDead());
		// The enemy's health bar is scaled to zero width.
		Assert.Equal(0f, enemy.enemy.blood.bar.localScale.x);
		Assert.True(Player.self.attribute.KillEnemysCount > kills);
		Host.Run(1f);
		// The storm is over; a kill by a skill gives no experience.
		Assert.False(Player.self.skillManager.playSkill);
		// Lightning's effect is common skill 0; Frost Nova's, below, is common skill 3.
		Assert.False(Player.self.commonSkill[0].effect.activeSelf);
		Assert.Equal("0/100", Mp(hud));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void FrostNovaFreezesTheEnemyNear()
	{
		UIGameRun hud = RunWith(0, UISkillType.Frost_Nova);
		// A nearer window than the storm's, 15 to 28 ahead.
		EnemyManager enemy = EnemyAhead(15f, 28f);
		FillMp();
		Host.Type("onClickItemTool1");
		Assert.Equal("0/100", Mp(hud));
		// Both the frozen state and its visible object must be on.
		Assert.True(enemy.IsForzenEffect());
		Assert.True(enemy.enemy.forzen.activeSelf);
		Host.Run(1f);
		Assert.False(Player.self.skillManager.playSkill);
		Assert.False(Player.self.commonSkill[3].effect.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void NaturesHelpHealsTheHero()
	{
		UIGameRun hud = RunWith(0, UISkillType.Nature_help);
		// Maximum HP is 200, as the label below shows, so a hit of 150 leaves 50.
		Player.self.OnHurt(150);
		Assert.Equal(50, Player.self.attribute.CurHp);
		FillMp();
		Host.Type("onClickItemTool1");
		// Back to the full 200.
		Assert.Equal(200, Player.self.attribute.CurHp);
		Assert.Equal("200/200", hud.HP.transform.FindChild("Label").GetComponent<UILabel>().text);
		Assert.Equal("0/100", Mp(hud));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ShadowStepThenMagicShieldFromTheSecondSlotKeepTheHeroFromHarmForTheirTime()
	{
		UIGameRun hud = RunWith(0, UISkillType.Shadow_Step, UISkillType.Magic_Shield);
		FillMp();
		Host.Type("onClickItemTool1");
		// Shadow Step makes the hero invisible, and a hit of 100 then costs no HP.
		Assert.True(Player.self.skillManager.CheckInvisible());
		int hp = Player.self.attribute.CurHp;
		Player.self.OnHurt(100);
		Assert.Equal(hp, Player.self.attribute.CurHp);
		// Four seconds outlast the skill, so its flag is off again.
		Host.Run(4f);
		Assert.False(Player.self.skillManager.playSkill);

		// The first skill spent the bar, so it is filled again for the second slot.
		FillMp();
		Host.Type("onClickItemTool2");
		Assert.Equal("0/100", Mp(hud));
		// Magic Shield shows as item invisibility on the items factory, not on the skill manager.
		Assert.True(ItemsFactory.factory.IsItemInvisible());
		hp = Player.self.attribute.CurHp;
		Player.self.OnHurt(100);
		Assert.Equal(hp, Player.self.attribute.CurHp);
		Host.Run(4f);
		Assert.False(ItemsFactory.factory.IsItemInvisible());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void SnowBallRollsTheThirdHeroDownTheMiddleLane()
	{
		RunWith(2, UISkillType.Specific_1);
		// A moves the hero from the middle lane 1 to lane 0, and a second of running passes before
		// the skill.
		Scene.Press(KeyCode.A);
		Host.Run(1f);
		Assert.Equal(0, Player.self.roadIndex);
		FillMp();
		Host.Type("onClickItemTool1");
		GameObject ball = Player.self.modelControl.characterSkill[0].model;
		Assert.True(ball.activeSelf);
		// The hero's own model is hidden while the ball shows, and the hero is put back in lane 1.
		Assert.False(Player.self.modelControl.ani.gameObject.activeSelf);
		Assert.Equal(1, Player.self.roadIndex);
		// Touch input is closed for the roll and opened again once the ball is gone after four
		// seconds.
		Assert.True(Scoll.isGameTouchClosed);
		Host.Run(4f);
		Assert.False(ball.activeSelf);
		Assert.True(Player.self.modelControl.ani.gameObject.activeSelf);
		Assert.False(Scoll.isGameTouchClosed);
		Assert.Empty(Engine.exceptions);
	}

	// Nature's help, the third hero's second skill, may start while another skill runs.
	[Fact]
	public void NaturesHelpDuringTheSnowBallEndsTheBallAndGivesTheHeroBack()
	{
		RunWith(2, UISkillType.Specific_1, UISkillType.Specific_2);
		// Hurt first, so the heal has HP to restore.
		Player.self.OnHurt(100);
		FillMp();
		Host.Type("onClickItemTool1");
		FillMp();
		Host.Type("onClickItemTool2");
		// The heal restores full HP and also ends the ball, giving back the hero model and touch
		// input.
		Assert.Equal(Player.self.attribute.MaxHp, Player.self.attribute.CurHp);
		Assert.False(Player.self.modelControl.characterSkill[0].model.activeSelf);
		Assert.True(Player.self.modelControl.ani.gameObject.activeSelf);
		Assert.False(Scoll.isGameTouchClosed);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ASkillWithAModelAndAnEffectHidesBothWhenItEnds()
	{
		RunWith(2);
		SkillInfo skill = Player.self.modelControl.characterSkill[0];
		// An extra effect object, off at first, so its activation can only come from the skill.
		skill.effect = new GameObject("trail");
		skill.effect.SetActive(false);
		// The Alpha1 key starts the first character skill here without MP being filled.
		Host.Type("Alpha1");
		Assert.True(skill.model.activeSelf && skill.effect.activeSelf);
		// Six seconds outlast the skill, after which both its model and effect must be hidden.
		Host.Run(6f);
		Assert.False(Player.self.skillManager.playSkill);
		Assert.False(skill.model.activeSelf);
		Assert.False(skill.effect.activeSelf);
		Assert.Empty(Engine.exceptions);
	}
}
