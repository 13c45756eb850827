using System;
using UnityEngine;
using Xunit;

// Job 5: what the hero picks up in a run.
public class CollectTests
{
	// The item an ItemListener dropped on the road ahead, if any.
	static GameObject DroppedItem()
	{
		foreach (ItemListener l in UnityEngine.Object.FindObjectsOfType(typeof(ItemListener)))
			foreach (Transform point in l.transform)
				if (point.childCount > 0 && point.GetChild(0).gameObject.activeSelf && point.position.z > Player.self.transform.position.z + 20f)
					return point.GetChild(0).gameObject;
		return null;
	}

	[Fact]
	public void TheHeroCollectsTheCoinsAndTheItemOnTheRoad()
	{
		Scene.ToRun();
		Host.Run(8f);
		Assert.True(Player.self.attribute.CurCoin >= 10);

		// Items lie on the right lane of some roads, half of the time.
		GameObject item = Scene.RunUntil(DroppedItem, 120f);
		Host.Type("D");
		int red = Player.self.attribute.RedStoneCount;
		Scene.RunUntil(() => item.activeSelf ? null : item, 20f);
		Assert.Same(ObjectPool.self.transform, item.transform.parent);
		if (item.name == "redfushi") Assert.Equal(red + 1, Player.self.attribute.RedStoneCount);
		else
		{
			Assert.Equal("MysteryBox", item.name);
			Assert.True(Scene.Panel<UIgameEffect>("GameRunPanel").baoxiang.activeSelf);
		}
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void APowerUpLastsItsTimeAndStopsWithThePause()
	{
		Scene.ToRun();
		float time = UIReadData.instance.tools_cons[(int)ItemType.ITEM_DOUBLEATTACK + 1].toolsUseTime;
		Host.Type("doubleattack");               // the HUD's tool button
		Assert.InRange(ItemsFactory.factory.GetItemValue(ItemType.ITEM_DOUBLEATTACK), time - 1f, time);
		Host.Type("Escape");
		float paused = ItemsFactory.factory.GetItemValue(ItemType.ITEM_DOUBLEATTACK);
		Host.Run(2f);
		Assert.Equal(paused, ItemsFactory.factory.GetItemValue(ItemType.ITEM_DOUBLEATTACK));
		Assert.True(ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_DOUBLEATTACK));
		Host.Type("onContinueGame");
		Host.Run(time);
		Assert.False(ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_DOUBLEATTACK));
		Assert.Empty(Engine.exceptions);
	}

	// A road piece ahead with its power-up (ObjectUtil.other) still lying on it, and with a trap when one is asked for.
	static GameObject RoadAhead(string name, string item, bool trap = false)
	{
		foreach (Transform road in RoadManager.self.scene.transform)
			if (road.name == name && road.gameObject.activeSelf && road.FindChild(item).gameObject.activeSelf
				&& road.position.z > Player.self.transform.position.z + 20f && (!trap || TrapOn(road))) return road.gameObject;
		return null;
	}

	static bool TrapOn(Transform road)
	{
		foreach (Transform t in GameControl.items.transform)
			if (t.name == "trap01" && t.gameObject.activeSelf && t.position == road.position) return true;
		return false;
	}

	[Fact]
	public void AShieldOnTheRoadTakesTheTrapsBlowForItsTimeAndComesBackWithTheRoad()
	{
		Scene.ToRunPastTutorial();
		RoadManager.self.levelChangeCount = 30;   // from 30 on every trap road draws its trap
		GameObject road = Scene.RunUntil(() => RoadAhead("scene7_norma1", "protect", true), 60f);
		GameObject shield = road.transform.FindChild("protect").gameObject;
		Host.Type("A");                           // the shield and then the trap lie on the left lane
		Scene.RunUntil(() => shield.activeSelf ? null : shield, 20f);
		Assert.False(shield.activeSelf);
		float time = UIReadData.instance.tools_cons[(int)ItemType.ITEM_PROTECT + 1].toolsUseTime;
		Assert.InRange(ItemsFactory.factory.GetItemValue(ItemType.ITEM_PROTECT), time - 1f, time);
		int hp = Player.self.attribute.CurHp;
		Scene.RunUntil(() => Player.self.transform.position.z > road.transform.position.z + 35f ? road : null, 5f);
		Assert.Equal(hp, Player.self.attribute.CurHp);

		// The magnet on a later road's left lane is taken too; the game gives it no effect.
		GameObject magnet = Scene.RunUntil(() => RoadAhead("scene7_norma2", "magnet"), 20f).transform.FindChild("magnet").gameObject;
		Scene.RunUntil(() => magnet.activeSelf ? null : magnet, 20f);
		Assert.False(magnet.activeSelf);

		Host.Type("D");                           // off the lane of the shields
		Host.Run(time);
		Assert.False(ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_PROTECT));
		// When the pool lays the road out again, its shield lies there again.
		Scene.RunUntil(() => road.activeSelf && road.transform.position.z > Player.self.transform.position.z ? road : null, 60f);
		Assert.True(shield.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheDoubleAttackKillsWithOneSlashAnEnemyThatAPlainSlashLeavesStanding()
	{
		Scene.ToRun();
		EnemyManager.enemyLevel = 2;              // the stronger enemies of a later stage
		int blow = LTUIInterface.instance.GetRoleCurrentAttack(-1) + 9;   // the most a plain slash deals
		EnemyManager enemy = Scene.RunUntil(() =>
		{
			foreach (EnemyManager em in UnityEngine.Object.FindObjectsOfType(typeof(EnemyManager)))
				if (em.enemy != null && em.enemy.gameObject.activeSelf && !em.CheckDead() && em.enemy.blood.curValue > blow
					&& em.transform.position.z > Player.self.transform.position.z + 20f) return em;
			return null;
		}, 60f);
		Scene.RunUntil(() => Player.self.transform.position.z > enemy.transform.position.z - 30f ? enemy : null, 10f);
		Host.Type("doubleattack");
		FightTests.Slash(enemy.enemy.normalActiveCollider.GetComponentInChildren<Collider>());
		Assert.True(enemy.CheckDead());
		Assert.Empty(Engine.exceptions);
	}
}
