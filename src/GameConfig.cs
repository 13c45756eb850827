/*
 * Static helpers used from gameplay code. They drive UI feedback, spawn pooled coins and blood,
 * queue roads when the boss shows, shuffle indices, and compute enemy stats from the enemy level
 * and the current hero's level.
 */
using UnityEngine;

public class GameConfig
{
	public static void ShowLostLifeUI (Vector3 position, int value)
	{
		LTUIInterface.instance.setHpdropValue (value);
		LTUIInterface.instance.SetHpDropPosition (position);
	}

	public static void CreateOneCoin (Vector3 position)
	{
		// The pooled object is placed and reset before being activated, so it doesn't appear at
		// its old pose.
		GameObject o = ObjectPool.self.getObject ("coin");
		o.transform.position = position;
		o.transform.rotation = Quaternion.identity;
		o.SetActive (true);
		Item01Trigger item01 = o.GetComponent<Item01Trigger> ();
		item01.ShowCoinEffect (position, true);
	}

	public static void ShowRedScreenUI ()
	{
		LTUIInterface.instance.setRoleHurt (true);
	}

	public static void CreateBloodEffect (Vector3 position)
	{
		GameObject o = ObjectPool.self.getObject ("blood_guai");
		o.transform.position = position;
		// The blood effect is tilted 315 degrees about X.
		o.transform.localRotation = Quaternion.Euler (new Vector3 (315, 0, 0));
		o.SetActive (true);
	}

	public static void ShowBossAndCreateRoad (bool isDead)
	{
		int freeCount = RoadManager.self.GetFreeSceneLevelCount ();
		// The road gets extra levels only when fewer than two free scene levels remain and the
		// boss isn't dead. The array is sized to the shortfall and filled with values of 1 or 2;
		// otherwise an empty array is passed. isChangeLevel is set in both cases.
		if (freeCount < 2 && !isDead) {
			int[] levels = new int[2 - freeCount];
			for (int i = 0; i < levels.Length - 1; i++) {
				levels [i] = (freeCount + i) % 2 + 1;
			}
			RoadManager.self.AddReverseRoad (levels);
		} else {
			RoadManager.self.AddReverseRoad (new int[0]);
		}
		
		RoadManager.self.isChangeLevel = true;
	}

	public static int[] GetRandomArray (int length)
	{
		int[] arr = new int[length];
		int[] tmp = new int[length];
		for (int i = 0; i < tmp.Length; i++) {
			tmp [i] = i;
		}
		// This draws without replacement: the last remaining value moves into the slot just taken.
		// For length 3, picks at positions 1, 0, 0 give {1, 0, 2}.
		for (int i = 0; i < arr.Length; i++) {
			int pos = Random.Range (0, length);
			arr [i] = tmp [pos];
			tmp [pos] = tmp [length - 1];
			length--;
		}
		return arr;
	}

	public static int GetAttackPower(int enemyLevel)
	{
		// The hero level is shifted by one so level 0 counts as 1. For enemy level 1 and hero
		// level 1, the result is 18 + 8 + 25 - 55 + 104 = 100.
		int heroLevel = LTUIInterface.instance.getHeroLevel(Player.self.CharacterIndex) + 1;
		return  18 * enemyLevel * enemyLevel + 8 * enemyLevel + 25 * heroLevel * heroLevel - 55 * heroLevel + 104;
	}

	public static int GetMaxHitpoint(int enemyLevel)
	{
		int heroLevel = LTUIInterface.instance.getHeroLevel(Player.self.CharacterIndex) + 1;
		// The hero term drops out when enemyLevel is 1 or heroLevel is 1. For enemy level 2 and
		// hero level 2, the result is -4 + 162 + 20 + 50 = 228.
		return -1 * enemyLevel * enemyLevel + 81 * enemyLevel + 20 + 25 * heroLevel * (heroLevel - 1) * (enemyLevel - 1);
	}
	
	public static string FindScriptPath (Transform trans)
	{
		string path = string.Empty;
		// Names are prepended while walking up to the root. A child "Panel" under root "Canvas"
		// yields "Find script at: /Canvas/Panel".
		while (trans != null) {
			path = "/" + trans.name + path;
			trans = trans.parent;
		}
		return "Find script at: " + path;
	}
}
