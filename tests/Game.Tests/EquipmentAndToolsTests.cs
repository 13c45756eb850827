using UnityEngine;
using Xunit;

// Jobs 12 and 15: the equipment missions and their awards, and the tools bought in the tools shop and used in a run.
public class EquipmentAndToolsTests
{
	// A rune as a road's ItemListener lays one out from the pool, a few metres ahead: the hero runs into it.
	static void PickUp(string rune)
	{
		GameObject obj = ObjectPool.self.getObject(rune);
		obj.transform.position = Player.self.transform.position + Player.self.transform.forward * 4f;
		obj.SetActive(true);
		Host.Run(0.5f);
	}

	[Fact]
	public void RunesPickedUpMeetTheFirstEquipmentMissionAndItsAwardRaisesMaxHpOnce()
	{
		Scene.ToRunPastTutorial();
		LTUIInterface ui = LTUIInterface.instance;
		// A save with 2000 coins, the first condition of the first hero's first equipment; the second is 10 red runes.
		ui.AddPlayerCurrency(UICurrencyType.Coin, 1000);
		UIEquipConstruct equip = UIReadData.instance.getCurrentEquipData(0, 0);
		int index = equip.Conditions[1] - 1;
		string type = UIReadData.instance.mission_cons[index].mission_Type;
		int total = ui.getMissionTotalNum(index);
		Assert.Equal(missionType.Mission_Rune_Red, UIMissionSystem.instance.getCurrentMissionType(type));
		int start = ui.getCurrentMissionNum(0, 0, type, 1);
		Assert.True(start < total);
		Assert.False(UIMissionSystem.instance.checkMissionState(0, index));

		for (int i = start; i < total; i++) PickUp("redfushi");
		Assert.Equal(total, ui.getCurrentMissionNum(0, 0, type, 1));
		Assert.True(UIMissionSystem.instance.checkMissionState(0, index));
		Assert.True(UIMissionSystem.instance.checkMissionState(0, equip.Conditions[0] - 1));

		// The die screen settles the missions: the slot is done and its runes spent, the coins (not spendable) stay.
		Scene.Die();
		UIGameDieOver die = Scene.Panel<UIGameDieOver>("GameDieOverPanel");
		Assert.Equal(UIStateSet.Complete, ui.getMissionState(0, 0));
		Assert.Equal(0, ui.GetPlayerCurrency(UICurrencyType.Red_Rune));
		Assert.Equal(2000, ui.GetPlayerCurrency(UICurrencyType.Coin));
		Assert.Equal("继续游戏可提高符石获取率", die.interpolationDesc1.text);

		// Its award, claimed on the equipment panel the die screen opens, counts once however often it is pressed.
		int maxHp = ui.getCurrentRoleMaxHp(0, 0), attack = ui.getRoleAttack(0, 0);
		Host.Type("equip");
		UIGameRunUpdateItem item = Scene.Panel<UIGameRunUpdateItem>("GameRunUpdateItemPanel");
		Assert.Equal(total + "/" + total, item.MissionJoin2.text);
		Host.Type("achieve achieve");
		Assert.Equal(attack + equip.Rewards[0, 1], ui.getRoleAttack(0, 0));
		Assert.Equal(maxHp + equip.Rewards[1, 1], ui.getCurrentRoleMaxHp(0, 0));
		Assert.Equal("1", MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("EquipAdded_0_0"))));

		// Back on the die screen, which now names the next equipment; the revive fills the raised max HP.
		Host.Type("close");
		Assert.True(die.gameObject.activeSelf);
		Assert.Equal(UIconfig.Equip_name[0, 1], die.Equip_desc.transform.FindChild("Name").GetComponent<UILabel>().text);
		Host.Type("continue");
		Assert.Equal(maxHp + equip.Rewards[1, 1], Player.self.attribute.CurHp);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void OnTheHeroScreenTheEquipmentPanelCompletesAMetMissionAndGivesItsAward()
	{
		Scene.ToMenu();
		Host.Type("start");
		LTUIInterface ui = LTUIInterface.instance;
		// A save with 2000 coins and 10 red runes, the two conditions of the first hero's first equipment.
		ui.AddPlayerCurrency(UICurrencyType.Coin, 1000);
		ui.AddPlayerCurrency(UICurrencyType.Red_Rune, 4);
		int maxHp = ui.getCurrentRoleMaxHp(0, 0);

		Host.Type("onClickToItemPanel");    // the first equipment's button
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO_ITEM, ui.getState());
		Assert.Equal(UIStateSet.Complete, ui.getMissionState(0, 0));
		Assert.Equal(0, ui.GetPlayerCurrency(UICurrencyType.Red_Rune));
		Host.Type("achieve");
		Assert.Equal(maxHp + 100, ui.getCurrentRoleMaxHp(0, 0));
		Host.Type("close");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, ui.getState());
		Assert.False(LTUIManager.instance.GetPanel("ItemClickToPanel").activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ToolsAreUsedFromTheHudAndBoughtInTheToolsShop()
	{
		Scene.ToRunPastTutorial();
		LTUIInterface ui = LTUIInterface.instance;
		PlayerAttribute a = Player.self.attribute;
		UIGameRun hud = Scene.Panel<UIGameRun>("GameRunPanel");
		// A new save holds one of each tool. The shield lasts its table time and takes the blows.
		Host.Type("protect");
		Assert.Equal(0, ui.GetPlayerCurrency(UICurrencyType.Tools1_Protect));
		Assert.Equal("0", hud.ToolsBtn[0].transform.FindChild("number").GetComponent<UILabel>().text);
		Assert.InRange(ItemsFactory.factory.GetItemValue(ItemType.ITEM_PROTECT), 9f, UIReadData.instance.tools_cons[1].toolsUseTime);
		Player.self.OnHurt(50);
		Assert.Equal(a.MaxHp, a.CurHp);

		// With none left the button opens the tools shop, and the run waits for it.
		Host.Type("protect");
		Assert.Equal(UIconfig.GS_GAME_TOOLS_SHOP, ui.getState());
		Assert.True(ui.getGamePauseState());
		UIGameRunToolsShop shop = Scene.Panel<UIGameRunToolsShop>("GameRunToolsShopPanel");
		Host.Type("buyProtect buyHpRecovery");
		Assert.Equal(0, ui.GetPlayerCurrency(UICurrencyType.Coin));
		Assert.Equal(1, ui.GetPlayerCurrency(UICurrencyType.Tools1_Protect));
		Assert.Equal(2, ui.GetPlayerCurrency(UICurrencyType.Tools4_HpRecovery));
		Assert.Equal("已有1个", shop.ToolsNumberLabel[1].text);
		Host.Type("close");
		Assert.Equal(UIconfig.GS_GAME_RUN, ui.getState());
		Assert.False(ui.getGamePauseState());
		Assert.Equal("1", hud.ToolsBtn[0].transform.FindChild("number").GetComponent<UILabel>().text);

		// Once the shield is gone a blow hurts, and the HP recovery heals the table's 200 up to the maximum.
		Host.Run(10f);
		Assert.False(ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_PROTECT));
		Player.self.OnHurt(150);
		Assert.Equal(a.MaxHp - 150, a.CurHp);
		Host.Type("hprecovery");
		Assert.Equal(a.MaxHp, a.CurHp);
		Assert.Equal(1, ui.GetPlayerCurrency(UICurrencyType.Tools4_HpRecovery));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ToolsShopPaymentsGrantNothingWhenTheBillingAnswersUnpaid()
	{
		Scene.ToRunPastTutorial();
		LTUIInterface ui = LTUIInterface.instance;
		Host.Type("protect protect");
		Assert.Equal(UIconfig.GS_GAME_TOOLS_SHOP, ui.getState());

		// The gift pack is a real payment (price type 3).
		Host.Type("buyGift");
		Assert.Equal(0, ui.GetPlayerCurrency(UICurrencyType.Tools_all));
		Assert.Equal(1000, ui.GetPlayerCurrency(UICurrencyType.Coin));
		// Short of coins, a tool starts a coin payment instead.
		Host.Type("buyProtect buyProtect buyProtect");
		Assert.Equal(0, ui.GetPlayerCurrency(UICurrencyType.Coin));
		Assert.Equal(2, ui.GetPlayerCurrency(UICurrencyType.Tools1_Protect));
		Assert.Equal(UIconfig.GS_GAME_TOOLS_SHOP, ui.getState());
		Assert.True(ui.getGamePauseState());
		Assert.Empty(Engine.exceptions);
	}
}
