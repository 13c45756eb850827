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
