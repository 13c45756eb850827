/*
 * Follows the game from a fresh load to a run that steers, then checks how typed words pick
 * buttons. The first test resets the engine, loads the scene itself and captures screen output.
 * The second starts from Scene.ToMenu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheStartGoesFromLoadingToTheMenuAndIntoARunThatSteers()
	{
		// Reset first, because this test loads the scene itself instead of going through
		// Scene.ToMenu.
		Engine.Reset();
		StringWriter screen = new StringWriter();
		Host.screen = screen;
		// Saved before the load, so the later assert shows that starting the game clears earlier
		// preferences.
		PlayerPrefs.SetInt("saved before the start", 1);

		Host.LoadScene();
		Assert.True(LTUIManager.instance.GetPanel("FirstLoadingPanel").activeSelf);
		// Two seconds take the loading panel away and bring up the menu.
		Host.Run(2f);
		Assert.Null(LTUIManager.instance.GetPanel("FirstLoadingPanel"));
		Assert.True(LTUIManager.instance.GetPanel("MainMenuPanel").activeSelf);
		Assert.Equal(UIconfig.GS_GAME_MAINMENU, LTUIInterface.instance.getState());
		Assert.False(PlayerPrefs.HasKey("saved before the start"));

		Host.Type("start");
		Assert.True(LTUIManager.instance.GetPanel("UpdatePropertyPanel").activeSelf);
		Host.Type("play 3");
		Assert.True(LTUIManager.instance.GetPanel("GameRunPanel").activeSelf);
		Assert.Equal(UIconfig.GS_GAME_RUN, LTUIInterface.instance.getState());
		float distance = Player.self.attribute.CurDistance;
		Assert.True(distance > 0f);

		// Lanes run 0 to 2 and a run starts in the middle. One A steps left to 0, and two D
		// presses step right to 2.
		Assert.Equal(1, Player.self.roadIndex);
		Host.Type("A");
		Assert.Equal(0, Player.self.roadIndex);
		Host.Type("D D");
		Assert.Equal(2, Player.self.roadIndex);

		// Past the ends of the first roads: the road keeps coming ahead of the player.
		Host.Run(30f);
		Assert.True(Player.self.attribute.CurDistance > distance + 10f);
		float ahead = 0f;
		// For each road, how far its next position lies ahead of the player on z; the farthest
		// must be over 60.
		foreach (Transform road in RoadManager.self.scene.transform)
			ahead = Mathf.Max(ahead, road.GetComponent<RoadUtil>().getNextPosition().z - Player.self.transform.position.z);
		Assert.True(ahead > 60f);
		Assert.Empty(Engine.exceptions);
		// The writer set as the screen above receives the host's panel listing.
		Assert.Contains("panels: GameRunPanel", screen.ToString());
	}

	[Fact]
	public void AWordClicksTheButtonOfThePanelOnTopAndTheExactNameBeforeAnotherCase()
	{
		Scene.ToMenu();
		Host.Type("start add");
		Assert.True(LTUIManager.instance.GetPanel("RoleupdatePanel").activeSelf);
		Host.Type("back");      // the level panel's, not the hero screen's under it
		Assert.False(LTUIManager.instance.GetPanel("RoleupdatePanel").activeSelf);
		Assert.True(LTUIManager.instance.GetPanel("UpdatePropertyPanel").activeSelf);
		Assert.Equal(UIconfig.GS_GAME_UPDATE_HERO, LTUIInterface.instance.getState());

		Host.Type("item2");     // the second piece of equipment, not the third hero (Item2)
		// ItemId counts from 0, so the second piece of equipment is 1, and the hero id stays 0.
		Assert.Equal(1, Scene.Panel<UIItemDescription>("ItemClickToPanel").ItemId);
		Assert.Equal(0, LTUIInterface.instance.getHeroId());
	}
}
