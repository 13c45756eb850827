using UnityEngine;
using Xunit;

// The run (job 3 past the lanes), its traps, pause (job 10) and the tutorial (job 17), from the scene.
public class RunTests
{
	[Fact]
	public void JumpRisesAndComesBackDownAndSlidePlaysItsClipThenEnds()
	{
		Scene.ToRun();
		Player player = Player.self;
		Scene.Press(KeyCode.W);
		Engine.Frame();
		float top = 0f;
		Scene.RunUntil(() => { top = Mathf.Max(top, player.transform.position.y); return !player.doingJump; }, 2f);
		Assert.True(top > 5f);
		Assert.Equal(0f, player.transform.position.y);

		Scene.Press(KeyCode.S);
		Engine.Frame();
		Assert.True(player.downLastTime > 0f);
		Assert.True(player.modelControl.ani.IsPlaying("slide"));
		Host.Run(1.5f);
		Assert.True(player.downLastTime <= 0f);
		Assert.True(player.modelControl.ani.IsPlaying("run"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void RoadSegmentDrawsItsTrapAndHandsItBackToThePoolWhenItGoes()
	{
		Scene.ToRun();
		RoadManager.self.levelChangeCount = 30;   // from 30 on every trap road draws its trap
		GameObject trap = null;
		Scene.RunUntil(() => (trap = Active(GameControl.items.transform, "trap01")) != null, 20f);
		Assert.NotNull(trap);
		GameObject segment = null;
		foreach (Transform road in RoadManager.self.scene.transform)
			if (road.name == "scene7_norma1" && road.gameObject.activeSelf && road.position == trap.transform.position) segment = road.gameObject;
		Assert.NotNull(segment);

		Scene.RunUntil(() => !segment.activeSelf, 30f);
		Assert.False(segment.activeSelf);
		Assert.False(trap.activeSelf);
		Assert.Same(ObjectPool.self.transform, trap.transform.parent);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheOneHitKillSweepingOverATrapInAnotherLaneLeavesTheHerosHpAlone()
	{
		Scene.ToRunPastTutorial();
		RoadManager.self.levelChangeCount = 30;
		// The trap's block stands in the left lane a few metres ahead, past the shield on the road; the hero runs in the
		// middle lane.
		Transform block = Scene.RunUntil(() => {
			foreach (Transform t in GameControl.items.transform)
			{
				if (t.name != "trap01" || !t.gameObject.activeSelf) continue;
				float ahead = t.FindChild("block").position.z - Player.self.transform.position.z;
				if (ahead > 4f && ahead < 12f) return t.FindChild("block");
			}
			return null;
		}, 30f);
		int hp = Player.self.attribute.CurHp;
		Host.Type("OnClickTools_YiJiBiSha");
		Scene.RunUntil(() => Player.self.transform.position.z > block.position.z + 10f, 10f);
		Assert.True(Player.self.transform.position.z > block.position.z + 10f);
		Assert.Equal(hp, Player.self.attribute.CurHp);
		Assert.Empty(Engine.exceptions);
	}

	// A snowfield after the team has joined keeps the palace's scroll marks, so any of its roads can be a scroll section,
	// the trap road among them: it drops the task's scroll.
	[Fact]
	public void AScrollSectionOnTheTrapRoadDropsTheTasksScroll()
	{
		Scene.ToRun();
		GameObject road = ObjectPool.self.getObject("scene7_norma1");
		road.SetActive(true);
		MapManager.self.ResetEnemyInRoadObject(road, new NewRoadInfo { Tag = "scene7_norma1", IsScrollLevel = true });
		Transform drop = road.GetComponentInChildren<ItemListener>().transform.GetChild(0);
		Assert.Equal(1, drop.childCount);
		Assert.StartsWith("Scroll", drop.GetChild(0).name);
		Assert.Empty(Engine.exceptions);
	}

	// A palace stage whose own roads are an odd number lays them all, each half with its scroll section.
	[Fact]
	public void APalaceStageOfSevenRoadsIsLaid()
	{
		Scene.ToRun();
		RoadManager.self.first3 = new string[7];
		for (int i = 0; i < 7; i++) RoadManager.self.first3[i] = "scene7_norma2";
		RoadManager.self.roadConfig[1].roadType = RoadConfig.RoadType.Type_Road_Palace;    // the stage after the tutorial
		Scene.RunUntil(() => RoadManager.self.m_curLevel == 3, 60f);
		Host.Run(2f);
		Assert.Equal(3, RoadManager.self.m_curLevel);
		Assert.Empty(Engine.exceptions);
	}

	// A fork: the turn pressed there takes its road on every pass, the same one as on the pass before too.
	[Fact]
	public void AtAForkTheTurnPressedTakesItsRoadOnEachPass()
	{
		Scene.ToRun();
		GameObject fork = new GameObject("fork");
		ChooseRoadTrigger choose = fork.AddComponent<ChooseRoadTrigger>();
		choose.leftSpline = fork.AddComponent<SplineController>();
		choose.rightSpline = fork.AddComponent<SplineController>();
		for (int pass = 0; pass < 2; pass++)
		{
			fork.SendMessage("OnTriggerEnter", Player.self.collider);
			Player.self.SetChooseRoad(ChooseRoad.right);
			fork.SendMessage("OnTriggerStay", Player.self.collider);
			Player.self.roadIndex = 0;    // the left lane, which left alone takes the left road
			fork.SendMessage("OnTriggerExit", Player.self.collider);
			Assert.Equal(choose.shift, smoothfollow.self.targetShift);
		}
		Assert.Empty(Engine.exceptions);
	}

	static GameObject Active(Transform parent, string name)
	{
		foreach (Transform t in parent)
			if (t.name == name && t.gameObject.activeSelf) return t.gameObject;
		return null;
	}

	[Fact]
	public void EscapePausesTheRunAndEscapeResumesIt()
	{
		Scene.ToRun();
		Scene.Press(KeyCode.Escape);
		Host.Run(0.5f);
		Assert.Equal(UIconfig.GS_GAME_PAUSE, LTUIInterface.instance.getState());
		Assert.True(LTUIManager.instance.GetPanel("GamePausePanel").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		float z = Player.self.transform.position.z;
		float distance = Player.self.attribute.CurDistance;
		Host.Run(1f);
		Assert.Equal(z, Player.self.transform.position.z);

		Scene.Press(KeyCode.Escape);
		Host.Run(1f);
		Assert.Equal(UIconfig.GS_GAME_RUN, LTUIInterface.instance.getState());
		Assert.False(LTUIManager.instance.GetPanel("GamePausePanel").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Player.self.attribute.CurDistance > distance);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void FromPauseTheHeroLevelsUpOnTheUpgradePanelAndTheMenuButtonEndsTheRun()
	{
		Scene.ToRun();
		Scene.Press(KeyCode.Escape);
		Host.Type("update");
		UIGameRunUpdateRole role = Scene.Panel<UIGameRunUpdateRole>("GameRunUpdateRolePanel");
		Assert.True(role.gameObject.activeSelf);
		Assert.False(LTUIManager.instance.GetPanel("GamePausePanel").activeSelf);
		Assert.Equal(UIconfig.GS_GAME_PAUSE, LTUIInterface.instance.getState());
		// Lv2 costs 5000 coins, as a save from earlier play holds them; the panel shows the new level at once.
		LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Coin, 4000);
		Host.Type("addone");
		Assert.Equal(1, LTUIInterface.instance.getHeroLevel(0));
		Assert.Equal("LV2", role.currentLevels[0].text);
		Host.Type("close");
		Assert.False(LTUIManager.instance.GetPanel("GameRunUpdateRolePanel").activeSelf);
		Assert.True(LTUIManager.instance.GetPanel("GamePausePanel").activeSelf);

		Host.Type("menu");
		Assert.True(LTUIManager.instance.GetPanel("UpdatePropertyPanel").activeSelf);
		Assert.False(LTUIManager.instance.GetPanel("GameRunPanel").activeSelf);
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, LTUIInterface.instance.getState());
		Assert.False(LTUIInterface.instance.getGamePauseState());
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TutorialRunShowsItsFourTipsOnlyWhileRunningEachGoneWithItsMoveAndEndsForGood()
	{
		Scene.ToRun();
		Assert.True(RoadManager.self.GetCurrentRoadConfig().IsTutorialRoad());
		Assert.True(RoadManager.self.isPlayerProtect);
		// The tutorial's road asks in turn for left, right, up (jump) and down (slide): tips 2, 3, 0 and 1.
		TweenPosition[] tips = Scene.Panel<UIGameTools>("GameRunPanel").tips;
		int[] asked = { 2, 3, 0, 1 };
		KeyCode[] moves = { KeyCode.A, KeyCode.D, KeyCode.W, KeyCode.S };
		for (int i = 0; i < asked.Length; i++)
		{
			GameObject tip = tips[asked[i]].gameObject;
			Scene.RunUntil(() => tip.activeSelf, 15f);
			Assert.Equal(asked[i], LTUIInterface.instance.getTipsShowIndex());
			if (i == 0)
			{
				Scene.Press(KeyCode.Escape);
				Engine.Frame();
				Assert.False(tip.activeSelf);
				Scene.Press(KeyCode.Escape);
				Host.Run(0.5f);
				Assert.True(tip.activeSelf);
			}
			Scene.Press(moves[i]);
			Engine.Frame();
			Assert.False(tip.activeSelf);
			Assert.Equal(-1, LTUIInterface.instance.getTipsShowIndex());
		}
		Assert.Equal(1, Player.self.roadIndex);

		Player.self.attribute.CurHp = 1;
		Scene.RunUntil(() => !RoadManager.self.IsTutorial, 10f);
		Assert.False(RoadManager.self.IsTutorial);
		Assert.False(RoadManager.self.isPlayerProtect);
		Assert.Equal(Player.self.attribute.MaxHp, Player.self.attribute.CurHp);

		// Back at the menu the roads are laid anew for the next run: the normal ones.
		Scene.Press(KeyCode.Escape);
		Host.Type("menu");
		Assert.False(RoadManager.self.GetCurrentRoadConfig().IsTutorialRoad());
		Assert.False(RoadManager.self.isPlayerProtect);
		Assert.Empty(Engine.exceptions);
	}
}
