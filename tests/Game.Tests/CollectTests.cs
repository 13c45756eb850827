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
		GameObject item = FightTests.RunUntil(DroppedItem, 120f);
		Host.Type("D");
		int red = Player.self.attribute.RedStoneCount;
		FightTests.RunUntil(() => item.activeSelf ? null : item, 20f);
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
	public void EachRunePickedUpCountsOne()
	{
		Scene.ToRun();
		int green = Player.self.attribute.GreenStoneCount;
		for (int i = 0; i < 2; i++)
		{
			GameObject rune = ObjectPool.self.getObject("greendfushi");
			rune.SetActive(true);
			rune.transform.FindChild("trigger").SendMessage("OnTriggerEnter", Player.self.collider);
			Assert.False(rune.activeSelf);
		}
		Assert.Equal(green + 2, Player.self.attribute.GreenStoneCount);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void APowerUpLastsItsTimeAndStopsWithThePause()
	{
		Scene.ToRun();
		float time = UIReadData.instance.tools_cons[(int)ItemType.ITEM_DOUBLEATTACK + 1].toolsUseTime;
		Host.Type("Keypad1");                    // Scoll's key for the double attack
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
}
