using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Starts the game as the example does (the scene main11-05 from its views) and brings it to the menu or into a run.
public static class Scene
{
	public static void ToMenu()
	{
		Engine.Reset();
		UIMainMenu.MainMenuState = true;
		Host.screen = TextWriter.Null;
		Host.LoadScene();
		Host.Run(2f);
	}

	public static void ToRun()
	{
		ToMenu();
		Host.Type("start");
		Host.Type("play 3");
	}

	// Into a run and past the tutorial's end, from where the road no longer revives the hero by itself.
	public static void ToRunPastTutorial()
	{
		ToRun();
		RunUntil(() => !RoadManager.self.isPlayerProtect, 30f);
	}

	// A blow that takes the last HP, as an enemy's attack deals it (SmallEnemy.AttackPlayer), then the fall.
	public static void Die()
	{
		Player.self.OnHurt(Player.self.attribute.CurHp);
		if (Player.self.attribute.CurHp == 0) Player.self.Dead(true);
		Host.Run(3f);
	}

	// Runs the game until find answers something (not null, not false), at most the given seconds; returns the answer.
	public static T RunUntil<T>(Func<T> find, float seconds)
	{
		for (float t = 0f; t < seconds; t += Engine.frameStep)
		{
			T found = find();
			if (!EqualityComparer<T>.Default.Equals(found, default(T))) return found;
			Engine.Frame();
		}
		return find();
	}

	public static T Panel<T>(string name) where T : Component
	{
		return LTUIManager.instance.GetPanel(name).GetComponent<T>();
	}

	public static void Press(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Frame();
		Input.ReleaseKey(key);
	}
}
