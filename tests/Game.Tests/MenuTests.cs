using UnityEngine;
using Xunit;

// The main menu and what it opens: the about and help screens and the music switch; the day's missions drawn and shown
// at the start.
public class MenuTests
{
	[Fact]
	public void TheMenuOpensAboutAndHelpAndEscapeOrCloseComesBack()
	{
		Scene.ToMenu();
		LTUIInterface ui = LTUIInterface.instance;
		UIMainMenu menu = Scene.Panel<UIMainMenu>("MainMenuPanel");
		Host.Type("about");
		UIMainAbout about = Scene.Panel<UIMainAbout>("MainAboutPanel");
		Assert.Equal(UIconfig.GS_GAME_ABOUT, ui.getState());
		Assert.Equal(ui.GetAboutInfo(), about.about.text);
		Assert.Contains("游戏类型：动作跑酷", about.about.text);
		// While it is open the other menu buttons do nothing.
		Host.Type("help start");
		Assert.Null(LTUIManager.instance.GetPanel("MainHelpPanel"));
		Assert.Null(LTUIManager.instance.GetPanel("UpdatePropertyPanel"));
		Host.Type("Escape");
		Assert.False(about.gameObject.activeSelf);
		Assert.True(menu.gameObject.activeSelf);
		Assert.Equal(UIconfig.GS_GAME_MAINMENU, ui.getState());

		Host.Type("help");
		UIMainHelp help = Scene.Panel<UIMainHelp>("MainHelpPanel");
		Assert.Equal(UIconfig.GS_GAME_HELP, ui.getState());
		Assert.Equal(ui.GetHelpInfo(), help.help.text);
		Host.Type("close");
		Assert.False(help.gameObject.activeSelf);
		Assert.Equal(UIconfig.GS_GAME_MAINMENU, ui.getState());
		// Back on the menu, Escape asks whether to quit.
		Host.Type("Escape");
		Assert.Equal("是否确定退出游戏？", Scene.Panel<UITipShow>("TipsShowPanel").tipshowLable.text);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheMusicButtonSwitchesTheMenuMusicAndTheSoundsOnAndOff()
	{
		Scene.ToMenu();
		AudioSource music = UILoopMusicManager.self.audio, sound = MusicManager.self.audio;
		UIMainMenu menu = Scene.Panel<UIMainMenu>("MainMenuPanel");
		// Sound starts off.
		Assert.False(LTUIInterface.instance.IsSoundOn);
		Assert.False(music.isPlaying);
		Assert.Equal(UIconfig.menuUnMusic, menu.music.spriteName);

		Host.Type("music");
		Assert.True(LTUIInterface.instance.IsSoundOn);
		Assert.Equal(UIconfig.menuMusic, menu.music.spriteName);
		Assert.True(music.isPlaying);
		Assert.Same(UILoopMusicManager.self.UIback, music.clip);
		Host.Type("start");
		Assert.True(sound.isPlaying);
		Assert.Same(MusicManager.self.chooseHero, sound.clip);
		Host.Type("play");
		Assert.False(music.isPlaying);
		Assert.Same(MusicManager.self.startgame, sound.clip);
		Assert.True(Player.self.backgroundSound.isPlaying);

		// Off: the menu music stops and no sound plays any more.
		Scene.ToMenu();
		Host.Type("music music");
		Assert.False(LTUIInterface.instance.IsSoundOn);
		Assert.False(UILoopMusicManager.self.audio.isPlaying);
		Host.Type("start");
		Assert.False(MusicManager.self.audio.isPlaying);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheFirstStartOfADayDrawsThreeDailyMissionsShowsThemOnceAndSetsTheVipFlag()
	{
		Scene.ToMenu();
		DailyOnLine daily = DailyOnLine.self;
		Assert.Equal(1, daily.FirstPlayToday);
		Assert.Equal(0, daily.DailyMissionComplete);
		int[] missions = { daily.DailyMissionIndex1, daily.DailyMissionIndex2, daily.DailyMissionIndex3 };
		Assert.All(missions, m => Assert.InRange(m, 2, 30));
		Assert.Equal(3, new System.Collections.Generic.HashSet<int>(missions).Count);
		Assert.Equal(1, DailyVip.self.FirstPlayToday);

		// Over the menu, the three missions' treasures, none done yet, for three seconds from the start; not again in the run.
		DailyMissionPanel panel = DailyMissionPanel.self;
		Assert.True(panel.dialog.activeSelf);
		Assert.Equal(System.Array.ConvertAll(missions, m => "treasures" + m.ToString("D2")), System.Array.ConvertAll(panel.treasureSprites, t => t.spriteName));
		Assert.All(panel.completeSprites, c => Assert.False(c.activeSelf));
		Host.Run(1.5f);
		Assert.False(panel.dialog.activeSelf);
		Host.Type("start");
		Host.Type("play 3");
		Assert.False(panel.dialog.activeSelf);
		Assert.Empty(Engine.exceptions);
	}
}
