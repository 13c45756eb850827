using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 4 and 6: fighting enemies in a run, with the finger slide that Scoll reads off the mouse.
public class FightTests
{
	// The first living enemy out on the road ahead of the hero.
	internal static EnemyManager LiveEnemy(EnemyManager besides = null)
	{
		EnemyManager first = null;
		foreach (EnemyManager em in UnityEngine.Object.FindObjectsOfType(typeof(EnemyManager)))
			if (em != besides && em.enemy != null && em.enemy.gameObject.activeSelf && em.enemy.manager == em && !em.CheckDead()
				&& em.transform.position.z > Player.self.transform.position.z && (first == null || em.transform.position.z < first.transform.position.z)) first = em;
		return first;
	}

	// A slide of the finger across the collider as the camera sees it, up units above its centre, as the start slashes.
	internal static void Slash(Collider target, float up = 0f)
	{
		Vector3 p = smoothfollow.self.startCamera.camera.WorldToScreenPoint(target.bounds.center + Vector3.up * up);
		Host.Slash(p.x - 40f, p.x + 40f, p.y / Screen.height);
	}

	static Collider Hit(EnemyManager em)
	{
		return em.enemy.normalActiveCollider.GetComponentInChildren<Collider>();
	}

	// On a forest road the wolf stands in the hero's lane and, further on, a stone ghost and a tree monster one each side.
	[Fact]
	public void ASlashAcrossTheRoadKillsTheWolfAndTheTwoBesideCountsEachKindDropsCoinsAndFillsMp()
	{
		Scene.ToRun();
		UIGameRun hud = Scene.Panel<UIGameRun>("GameRunPanel");
		EnemyManager enemy = Scene.RunUntil(() => LiveEnemy(), 40f);
		Assert.Equal(1f, enemy.enemy.blood.bar.localScale.x);
		List<EnemyManager> road = new List<EnemyManager>(enemy.transform.parent.GetComponentsInChildren<EnemyManager>());
		Assert.Equal(new[] { "yelang", "shigui", "shuguai" }, road.ConvertAll(em => em.enemy.tag));

		Scene.RunUntil(() => enemy.transform.position.z < Player.self.transform.position.z + 40f, 40f);
		Host.Slash(0f, Screen.width, Host.slashHeight);    // the start's word `slash` before it waits
		Assert.All(road, em => Assert.True(em.CheckDead()));
		Assert.Equal(0f, enemy.enemy.blood.bar.localScale.x);
		Assert.Equal("3", hud.KillEnemyNum.text);
		PlayerAttribute a = Player.self.attribute;
		Assert.Equal(new[] { 1, 1, 1 }, new[] { a.WolfCount, a.ShiguiCount, a.ShuguaiCount });
		Assert.Equal(3, a.ComboCount);
		Assert.Equal("21/100", hud.MP.transform.FindChild("Label").GetComponent<UILabel>().text);
		List<Item01Trigger> drops = new List<Item01Trigger>();
		foreach (Item01Trigger coin in UnityEngine.Object.FindObjectsOfType(typeof(Item01Trigger)))
			if (road.Exists(em => Vector3.Distance(coin.transform.position, em.transform.position) < 10f)) drops.Add(coin);
		Assert.InRange(drops.Count, 3, 9);

		// The hero runs on over the wolf's.
		List<Item01Trigger> wolfs = drops.FindAll(d => Vector3.Distance(d.transform.position, enemy.transform.position) < 10f);
		int coins = a.CurCoin;
		Host.Run(2f);
		Assert.All(wolfs, d => Assert.False(d.gameObject.activeSelf));
		Assert.True(a.CurCoin >= coins + wolfs.Count);
		Assert.Empty(Engine.exceptions);
	}

	// An enemy made without a dead effect comes out on the road all the same and falls to a slash.
	[Fact]
	public void AnEnemyWithoutADeadEffectComesOutAndFalls()
	{
		Scene.ToRun();
		foreach (Enemy pooled in ObjectPool.self.GetComponentsInChildren<Enemy>(true)) pooled.deadEffect = null;
		EnemyManager enemy = Scene.RunUntil(() => LiveEnemy() != null && LiveEnemy().enemy.deadEffect == null ? LiveEnemy() : null, 40f);
		Assert.Empty(Engine.exceptions);
		Slash(Hit(enemy));
		Assert.True(enemy.CheckDead());
		Host.Run(1f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void KillsInQuickSuccessionRaiseTheComboAndAKillByContactGivesNoMp()
	{
		Scene.ToRun();
		UIGameTools tools = Scene.Panel<UIGameTools>("GameRunPanel");
		EnemyManager first = Scene.RunUntil(() => LiveEnemy(), 40f);
		// The hero runs into the first one: the auto attack kills it, without experience.
		Scene.RunUntil(() => first.CheckDead() ? first : null, 40f);
		Assert.Equal(1, Player.self.attribute.KillEnemysCount);
		Assert.Equal(0f, UIGameRun.instance.MP.value);

		EnemyManager a = Scene.RunUntil(() => LiveEnemy(first) != null && LiveEnemy(LiveEnemy(first)) != null ? LiveEnemy(first) : null, 40f);
		EnemyManager b = LiveEnemy(a);
		// The two further on, one each side of the lane, while the first one's kill still counts for the combo.
		Slash(Hit(a));
		Slash(Hit(b), 4f);
		Assert.True(b.CheckDead());
		Assert.Equal(3, Player.self.attribute.ComboCount);
		Assert.Equal(3, Player.self.attribute.MaxComboCount);
		Host.Run(0.1f);
		Assert.True(tools.combo.activeSelf);
		Host.Run(tools.getComboShowTime() + 0.5f);
		Assert.False(tools.combo.activeSelf);
		Assert.Equal(0.14f, UIGameRun.instance.MP.value, 3);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void FifteenSlashKillsFillMpForTheHerosSkillWhichSpendsIt()
	{
		Scene.ToMenu();
		// The hero's first slot holds his own skill, as the skill screen's refresh leaves it.
		LTUIInterface.instance.SetHeroSkillLevel(0, 0, 0);
		LTUIInterface.instance.SetHeroSkillType(0, UISkillType.Specific_1, 0);
		Host.Type("start");
		Host.Type("play 3");
		UIGameRun hud = Scene.Panel<UIGameRun>("GameRunPanel");
		UILabel mp = hud.MP.transform.FindChild("Label").GetComponent<UILabel>();
		EnemyManager first = Scene.RunUntil(() => LiveEnemy(), 30f);
		Slash(Hit(first));
		Host.Type("onClickItemTool1");            // 7 MP: not enough
		Assert.False(Player.self.skillManager.playSkill);
		Assert.Equal("7/100", mp.text);
		for (int i = 0; i < 40 && hud.MP.value < 1f; i++)
		{
			EnemyManager enemy = Scene.RunUntil(() => LiveEnemy() != null && LiveEnemy().transform.position.z < Player.self.transform.position.z + 250f ? LiveEnemy() : null, 30f);
			Slash(Hit(enemy), 4f);
		}
		Assert.Equal(15, Player.self.attribute.KillEnemysCount);
		Assert.Equal("100/100", mp.text);
		Assert.True(hud.skillbtn[0].GetComponent<TweenScale>().enabled);

		Host.Type("onClickItemTool1");          // whirlwind: 4 s in which nothing hurts the hero
		Assert.Equal("0/100", mp.text);
		Assert.True(Player.self.skillManager.CheckCharacterSkill(SkillManager.CharacterSkill.CHARACTER_SKILL_WHIRLWIND));
		Assert.True(Player.self.skillManager.CheckSkillProtected());
		Host.Run(5f);
		Assert.False(Player.self.skillManager.playSkill);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheOneHitKillToolKillsTheEnemyAheadAndShowsItsBanner()
	{
		Scene.ToRun();
		EnemyManager enemy = Scene.RunUntil(() => LiveEnemy(), 30f);
		Scene.RunUntil(() => Player.self.transform.position.z > enemy.transform.position.z - 80f ? enemy : null, 30f);
		Host.Type("OnClickTools_YiJiBiSha");      // the one the run starts with
		Assert.Equal(0, LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Tools5_YijiBisha));
		Assert.True(Player.self.stopRunInSuperSkill);
		Scene.RunUntil(() => Player.self.stopRunInSuperSkill ? null : enemy, 5f);
		Assert.True(enemy.CheckDead());
		Host.Run(0.5f);
		Assert.Equal("3", UIGameRun.instance.KillEnemyNum.text);    // and the two beside it
		Assert.True(Scene.Panel<UI_yijibiSha>("GameRunPanel").YiJiBiSha.transform.FindChild("Sha").gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	// The hero's whirlwind from the game's test key, configured with a single clip and a weapon that starts put away.
	[Fact]
	public void TheWhirlwindWithOneClipLoopsTheWeaponsParticlesAndEnds()
	{
		Scene.ToRun();
		ParticleManager pm = Player.self.modelControl.GetParticleManager();
		pm.weapon = new GameObject("weapon");
		ParticleSystem trail = new GameObject("trail").AddComponent<ParticleSystem>();
		trail.playOnAwake = trail.loop = false;
		trail.transform.parent = pm.weapon.transform;
		pm.weapon.SetActive(false);
		Player.self.modelControl.characterSkill[0].skillName = new[] { "skill1" };
		Host.Type("Alpha1");
		Assert.True(Player.self.skillManager.CheckCharacterSkill(SkillManager.CharacterSkill.CHARACTER_SKILL_WHIRLWIND));
		Assert.True(pm.weapon.activeSelf);
		Assert.True(trail.isPlaying && trail.loop);
		Host.Run(10f);
		Assert.False(Player.self.skillManager.playSkill);
		Assert.False(pm.weapon.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	// The banner's flag raised again, as SuperSkill.RotateInEnd raises it, while the first banner is still shown.
	[Fact]
	public void TheOneHitKillBannerRaisedAgainWhileShownEndsWhereItStarted()
	{
		Scene.ToRun();
		Transform banner = Scene.Panel<UI_yijibiSha>("GameRunPanel").YiJiBiSha.transform;
		Vector3 yi = banner.FindChild("Yi").localPosition;
		LTUIInterface.instance.SetYiJiBiSha(true);
		Host.Run(0.5f);
		LTUIInterface.instance.SetYiJiBiSha(true);
		Host.Run(1f);
		Assert.True(banner.FindChild("Sha").gameObject.activeSelf);
		Host.Run(2f);
		Assert.False(banner.FindChild("Yi").gameObject.activeSelf);
		Assert.Equal(yi, banner.FindChild("Yi").localPosition);
		Assert.Empty(Engine.exceptions);
	}
}
