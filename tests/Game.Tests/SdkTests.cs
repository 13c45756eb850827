/*
 * Drives the game against a local server from Host.StartServer to check the activity ad, the rank
 * button, a hero bought with real money and the server's config, reading results from the game's
 * singletons and the SDK objects' logs. Each test stops the server in a finally block, so a failed
 * assert never leaves it running for the next test. Server answers arrive while frames run, so
 * FramesUntil keeps stepping frames until the awaited state shows up. The config test then repeats
 * its checks with the server stopped to see the offline defaults.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

// Jobs 21-24: the activity panel, ranking, buying with real money, and the server's config.
public class SdkTests
{
	const string NoNetwork = "当前网络连接失败，请重试！";

	// Runs frames, leaving the server time to answer, until done or about three seconds have passed.
	static void FramesUntil(Func<bool> done)
	{
		// Returns quietly after 300 tries, each one frame plus a 10 ms sleep. If the server never
		// answers, the asserts after this call fail, not this loop.
		for (int i = 0; i < 300 && !done(); i++) { Engine.Frame(); Thread.Sleep(10); }
	}

	[Fact]
	public void TheMenusActivityButtonShowsTheAdMadeAtTheStartWhoseClickOpensTheLinkAndItsCloseGoesBackToTheMenu()
	{
		GameServer server = Host.StartServer();
		try
		{
			// Cleared first, so the assert after the ad click passes only if that click opened the
			// link.
			Application.lastOpenedURL = null;
			Scene.ToMenu();
			// The ad panel exists only once the server's answer has been handled, so waiting for
			// the panel also waits for its image.
			FramesUntil(() => LTUIManager.instance.GetPanel(UIAdvertisement.UIAdsName) != null);
			// loadActivityImg makes the panel, gives it the image and hides it again at once.
			GameObject ad = LTUIManager.instance.GetPanel(UIAdvertisement.UIAdsName);
			GameObject menu = LTUIManager.instance.GetPanel("MainMenuPanel");
			Assert.False(ad.activeSelf);
			Assert.Equal("http://games.example:8100/images/bear/shop.png", UIAdvertisement.instance.adRender.material.mainTexture.name);
			Host.Type("activity");
			// The activity button shows the hidden ad and hides the menu under it.
			Assert.True(ad.activeSelf);
			Assert.False(menu.activeSelf);
			Host.Type("ad");
			Assert.Equal("http://baidu.com", Application.lastOpenedURL);

			Host.Type("close");
			// Closing destroys the panel rather than hiding it, and the menu and the main-menu
			// state come back.
			Assert.Null(LTUIManager.instance.GetPanel(UIAdvertisement.UIAdsName));
			Assert.True(menu.activeSelf);
			Assert.Equal(UIconfig.GS_GAME_MAINMENU, LTUIInterface.instance.getState());
			// Closed, it is gone: the button shows nothing any more.
			Host.Type("activity");
			Assert.Null(LTUIManager.instance.GetPanel(UIAdvertisement.UIAdsName));
			Assert.True(menu.activeSelf);
			Assert.Empty(Engine.exceptions);
		}
		finally { Host.StopServer(server); }
	}

	[Fact]
	public void TheRankButtonAfterARunKeepsTheBestScoreAndDistance()
	{
		GameServer server = Host.StartServer();
		try
		{
			Scene.ToRunPastTutorial();
			Scene.Die();
			Assert.Equal(UIconfig.GS_GAME_DIEOVER, LTUIInterface.instance.getState());
			Host.Type("close");
			UIGameAccount account = Scene.Panel<UIGameAccount>("GameAccountPanel");
			// The run's results are read from the account panel's labels. Both must be above zero,
			// or the equality checks that follow would prove nothing.
			int score = int.Parse(account.Score.text), distance = int.Parse(account.distance.text);
			Assert.True(score > 0 && distance > 0);
			Host.Type("rank");
			Assert.Equal(score, RankManager.instance.highestScore);
			Assert.Equal(distance, RankManager.instance.highestDistance);
			// rankShown counts requests for the rank display, so one press gives exactly 1.
			Assert.Equal(1, SDKManager.instance.sdkInstance.rankShown);
			Assert.Empty(Engine.exceptions);
		}
		finally { Host.StopServer(server); }
	}

	[Fact]
	public void AHeroUnlockTheBillingRefusesGrantsNothingWhilePaidItIsGranted()
	{
		GameServer server = Host.StartServer();
		try
		{
			Scene.ToMenu();
			Host.Type("start");
			Host.Type("Item3");
			// Hero 3 is locked: the play button buys it with real money, and the billing answers unpaid.
			Host.Type("play");
			// The refused payment leaves the hero locked, logs no payment and keeps the hero
			// screen's state.
			Assert.False(LTUIInterface.instance.isCurHeroUnlock(3));
			Assert.Empty(AldeniaManager.instance.channelSDK.payLogs);
			Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, LTUIInterface.instance.getState());

			// From here the billing answers paid for every request.
			PaymentManager.instance.paymentSdk.answerPaid = true;
			Host.Type("play");
			Assert.True(LTUIInterface.instance.isCurHeroUnlock(3));
			// There is one entry only, because the refused attempt logged nothing. Hero ids count
			// from 0, so hero 3 is charged as the fourth role.
			Assert.Equal(new List<int> { (int)ChargeID.UnlockRole4 }, AldeniaManager.instance.channelSDK.payLogs);
			Host.Type("play 3");
			Assert.Equal(UIconfig.GS_GAME_RUN, LTUIInterface.instance.getState());
			Assert.Equal(3, LTUIInterface.instance.getHeroId());
			Assert.Empty(Engine.exceptions);
		}
		finally { Host.StopServer(server); }
	}

	[Fact]
	public void TheServersConfigAnswerSetsTheSdkFlagsAndWithoutItTheyKeepTheirDefaults()
	{
		GameServer server = Host.StartServer();
		try
		{
			Scene.ToMenu();
			AldeniaSDK sdk = AldeniaManager.instance.aldeniaSDK;
			// chargeType stays 1 until the config answer is applied, as the offline checks below
			// show, so a change marks the answer's arrival.
			FramesUntil(() => sdk.chargeType != 1);
			Assert.True(sdk.needPaymentConfirm);
			Assert.Equal(2, sdk.chargeType);
			Assert.Equal(200, sdk.chargePercent);
			Assert.False(sdk.showResurrectCloseBtn);
			// The answer also fills the lottery odds with three entries.
			Assert.Equal(3, ItemDropMgr.instance.lottryProbebility.Count);
		}
		finally { Host.StopServer(server); }

		// With the server stopped, the menu is entered again and the SDK is fetched anew, so these
		// checks see only the defaults.
		Scene.ToMenu();
		AldeniaSDK offline = AldeniaManager.instance.aldeniaSDK;
		Assert.False(offline.needPaymentConfirm);
		Assert.Equal(1, offline.chargeType);
		Assert.Equal(100, offline.chargePercent);
		Assert.True(offline.showResurrectCloseBtn);
		// Without an answer the odds list stays null, not empty.
		Assert.Null(ItemDropMgr.instance.lottryProbebility);
		Assert.Empty(Engine.exceptions);
	}
}
