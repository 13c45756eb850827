using UnityEngine;
using Xunit;

// The hero screen (UpdatePropertyPanel) and the panels it opens: unlocking and levelling heroes, their skill slots.
// Billing answers unpaid, so a purchase the save cannot pay for grants nothing.
public class HeroTests
{
	[Fact]
	public void ALockedHeroIsBoughtOnlyOnceItsPriceIsThere()
	{
		Scene.ToMenu();
		LTUIInterface ui = LTUIInterface.instance;
		Host.Type("start Item1");
		UIUpdateHero hero = Scene.Panel<UIUpdateHero>("UpdatePropertyPanel");
		Assert.Equal(1, hero.curRoleId);
		Assert.Equal("open_hero", hero.start_buyhero.spriteName);
		Assert.True(hero.heroPrice[1].activeSelf);

		// 60 diamonds; the fresh save has 10, so a diamond pack is asked for, unpaid: nothing changes, no run starts.
		Host.Type("play");
		Assert.False(ui.isCurHeroUnlock(1));
		Assert.Equal(10, ui.getHeroDiamonts());
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, ui.getState());

		ui.setHeroDiamonts(510);                 // as a save from earlier play holds it
		Host.Type("play");
		Assert.True(ui.isCurHeroUnlock(1));
		Assert.Equal(450, ui.getHeroDiamonts());
		Assert.Equal(UIStateSet.Open, ui.getMissionState(1, 0));
		Assert.Equal("game_start", hero.start_buyhero.spriteName);
		Assert.False(hero.heroHeadsbtn[1].transform.Find("lock").gameObject.activeSelf);
		Assert.False(hero.heroPrice[1].activeSelf);

		// Hero 2 costs 60000 coins; short of them its real-money unlock is asked for, unpaid.
		Host.Type("Item2 play");
		Assert.False(ui.isCurHeroUnlock(2));
		Assert.Equal(1000, ui.GetPlayerCurrency(UICurrencyType.Coin));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AHeroLevelsUpForCoinsThenDiamondsAndTheRestArePayments()
	{
		Scene.ToMenu();
		LTUIInterface ui = LTUIInterface.instance;
		Host.Type("start onClickToRoleUpdate");
		UIUpdateRoleProperty role = Scene.Panel<UIUpdateRoleProperty>("RoleupdatePanel");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO_ROLE, ui.getState());
		Assert.Equal("LV1", role.currentLevels[0].text);

		// Lv2 costs 5000 coins: with the save's 1000 a coin pack is asked for, unpaid.
		Host.Type("updateCurrentPropertyToNext");
		Assert.Equal(0, ui.getHeroLevel(0));
		ui.AddPlayerCurrency(UICurrencyType.Coin, 4000);
		Host.Type("updateCurrentPropertyToNext");
		Assert.Equal(1, ui.getHeroLevel(0));
		Assert.Equal(0, ui.GetPlayerCurrency(UICurrencyType.Coin));
		Assert.Equal("LV2", role.currentLevels[0].text);
		Assert.Equal("恭喜你，开启新技能!", Scene.Panel<UITipShow>("TipsShowPanel").tipshowLable.text);
		Host.Type("onSureClick");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO_ROLE, ui.getState());

		// Lv3 costs 20 diamonds (10 in the save, then 510).
		Host.Type("updateCurrentPropertyToNext");
		Assert.Equal(1, ui.getHeroLevel(0));
		ui.setHeroDiamonts(510);
		Host.Type("updateCurrentPropertyToNext");
		Assert.Equal(2, ui.getHeroLevel(0));
		Assert.Equal(490, ui.getHeroDiamonts());
		Assert.Equal("LV3", role.currentLevels[0].text);
		Host.Type("onSureClick");

		// Lv4 and "to the top" are real-money payments, unpaid.
		Host.Type("updateCurrentPropertyToNext updateCurrentPropertyToTop");
		Assert.Equal(2, ui.getHeroLevel(0));
		Assert.Equal(490, ui.getHeroDiamonts());

		Host.Type("onBackToUpdatePropertyPanel");
		Assert.False(role.gameObject.activeSelf);
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, ui.getState());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ASkillSlotOpensWithTheHerosLevelAndARefreshSpinsInTheHerosOwnSkill()
	{
		Scene.ToMenu();
		LTUIInterface ui = LTUIInterface.instance;
		// At Lv1 no skill is open: the tip leads to the hero's upgrade, and Lv2 opens the first slot.
		Host.Type("start onSkill1");
		Assert.Equal("升级人物可开启英雄技能", Scene.Panel<UITipShow>("TipsShowPanel").tipshowLable.text);
		Host.Type("onSureClick");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO_ROLE, ui.getState());
		ui.AddPlayerCurrency(UICurrencyType.Coin, 4000);
		Host.Type("updateCurrentPropertyToNext onSureClick onBackToUpdatePropertyPanel");
		Assert.Equal(UISkillType.Lightning_Storm, ui.getHeroSkillType(0, 0));

		Host.Type("onSkill1");
		UISkillItemDescription skill = Scene.Panel<UISkillItemDescription>("SkillClickToPanel");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO_SKILL, ui.getState());
		Assert.Equal("闪电风暴", skill.skillName.text);

		// A refresh costs 4000 coins: with none left a coin pack is asked for, unpaid, and nothing spins.
		Host.Type("onSkillRefresh");
		Assert.Equal(UISkillType.Lightning_Storm, ui.getHeroSkillType(0, 0));
		Assert.False(skill.RefreshPanel.gameObject.activeSelf);
		ui.AddPlayerCurrency(UICurrencyType.Coin, 4000);
		Host.Type("onSkillRefresh");
		Assert.Equal(0, ui.GetPlayerCurrency(UICurrencyType.Coin));
		Assert.True(UISlotMachine.self.Enabel);
		Host.Run(4f);
		Assert.False(UISlotMachine.self.Enabel);
		Assert.False(skill.RefreshPanel.gameObject.activeSelf);
		// The first refresh always draws one of the hero's own two skills, at skill level 0.
		UISkillType drawn = ui.getHeroSkillType(0, 0);
		Assert.Contains(drawn, new[] { UISkillType.Specific_1, UISkillType.Specific_2 });
		Assert.Equal(0, ui.getHeroSkillLevel(0, 0));
		string icon = UIconfig.skillIcon[0, drawn == UISkillType.Specific_1 ? 0 : 1];
		Assert.Equal(icon, Scene.Panel<UIUpdateHero>("UpdatePropertyPanel").skillbtn[0].transform.Find("Background").GetComponent<UISprite>().spriteName);

		// The hero's own skill opens the upgrade panel for the slot clicked; an upgrade is a payment (paid the second time).
		Host.Type("onBackToUpdateHeroPanel onSkill1");
		UISkillUpdateProperty upgrade = Scene.Panel<UISkillUpdateProperty>("SkillUpdatePanel");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO_SKILL_UPDATE, ui.getState());
		Assert.Equal(0, upgrade.skillUpdateIndex);
		Host.Type("updateSkillToNext");
		Assert.Equal(0, ui.getHeroSkillLevel(0, 0));
		PaymentManager.instance.paymentSdk.answerPaid = true;
		Host.Type("updateSkillToNext");
		Assert.Equal(1, ui.getHeroSkillLevel(0, 0));
		Assert.Equal("2", upgrade.propertylevel[0].text);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AStoryTriggerShowsItsBannerOnTheHudWithItsVoiceAndTheTeamRunsAlong()
	{
		Scene.ToMenu();
		Host.Type("music start");
		Host.Type("play 3");
		UIgameEffect hud = Scene.Panel<UIgameEffect>("GameRunPanel");
		// The snowfield's entry road (scene_to4) holds story 0, one step, the mid-lane melee; then the team's trigger,
		// which the snowfield asked for (ShowTeamTutorial).
		Transform road = Scene.RunUntil(() => RoadManager.self.teamTutorialUsed ? MapManager.self.scene.transform.FindChild("scene_to4") : null, 150f);
		Assert.True(hud.xialaKuang.gameObject.activeSelf);
		Assert.Equal(UIconfig.Xiala_ZiTips[6], hud.xialaKuang.text);
		Assert.Equal(UIconfig.JuQingTxt[6, 0] + "\n" + UIconfig.JuQingTxt[6, 1], hud.juqing.text);
		Assert.True(MusicManager.self.audio.isPlaying);
		Assert.Equal("story6", MusicManager.self.audio.clip.name);

		Scene.RunUntil(() => RoadManager.self.ShowTeamTutorial ? null : road, 5f);
		Transform[] heroes = System.Array.FindAll(Player.self.rolesTrans, h => h.gameObject.activeSelf && h.parent == null);
		Assert.Equal(2, heroes.Length);
		Assert.Equal(-1, System.Array.IndexOf(heroes, Player.self.rolesTrans[Player.self.CharacterIndex]));
		float z = heroes[0].position.z;
		Engine.Run(1f);
		Assert.True(heroes[0].position.z > z + 5f);
		Engine.Run(2.5f);
		Assert.False(hud.xialaKuang.gameObject.activeSelf);
		// The story had one step: entering again shows nothing.
		road.FindChild("story").SendMessage("OnTriggerEnter", Player.self.collider);
		Engine.Frame();
		Assert.False(hud.xialaKuang.gameObject.activeSelf);
		// The road piece going back to the pool takes the team home.
		Scene.RunUntil(() => road.gameObject.activeSelf ? null : road, 40f);
		Assert.False(heroes[0].gameObject.activeSelf || heroes[1].gameObject.activeSelf);
		Assert.NotNull(heroes[0].parent);
		Assert.Empty(Engine.exceptions);
	}

	// With two heroes only, the other one runs along alone.
	[Fact]
	public void WithTwoHeroesTheOtherOneRunsAlongAlone()
	{
		Scene.ToRun();
		Assert.Equal(0, Player.self.CharacterIndex);
		System.Array.Resize(ref Player.self.rolesTrans, 2);
		Transform other = Player.self.rolesTrans[1];
		GameObject road = ObjectPool.self.getObject("scene_to4");
		road.transform.position = Player.self.transform.position;
		road.SetActive(true);
		RoadManager.self.ShowTeamTutorial = true;
		road.transform.FindChild("team").SendMessage("OnTriggerEnter", Player.self.collider);
		Engine.Frame();
		float z = other.position.z;
		Engine.Run(1f);
		Assert.True(other.position.z > z + 5f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ARivalHeroTauntsFromARoadPieceThenRunsOff()
	{
		Scene.ToRun();
		// The palace's entry road (scene_to3) coming into play puts the rival, another hero's model, on it facing the player.
		GameObject rival = BossManager.self.storyEnemy;
		Transform taunt = Scene.RunUntil(() => rival.activeSelf ? MapManager.self.scene.transform.FindChild("scene_to3/taunt") : null, 60f);
		Assert.Equal(taunt.FindChild("enemy").position, rival.transform.position);
		Assert.Equal(180f, rival.transform.eulerAngles.y, 3);
		Transform model = rival.transform.GetChild(0);
		Assert.NotSame(Player.self.rolesTrans[Player.self.CharacterIndex], model);

		// The hero reaches its trigger and the rival runs off; out of sight it is gone and the model is back in its place.
		Scene.RunUntil(() => Player.self.transform.position.z > taunt.position.z ? taunt : null, 30f);
		Engine.Run(1f);
		Assert.True(rival.transform.position.z - Player.self.transform.position.z > 100f);
		Engine.Run(6f);
		Assert.False(rival.activeSelf);
		Assert.False(model.gameObject.activeSelf);
		Assert.NotSame(rival.transform, model.parent);
		Assert.Empty(Engine.exceptions);
	}
}
