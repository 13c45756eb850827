// Plays Unity's part for the game: loads the scene main11-05 from its views, turns what is typed into key presses and
// button clicks, runs the frame loop of the engine stand-in and prints what the player would read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public static class Host
{
	// The scene's objects in Unity's load order, each from its view; a second name puts the view under that root.
	static readonly string[][] scene = {
		new[] { "Scene/Music" }, new[] { "Scene/UI Root" }, new[] { "UI/FirstLoadingPanel", "UI Root" }, new[] { "Scene/Game" } };

	public static TextWriter screen = Console.Out;
	static string panelsShown;
	static readonly Dictionary<string, string> labelsShown = new Dictionary<string, string>();
	static int second;
	static float ground;
	static string clipShown;

	// Starts the game server stand-in on a free port and points the game's hosts at it (the network is on).
	public static GameServer StartServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer server = GameServer.Start(port);
		Environment.SetEnvironmentVariable("GAME_SERVER_HOSTS", string.Format(
			"users.example:8100={0},games.example:8100={0},models.example={0}", port));
		return server;
	}

	public static void StopServer(GameServer server)
	{
		server.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER_HOSTS", null);
	}

	// As Unity loads a scene: every object is made first, then the roots are switched on in order (Awake and OnEnable),
	// and Start comes with the first frame.
	public static void LoadScene()
	{
		panelsShown = null;
		labelsShown.Clear();
		second = -1;
		ground = 0f;
		List<GameObject> roots = new List<GameObject>();
		foreach (string[] entry in scene)
		{
			GameObject view = (GameObject)Resources.Load(entry[0]);
			view.SetActive(false);
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(view);
			view.SetActive(true);
			go.name = view.name;
			if (entry.Length == 1) { roots.Add(go); continue; }
			go.transform.parent = roots.Find(r => r.name == entry[1]).transform;
			go.SetActive(true);
		}
		foreach (GameObject root in roots) root.SetActive(true);
	}

	// A line of words: a number waits that many seconds; a word naming a shown button (or its handler) clicks it;
	// `slash` slides a finger across the screen; a key name (A, D, W, S, J, Escape ...) is pressed for a frame. After
	// each word the game runs half a second; an empty line runs one second.
	public static void Type(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) Run(1f);
		foreach (string word in words)
		{
			float seconds;
			KeyCode key;
			if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Run(seconds); continue; }
			if (word == "slash") Slash(0f, Screen.width, slashHeight);
			else if (!Click(word))
			{
				if (!Enum.TryParse(word, true, out key)) { screen.WriteLine("no button or key: " + word); continue; }
				Input.PressKey(key);
				Frame();
				Input.ReleaseKey(key);
			}
			Run(0.5f);
		}
	}

	// The height of a slash on the screen, as a share of its height: it meets an enemy's body up to some 130 units ahead.
	public const float slashHeight = 0.56f;

	// A finger slide, as a device reports it: down at one end, moved along a line 40 pixels a frame, lifted at the
	// other. Off Android, Scoll reads the mouse as the finger.
	public static void Slash(float fromX, float toX, float height)
	{
		float y = Screen.height * height;
		int frames = (int)Math.Ceiling(Math.Abs(toX - fromX) / 40f);
		Input.mousePosition = new Vector3(fromX, y, 0f);
		Input.SetMouseButton(0, true);
		for (int i = 0; i <= frames; i++)
		{
			Input.mousePosition = new Vector3(fromX + (toX - fromX) * i / frames, y, 0f);
			Frame();
		}
		Input.SetMouseButton(0, false);
		Frame();
	}

	// Clicks a button as NGUI's camera does: OnClick to the button under the finger, here one named so in the shown
	// panel on top (highest depth) that has one; an exact name comes before one that differs in case, then the
	// handler's name.
	static bool Click(string word)
	{
		UIButtonMessage best = null;
		int bestDepth = 0, bestMatch = 0;
		foreach (UIButtonMessage b in LTUIManager.instance.GetComponentsInChildren<UIButtonMessage>())
		{
			int match = b.name == word ? 3 : string.Equals(b.name, word, StringComparison.OrdinalIgnoreCase) ? 2
				: string.Equals(b.functionName, word, StringComparison.OrdinalIgnoreCase) ? 1 : 0;
			if (match == 0 || b.collider != null && !b.collider.enabled) continue;
			Transform panel = b.transform;
			while (panel.parent != LTUIManager.instance.transform) panel = panel.parent;
			UIPanel shown = panel.GetComponent<UIPanel>();
			int depth = shown != null ? shown.depth : 0;
			if (best != null && (depth < bestDepth || depth == bestDepth && match <= bestMatch)) continue;
			best = b;
			bestDepth = depth;
			bestMatch = match;
		}
		if (best == null) return false;
		best.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	public static void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 1e-4f; t += Engine.frameStep) Frame();
	}

	static void Frame()
	{
		Engine.Frame();
		List<string> panels = new List<string>();
		foreach (Transform panel in LTUIManager.instance.transform)
			if (panel.gameObject.activeSelf) panels.Add(panel.name);
		string shown = string.Join(", ", panels);
		bool changed = shown != panelsShown;
		if (changed) screen.WriteLine("panels: " + (shown == "" ? "(none)" : shown));
		panelsShown = shown;
		int now = (int)Time.realtimeSinceStartup;
		if (changed || now != second) ShowLabels();
		// Once a second, when the hero's clip or the tutorial's tip changes, and ten times a second while he is off the ground.
		float height = Height();
		string clip = Clip() + Tip();
		if (now == second && clip == clipShown && (height == 0f || Time.frameCount % 3 != 0)) return;
		second = now;
		clipShown = clip;
		PlayerAttribute a = Player.self.attribute;
		int mp = UIGameRun.instance == null ? 0 : Mathf.RoundToInt(UIGameRun.instance.MP.value * 100f);
		int runes = a.RedStoneCount + a.GreenStoneCount + a.BlueStoneCount + a.YellowStoneCount + a.CyanStoneCount;
		screen.WriteLine("[{0:0.0}s] state {1}, distance {2}, coins {3}, runes {4}, HP {5}/{6}, MP {7}, kills {8}, combo {9}, lane {10}, height {11:0.0}, clip {12}",
			Math.Floor(Time.realtimeSinceStartup * 10f) / 10f, LTUIInterface.instance.getState(), (int)a.CurDistance, a.CurCoin, runes,
			a.CurHp, a.MaxHp, mp, a.KillEnemysCount, a.ComboCount, Player.self.roadIndex, height, clip);
	}

	// How high the hero is above the road: the ground is where the character controller last stood.
	static float Height()
	{
		Transform hero = Player.self.transform;
		if (hero.GetComponent<CharacterController>().isGrounded) ground = hero.position.y;
		return hero.position.y - ground;
	}

	// The clip the hero's model plays.
	static string Clip()
	{
		Animation ani = Player.self.modelControl.ani;
		if (ani != null) foreach (AnimationState state in ani) if (state.enabled) return state.name;
		return "-";
	}

	// The tutorial's tip that the HUD shows, if any: the way to swipe (TutorialManager's tips 0-3).
	static string Tip()
	{
		GameObject hud = LTUIManager.instance.GetPanel("GameRunPanel");
		if (hud == null) return "";
		TweenPosition[] tips = hud.GetComponent<UIGameTools>().tips;
		for (int i = 0; i < tips.Length; i++)
			if (tips[i].gameObject.activeInHierarchy) return ", tip " + new[] { "up", "down", "left", "right" }[i];
		return "";
	}

	// The text of the shown panels' labels that changed since they were last printed.
	static void ShowLabels()
	{
		foreach (UILabel label in LTUIManager.instance.GetComponentsInChildren<UILabel>())
		{
			string path = label.name;
			for (Transform t = label.transform.parent; t != LTUIManager.instance.transform; t = t.parent) path = t.name + "/" + path;
			string before;
			if (label.text == "" || labelsShown.TryGetValue(path, out before) && before == label.text) continue;
			labelsShown[path] = label.text;
			screen.WriteLine("  " + path + ": " + label.text);
		}
	}
}
