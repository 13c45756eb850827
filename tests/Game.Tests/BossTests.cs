using System;
using UnityEngine;
using Xunit;

// Job 7: the bosses that the shipped road config sends after the snowfield, one stage each: the tree boss, the reverse
// enemy's reward stage and the stone boss; fought with the finger slide of FightTests.
public class BossTests
{
	static TreeBoss ToTreeBoss()
	{
		Scene.ToRun();
		return Scene.RunUntil(() => (TreeBoss)UnityEngine.Object.FindObjectOfType(typeof(TreeBoss)), 150f);
	}

	// Past the tree boss with the one-hit-kill tool the run starts with, on to the reward stage's first road, where the
	// reverse enemy wakes as the hero comes.
	static ReverseEnemy ToReverseEnemy()
	{
		ToTreeBoss();
		Host.Run(1f);
		Host.Type("OnClickTools_YiJiBiSha");
		ReverseEnemy enemy = BossManager.self.reverseBoss.GetComponent<ReverseEnemy>();
		return Scene.RunUntil(() => enemy.normalAttack.activeInHierarchy ? enemy : null, 60f);
	}

	// Left alone, the reverse enemy runs off and the stone boss's stage comes.
	static StoneBoss ToStoneBoss()
	{
		ToReverseEnemy();
		return Scene.RunUntil(() => (StoneBoss)UnityEngine.Object.FindObjectOfType(typeof(StoneBoss)), 120f);
	}

	// The hit collider of a stone or plane the stone boss threw, once it can be struck.
	static Collider Shot()
	{
		foreach (ForestBossStone s in UnityEngine.Object.FindObjectsOfType(typeof(ForestBossStone)))
			if (!s.IsGameObjectFree() && s.collider.activeInHierarchy) return s.collider.GetComponentInChildren<Collider>();
		foreach (SmallPlane p in UnityEngine.Object.FindObjectsOfType(typeof(SmallPlane)))
			if (!p.IsGameObjectFree() && p.collider.activeInHierarchy) return p.collider.GetComponentInChildren<Collider>();
		return null;
	}

	static int Runes()
	{
		PlayerAttribute a = Player.self.attribute;
		return a.GreenStoneCount + a.BlueStoneCount + a.YellowStoneCount;
	}

	// Slashes of one hit point each (of twenty), the bar following; the death drops a rune, the run goes on, the hero picks it up.
	static void SlashToDeathThenPickUpTheRune(Collider hit, enemyBlood blood, Func<bool> dead, GameObject boss, float z)
	{
		int bosses = Player.self.attribute.KillBossCount;
		int left = (int)blood.curValue;
		FightTests.Slash(hit);
		Assert.Equal(left - 1f, blood.curValue);
		Assert.Equal((left - 1) / 20f, blood.bar.localScale.x, 3);
		for (int i = 0; i < left - 2; i++) FightTests.Slash(hit);
		Assert.False(dead());
		Assert.Equal(z, Player.self.transform.position.z);
		FightTests.Slash(hit);
		Assert.True(dead());
		Assert.Equal(0f, blood.bar.localScale.x);
		Assert.Equal(bosses + 1, Player.self.attribute.KillBossCount);
		GameObject rune = Player.self.bossStone;
		Assert.Contains(rune.name, new[] { "greendfushi", "bluefushi", "yellowdfushi" });

		int runes = Runes();
		Host.Run(4f);
		Assert.True(Player.self.transform.position.z > z + 20f);
		Assert.False(boss.activeSelf);
		Assert.False(rune.activeSelf);
		Assert.Equal(runes + 1, Runes());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheStoneBossThrowsWhatSlashesBreakThenOpensToTakeThemOnItsHpBarAndDiesDroppingARune()
	{
		StoneBoss boss = ToStoneBoss();
		Assert.True(Player.self.stopRunInBossLevel);
		int hp = Player.self.attribute.CurHp;
		float z = Player.self.transform.position.z;

		// Its first throw, two stones or a plane, is broken before it reaches the hero; then it opens up.
		int broken = 0;
		for (float t = 0f; t < 15f && !(boss.collider.activeSelf && !smoothfollow.self.startCamera.animation.isPlaying); t += Engine.frameStep)
		{
			Collider shot = Shot();
			if (shot == null) { Engine.Frame(); continue; }
			FightTests.Slash(shot);
			Assert.False(shot.gameObject.activeInHierarchy);
			broken++;
		}
		Assert.InRange(broken, 1, 2);
		Assert.Equal(hp, Player.self.attribute.CurHp);

		SlashToDeathThenPickUpTheRune(boss.transform.FindChild("collider/hit").collider, boss.blood, boss.CheckDead, boss.gameObject, z);
	}

	[Fact]
	public void AStoneOrPlaneLeftAloneStrikesTheHeroDown()
	{
		ToStoneBoss();
		int hp = Player.self.attribute.CurHp;
		Assert.Equal(200, hp);
		Scene.RunUntil(() => Player.self.attribute.CurHp < hp ? Player.self : null, 15f);
		// It hits two enemy levels up, more than a fresh hero's 200.
		Assert.Equal(0, Player.self.attribute.CurHp);
		Assert.Equal(PlayerState.dead, Player.self.m_playerState);
		Assert.Empty(Engine.exceptions);
	}

	// A plane the pool hands out again, after one that flew off unseen, is launched unarmed, as the first one was.
	[Fact]
	public void APlaneLaunchedAgainFromThePoolIsArmedOnlyAfterItsAttackTime()
	{
		Scene.ToRun();
		StoneBoss boss = ObjectPool.self.getObject("scene7_boss0").transform.FindChild("boss/StoneBoss").GetComponent<StoneBoss>();
		for (int flight = 0; flight < 2; flight++)
		{
			GameObject go = ObjectPool.self.getObject("SmallPlane");
			go.SetActive(true);
			SmallPlane plane = go.GetComponent<SmallPlane>();
			plane.stoneBoss = boss;
			plane.SetStartPosition(go.transform.position, false);
			Assert.False(plane.collider.activeSelf);
			Assert.True(Scene.RunUntil(() => plane.IsGameObjectFree(), 10f));    // flown off unseen
		}
		Assert.Empty(Engine.exceptions);
	}

	static SmallEnemy Ghost()
	{
		return Scene.RunUntil(() => (SmallEnemy)UnityEngine.Object.FindObjectOfType(typeof(SmallEnemy)), 10f);
	}

	// A ghost sent while the hero faces back (-z) runs to 40 beyond the near edge of his target that way.
	[Fact]
	public void AGhostSentWhileTheHeroFacesBackStandsFortyBeyondHisTarget()
	{
		Scene.ToRun();
		Player.self.transform.forward = -Vector3.forward;
		Bounds target = Player.self.bossTarget.collider.bounds;
		SmallEnemy ghost = ObjectPool.self.getObject("smallshigui").GetComponent<SmallEnemy>();
		ghost.transform.position = target.center + -Vector3.forward * 50f;
		ghost.gameObject.SetActive(true);
		ghost.OnStart(false);
		float z = target.min.z - 40f;
		Scene.RunUntil(() => Mathf.Abs(ghost.transform.position.z - z) < 0.01f, 10f);
		Assert.Equal(z, ghost.transform.position.z, 2);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheTreeBossStopsTheRunSendsAGhostThatStrikesTheHeroTakesSlashesToItsHpBarAndDiesDroppingARune()
	{
		TreeBoss boss = ToTreeBoss();
		Assert.True(Player.self.stopRunInBossLevel);
		Host.Run(1f);
		float z = Player.self.transform.position.z;
		Assert.True(boss.blood.gameObject.activeSelf);

		// A stone ghost comes from the boss to stand 40 ahead of the hero, strikes him, and falls to two slashes.
		SmallEnemy ghost = Ghost();
		Scene.RunUntil(() => Player.self.attribute.CurHp < 200 ? ghost : null, 10f);
		Assert.InRange(Player.self.attribute.CurHp, 1, 199);
		Assert.InRange(ghost.transform.position.z - z, 40f, 41f);
		Collider hit = ghost.normalAttack.GetComponentInChildren<Collider>();
		FightTests.Slash(hit);
		Assert.True(ghost.normalAttack.activeSelf);
		FightTests.Slash(hit);
		Assert.False(ghost.normalAttack.activeSelf);
		Host.Run(1.5f);
		Assert.False(ghost.gameObject.activeSelf);

		SlashToDeathThenPickUpTheRune(boss.transform.FindChild("model/hit").collider, boss.blood, boss.CheckDead, boss.gameObject, z);
	}

	[Fact]
	public void TheOneHitKillToolKillsTheTreeBossAndItsGhost()
	{
		TreeBoss boss = ToTreeBoss();
		SmallEnemy ghost = Ghost();
		Host.Run(1f);
		Host.Type("OnClickTools_YiJiBiSha");
		Scene.RunUntil(() => boss.CheckDead() ? boss : null, 5f);
		Assert.True(boss.CheckDead());
		Assert.False(ghost.normalAttack.activeSelf);    // its ghost too, through the trigger on it
		Assert.Equal(1, Player.self.attribute.KillBossCount);
		Assert.True(Player.self.bossStone.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheOneHitKillToolKillsTheReverseEnemy()
	{
		ReverseEnemy enemy = ToReverseEnemy();
		LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Tools5_YijiBisha, 1);    // one bought in the tools shop
		Host.Type("OnClickTools_YiJiBiSha");
		Scene.RunUntil(() => enemy.CheckDead() ? enemy : null, 5f);
		Assert.True(enemy.CheckDead());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheReverseEnemyKeepsAheadTakesSlashesAndDiesDroppingCoinsAndARune()
	{
		ReverseEnemy enemy = ToReverseEnemy();
		Assert.Equal(1f, enemy.blood.bar.localScale.x);
		Collider hit = enemy.collider.collider;
		Func<ReverseEnemy> inReach = () => enemy.transform.position.z - Player.self.transform.position.z < 40f ? enemy : null;

		Scene.RunUntil(inReach, 10f);
		FightTests.Slash(hit);
		Assert.Equal(90f, enemy.blood.curValue);
		Assert.Equal(0.9f, enemy.blood.bar.localScale.x, 3);
		for (int i = 0; i < 30 && !enemy.CheckDead(); i++)
		{
			Scene.RunUntil(inReach, 10f);
			FightTests.Slash(hit);
		}
		Assert.True(enemy.CheckDead());
		Assert.Equal(0f, enemy.blood.bar.localScale.x);
		GameObject rune = null;
		foreach (Transform item in GameControl.items.transform)
			if ((item.name == "bluefushi" || item.name == "yellowdfushi") && item.gameObject.activeSelf) rune = item.gameObject;
		Assert.NotNull(rune);

		// Coins rain from it for its death, then it is gone and the hero runs on over the rune.
		int coins = Player.self.attribute.CurCoin, runes = Runes();
		Host.Run(4f);
		Assert.False(enemy.gameObject.activeSelf);
		Assert.True(Player.self.attribute.CurCoin >= coins + 40);
		Assert.False(rune.activeSelf);
		Assert.Equal(runes + 1, Runes());
		Assert.Empty(Engine.exceptions);
	}
}
