using UnityEngine;
using Xunit;

// Jobs 8, 9 and 11: the death and its die screen, the revive or the account screen after it, and the run's tasks.
public class EndOfRunTests
{
	// On until the palace's entry road (scene_to3) opens its scroll task, the one the forest's story picked; returns it.
	static UIGameMisson_State PalaceTask()
	{
		Scene.RunUntil(() => LTUIInterface.instance.getCurMission() >= 10, 60f);
		return UIReadData.gameMissionsList[UIReadData.gameMissionsList.Count + ""];
	}

	[Fact]
	public void DeathShowsTheDiePanelAndTenDiamondsReviveTheRunWhereItWas()
	{
		Scene.ToRunPastTutorial();
		Host.Run(1f);    // past the end of the tutorial's road
		PlayerAttribute a = Player.self.attribute;
		int coins = a.CurCoin;
		float distance = a.CurDistance;
		Assert.True(coins > 0);
		Scene.Die();

		GameObject panel = LTUIManager.instance.GetPanel("GameDieOverPanel");
		UIGameDieOver die = panel.GetComponent<UIGameDieOver>();
		Assert.True(panel.activeSelf);
		Assert.Equal(UIconfig.GS_GAME_DIEOVER, LTUIInterface.instance.getState());
		Assert.True(LTUIInterface.instance.getGamePauseState());
		Assert.Equal("0/200", Scene.Panel<UIGameRun>("GameRunPanel").HP.transform.FindChild("Label").GetComponent<UILabel>().text);
		// It names the first equipment still to earn and what is left of its first condition: 2000 coins, 1000 owned.
		Assert.Equal(UIconfig.Equip_name[0, 0], die.Equip_desc.transform.FindChild("Name").GetComponent<UILabel>().text);
		Assert.Equal("1000", die.interpolation.text);

		Host.Type("continue");
		Assert.Equal(0, LTUIInterface.instance.getHeroDiamonts());
		Assert.False(panel.activeSelf);
		Assert.Equal(UIconfig.GS_GAME_RUN, LTUIInterface.instance.getState());
		Assert.False(LTUIInterface.instance.getGamePauseState());
		Assert.Equal(PlayerState.normal, Player.self.m_playerState);
		Assert.Equal(200, a.CurHp);
		Assert.True(a.CurCoin >= coins);
		// Back at the last road end passed: a few metres short at most, then on from there.
		Assert.InRange(a.CurDistance, distance - 3f, distance + 3f);
		Host.Run(4f);
		Assert.True(a.CurDistance > distance);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void WithTheDiamondsSpentTheReviveIsAPaymentThatGrantsNothing()
	{
		Scene.ToRunPastTutorial();
		Scene.Die();
		Host.Type("continue");
		// The revive shields the hero for 2 seconds (ItemsFactory's protect).
		Assert.True(ItemsFactory.factory.IsItemInvisible());
		Host.Run(2f);
		Scene.Die();
		GameObject panel = LTUIManager.instance.GetPanel("GameDieOverPanel");
		Assert.True(panel.activeSelf);

		Host.Type("continue");
		Assert.True(panel.activeSelf);
		Assert.Equal(UIconfig.GS_GAME_DIEOVER, LTUIInterface.instance.getState());
		Assert.Equal(0, Player.self.attribute.CurHp);
		Assert.Equal(PlayerState.dead, Player.self.m_playerState);
		Assert.Equal(0, LTUIInterface.instance.getHeroDiamonts());

		Host.Type("close");
		Assert.False(panel.activeSelf);
		Assert.Equal(UIconfig.GS_GAME_OVER_ACCOUNT, LTUIInterface.instance.getState());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void GivingUpShowsTheScoreAndBackToTheMenuBanksTheCoinsAndKeepsTheBest()
	{
		Scene.ToRunPastTutorial();
		PlayerAttribute a = Player.self.attribute;
		// On until the hero has killed an enemy, so that kills and combo count in the score.
		Scene.RunUntil(() => a.KillEnemysCount > 0, 40f);
		Scene.Die();
		Host.Type("close");

		Assert.Equal(UIconfig.GS_GAME_OVER_ACCOUNT, LTUIInterface.instance.getState());
		UIGameAccount account = Scene.Panel<UIGameAccount>("GameAccountPanel");
		int coins = a.CurCoin, kills = a.KillEnemysCount, combo = a.MaxComboCount, distance = (int)a.CurDistance;
		Assert.True(kills > 0 && combo > 0);
		int score = (int)((coins * 0.2f) + (kills * combo) + (distance * 0.6f));
		Assert.Equal(coins + "", account.coin.text);
		Assert.Equal(kills + "", account.enemykill.text);
		Assert.Equal(distance + "", account.distance.text);
		Assert.Equal(score + "", account.Score.text);

		int bank = LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Coin);
		Host.Type("back");
		Assert.False(account.gameObject.activeSelf);
		Assert.True(LTUIManager.instance.GetPanel("UpdatePropertyPanel").activeSelf);
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, LTUIInterface.instance.getState());
		// The first hero's first level gives no coin bonus (UIconfig.CoinsAdd[0, 0] is 0).
		Assert.Equal(bank + coins, LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Coin));
		Assert.Equal(score, RankManager.instance.highestScore);
		Assert.Equal(distance, RankManager.instance.highestDistance);
		// The next run counts from nothing: the start road comes back and StartManager resets the counters.
		Assert.Equal(0, a.CurCoin);
		Assert.Equal(0f, a.CurDistance);
		Assert.Equal(0, a.KillEnemysCount);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void PlayingAgainFromTheAccountAlsoBanksTheRunsCoins()
	{
		Scene.ToRunPastTutorial();
		Scene.Die();
		Host.Type("close");
		int coins = Player.self.attribute.CurCoin;
		int bank = LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Coin);
		Assert.True(coins > 0);

		Host.Type("again");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, LTUIInterface.instance.getState());
		Assert.Equal(bank + coins, LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Coin));
		Assert.Equal(0, Player.self.attribute.CurCoin);
		Assert.Empty(Engine.exceptions);
	}

	// Deaths before the next runs give any task: the account lists none, and both ways back to the hero screen work.
	// (Back there the game may show a locked hero; Item0 picks the first again.)
	[Fact]
	public void AfterARunWithNoTaskTheAccountGoesBackToTheHeroScreen()
	{
		Scene.ToRunPastTutorial();
		Scene.Die();
		Host.Type("close back Item0 play 3");
		Scene.Die();
		Assert.Empty(UIReadData.gameMissionsList);
		Host.Type("close back");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, LTUIInterface.instance.getState());
		Host.Type("Item0 play 3");
		Scene.Die();
		Assert.Empty(UIReadData.gameMissionsList);
		Host.Type("close again");
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, LTUIInterface.instance.getState());
		Assert.False(LTUIInterface.instance.getGamePauseState());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ATaskDoneInTheRunPaysItsRewardAndIsListedOnTheAccount()
	{
		Scene.ToRunPastTutorial();
		// The forest's entry road (scene7_norma0) gave a kill task; in the right lane the hero meets the palace's scroll.
		Scene.Press(KeyCode.D);
		UIGameMisson_State palace = PalaceTask();
		UIGameMisson_State kill = UIReadData.gameMissionsList[(UIReadData.gameMissionsList.Count - 1) + ""];
		Assert.InRange(kill.mission.mission_Type, 1, 4);
		Assert.InRange(palace.mission.mission_Type, 5, 7);
		int coins = Player.self.attribute.CurCoin;
		Scene.RunUntil(() => palace.isComplete ? palace : null, 40f);
		Assert.True(palace.isComplete);
		Assert.True(Player.self.attribute.CurCoin >= coins + palace.mission.mission_Rewards);

		Scene.Die();
		Host.Type("close");
		Host.Run(1f);
		// The account lists the run's last four tasks at most, the palace's last.
		Transform rows = Scene.Panel<UIGameAccount>("GameAccountPanel").Gamemissions.transform;
		int last = rows.childCount - 1;
		Assert.Equal(Mathf.Min(UIReadData.gameMissionsList.Count, 4), rows.childCount);
		Assert.Equal(kill.mission.mission_desc + kill.mission.mission_value, rows.FindChild("LASTMISSION" + (last - 1) + "/toolsbox/Label").GetComponent<UILabel>().text);
		Assert.Equal("dieover_lose", rows.FindChild("LASTMISSION" + (last - 1) + "/toolsbox/stateicon/Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal(palace.mission.mission_desc + palace.mission.mission_value, rows.FindChild("LASTMISSION" + last + "/toolsbox/Label").GetComponent<UILabel>().text);
		Assert.Equal("huizhang", rows.FindChild("LASTMISSION" + last + "/toolsbox/stateicon/Sprite").GetComponent<UISprite>().spriteName);
		Assert.True(rows.FindChild("LASTMISSION" + last).gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheForestsKillTaskIsMetBySlashingAlongAndPaysItsReward()
	{
		Scene.ToRunPastTutorial();
		// The forest's entry road after the tutorial (scene7_norma0) gives a kill task five seconds on: the forest's three
		// roads with a wolf in the lane and a ghost and a tree monster beside it hold enough for any of them.
		Scene.RunUntil(() => UIReadData.gameMissionsList.Count == 2 ? UIReadData.gameMissionsList : null, 10f);
		UIGameMisson_State task = UIReadData.gameMissionsList["2"];
		Assert.InRange(task.mission.mission_Type, 1, 4);
		int paid = 0;
		for (int i = 0; i < 80 && !task.isComplete; i++)
		{
			int coins = Player.self.attribute.CurCoin;
			Host.Type("slash");
			paid = Player.self.attribute.CurCoin - coins;
		}
		Assert.True(task.isComplete);
		Assert.True(paid >= task.mission.mission_Rewards);
		Assert.Empty(Engine.exceptions);
	}

	// The forest's first story (id 6, on scene7_norma0) opens its task five seconds after the hero passes it.
	[Fact]
	public void TheForestsFirstStoryOpensItsTaskFiveSecondsOn()
	{
		Scene.ToRun();
		StoryInfo story = Player.self.storyManager.storyInfo[6];
		Scene.RunUntil(() => story.progress == 1, 60f);
		int tasks = UIReadData.gameMissionsList.Count;
		Host.Run(4f);
		Assert.Equal(tasks, UIReadData.gameMissionsList.Count);
		Host.Run(1.5f);
		Assert.Equal(tasks + 1, UIReadData.gameMissionsList.Count);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AFailedTaskPaysNothingForTheScrollPickedUpAfter()
	{
		Scene.ToRunPastTutorial();
		// In the middle lane the hero leaves the palace's scrolls; the connector after the palace (scene6_norma11) fails
		// its task, and the snowfield beyond, where the team joins, drops the same scroll in the right lane.
		UIGameMisson_State palace = PalaceTask();
		Scene.RunUntil(() => RoadManager.self.ShowTeamTutorial, 60f);
		Scene.RunUntil(() => !RoadManager.self.ShowTeamTutorial, 30f);
		Assert.True(LTUIInterface.instance.getIsMissionFailed());

		PlayerAttribute a = Player.self.attribute;
		int coins = a.CurCoin;
		Scene.Press(KeyCode.D);
		Scene.RunUntil(() => a.ScrollGreenCount + a.ScrollBlueCount + a.ScrollPurpleCount > 0 ? a : null, 30f);
		Assert.Equal(1, a.ScrollGreenCount + a.ScrollBlueCount + a.ScrollPurpleCount);
		Assert.False(palace.isComplete);
		Assert.True(a.CurCoin < coins + 200);
		Assert.Empty(Engine.exceptions);
	}
}
