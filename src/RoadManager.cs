/*
 * RoadManager builds the run's road as a queue of NewRoadInfo entries, each naming a road piece by
 * tag and carrying the current enemy level. A caller passes a list to generateNextRoad. If the
 * previous call set isChangeLevel, it first moves to the next RoadConfig. It then adds connector
 * pieces when the level type changes, and getRoad hands off to the builder for level 3, 4 or 6.
 * Each builder appends a small chunk and sets isChangeLevel once its config's quota is spent, so
 * the following call switches configs. Awake runs reset, which chooses the starting config from
 * the stored tutorial flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoadManager : MonoBehaviour {
	public static RoadManager self;
	public string[] turn3;
	public string[] first3;
	public string[] second3;
	public string[] third3;
	private int turn3Index = 0;
	private int first3Index = 0;
	private int second3Index = 0;
	private int third3Index = 0;
	public string[] first4;
	public string[] second4;
	public string[] third4;
	public string[] fourth4;
	public string[] turn4;
	public string[] first6;
	public string[] second6;
	public string[] third6;
	public string[] turn6;
	public string[] tutorial;
	public string[] first7;
	public string[] second7;
	public string[] third7;
	public string[] fourth7;
	public string[] turn7;
	public string[] reverse7;
	public string[] boss7;
	public string[] easy7;
	public string[] bossMove;
	public int index = 0;
	public int turnIndex = 0;
	public int normalIndex = 0;
	public string empty7;
	public string[] level1traps;
	public string[] level2traps;
	public string[] level3traps;
	public string level3to2;
	public string level4to;
	public string level6to;
	public float m_step = 0;
	public float m_curStep = 0;
	public int m_curLevel = 0;
	public int m_preLevel;
	/// <summary>
	/// The two section indices whose entries get IsScrollLevel set; they are re-rolled when a level
	/// 3 config starts, or a level 4 config while teamTutorialUsed is false.
	/// </summary>
	private int []scrollLevel = new int[2];
	private int skillCount = 0;
	private bool showCoin = false;
	private int roadCount = 0;
	private bool needTurn = false;
	private bool isRoadAgain = false;
	[HideInInspector]
	public int levelChangeCount = 0;
	private int curStreet = 0;
	private bool isTutorial = false;
	public GameObject scene;
	public bool isChangeLevel = false;
	private bool startReverse = false;
	private int[] reverseRoadId = null;
	public bool showDisaster = false;
	public bool isPlayerProtect = false;
	private int forestCount = 0;
	/// <summary>
	/// Last index drawn from each of first7, second7, third7 and fourth7 by getLevel7. It starts at
	/// -1, and reset does not clear it.
	/// </summary>
	private int[] preForestLevelId = new int[] {-1, -1, -1, -1};
	/// <summary>
	/// Bitmask of fourth4 indices 0 to 2 already used in the current level 4 config. It is cleared
	/// whenever the config changes.
	/// </summary>
	private int stateLevel4 = 0;
	private bool isFrontBridge = false;
	private bool startDisaster = false;
	public bool showBoss = false;
	public bool ShowTeamTutorial = false;
	public bool teamTutorialUsed = false;
	public bool ShowBossOpening = false;
	private int reverseCount = 0;
	private int []levelRoad3;
	private int levelRoadIndex = 0;
	public RoadConfig []roadConfig;
	private int roadIndex = 0;
	private bool isReverseRoad = false;
	private bool isBossMoveRoad = false;
	private Vector3 startPosition;
	private int easyRoadCount = 0;
	private bool needEasyRoad = false;
	private bool needTutorial;
	[HideInInspector]
	public float startDelayTime;
	public bool IsTutorial {
		// The flag is stored in PlayerPrefs with key and value passed through MD5Code. A missing
		// key reads as Encode("true") and so yields true.
		get{return bool.Parse (MD5Code.Decode(PlayerPrefs.GetString (MD5Code.Encode("is_tutorial"), MD5Code.Encode("true"))));}
		set{
			PlayerPrefs.SetString (MD5Code.Encode("is_tutorial"), MD5Code.Encode(string.Empty + value));
			PlayerPrefs.Save ();
		}
	}
	void Awake (){
		self = this;
		reset ();
	}
	public void reset(){
		skillCount = 0;
		roadCount = 0;
		forestCount = 0;
		easyRoadCount = 0;
		showCoin = false;
		isTutorial = IsTutorial;
		// A tutorial run starts at config 0 and any other run at config 1, so a non-tutorial run
		// needs at least two configs.
		roadIndex = isTutorial ? 0 : 1;
		startDelayTime = isTutorial ? 0.1f : 2;
		isChangeLevel = false;
		isFrontBridge = false;
		showDisaster = false;
		startDisaster = false;
		showBoss = false;
		ShowTeamTutorial = false;
		isReverseRoad = false;
		isRoadAgain = false;
		teamTutorialUsed = false;
		needEasyRoad = false;
		ShowBossOpening = false;
		isBossMoveRoad = false;
		// The player is protected exactly while the tutorial flag is on.
		isPlayerProtect = isTutorial;
		reverseRoadId = null;
		if (UIGameRun.instance != null) {
			UIGameRun.instance.SetToolsVisible (!isTutorial);
		}
		m_step = 0;
		m_curStep = 0;
		m_curLevel = roadConfig [roadIndex].GetRoadLevel ();
		// Starts at 1 so the first level counts; generateNextRoad adds one each time the level
		// type differs from the previous call.
		levelChangeCount = 1;
		curStreet = 0;
		EnemyManager.enemyLevel = 1;
		EnemyManager.preEnemyLevel = 1;
		needTutorial = isTutorial;
	}

	public void ShowAllRoadsSafe(){
		// Only active children are marked safe; inactive pooled pieces are skipped.
		int count = scene.transform.childCount;
		for (int i = 0; i < count; i++) {
			Transform tran = scene.transform.GetChild (i);
			if (tran.gameObject.activeSelf) {
				RoadUtil road = tran.GetComponent<RoadUtil> ();
				if (road != null) {
					road.ShowSafe ();
				}
			}
		}
	}

	public int GetFreeSceneLevelCount()
	{
		int count = 0;
		// Unlike ShowAllRoadsSafe, this counts inactive children too: every child with a RoadUtil
		// whose end trigger has not yet been entered.
		foreach (Transform tran in scene.transform) {
			RoadUtil road = tran.GetComponent<RoadUtil> ();
			if (road != null && !road.isRoadUsed) {
				count++;
			}
		}
		return count;
	}

	// 生成除终点和镜子关卡以外的路
	public void generateNextRoad(List<NewRoadInfo> _infos) {
		// Saved before any config change so the switch below can pick the connector between the
		// old and new level types.
		m_preLevel = m_curLevel;
		if (isChangeLevel) {
			isChangeLevel = false;
			stateLevel4 = 0;
			roadIndex++;
			// After wrapping to 0, isRoadAgain stays true until reset, and every later advance
			// skips configs marked as tutorial roads.
			if (roadIndex == roadConfig.Length) {
				roadIndex = 0;
				isRoadAgain = true;
			}
			while (isRoadAgain) {
				if (roadConfig [roadIndex].IsTutorialRoad()) {
					roadIndex++;
				} else {
					break;
				}
			}
			m_curLevel = roadConfig [roadIndex].GetRoadLevel ();
			roadCount = 0;
			// Forest configs: disaster adds a turn7[0] piece, raises the enemy level and queues
			// easy roads. Reward turns on reverse roads, and the boss flags advance the stone boss
			// index.
			if(m_curLevel == 6)
			{
				if(!roadConfig[roadIndex].IsBossRoad () && !roadConfig[roadIndex].IsForestReward ())
				{
					showDisaster = roadConfig [roadIndex].IsForestDisaster ();
					if (showDisaster) {
						EnemyManager.enemyLevel++;
						AddNewRoadInfo7 (_infos, getTurn7 (0));
						needEasyRoad = true;
					}
				}
				isReverseRoad = roadConfig [roadIndex].IsForestReward ();
				if (isReverseRoad) {
					ReverseEnemy.levelIndex ++;
				}
				startReverse = isReverseRoad;
				showBoss = roadConfig [roadIndex].IsBossRoad ();
				isBossMoveRoad = roadConfig [roadIndex].IsBossMove ();
			if(showBoss || isBossMoveRoad) {StoneBoss.stoneBossLevelIndex++;}
			} else if (m_curLevel == 4) {
				if (!teamTutorialUsed) {
					ShowTeamTutorial = true;
					int arrCount = roadConfig[roadIndex].roadCount;
					// One scroll section in each half. For example, roadCount 20 gives
					// Random.Range(1, 9) → 1..8 and Random.Range(10, 19) → 10..18.
					scrollLevel[0] = UnityEngine.Random.Range(1, arrCount / 2 - 1);
					scrollLevel[1] = UnityEngine.Random.Range(arrCount / 2, arrCount - 1);
				}
			} else if (m_curLevel == 3) {
				levelRoadIndex = 0;
				// The GetRandomArray result is used as the visiting order of first3 indices.
				levelRoad3 = GameConfig.GetRandomArray (first3.Length);
				// insert snake road
				int insertIndex = UnityEngine.Random.Range (3, first3.Length - 3);
				int []newRoad = new int[levelRoad3.Length + 1];
				for (int i = 0; i < newRoad.Length; i++) {
					if (i < insertIndex) {
						newRoad [i] = levelRoad3 [i];
					} else if (i == insertIndex) {
						newRoad [i] = -1;
					} else {
						newRoad [i] = levelRoad3 [i - 1];
					}
				}
				levelRoad3 = newRoad;
				// The positions split into a first part of n/2+1 and the rest. For n = 9 that is
				// 0..4 and 5..8. The first loop keeps the first non-marker it meets; the second
				// loop has no break, so the last non-marker it visits wins.
				int[] randomRoad1 = GameConfig.GetRandomArray(levelRoad3.Length / 2 + 1);
				int[] randomRoad2 = GameConfig.GetRandomArray(levelRoad3.Length - randomRoad1.Length);
				for (int i = 0; i < randomRoad1.Length; i++) {
					if (levelRoad3[randomRoad1[i]] != -1) {
						scrollLevel[0] = randomRoad1[i];
						break;
					}
				}
				for (int i = 0; i < randomRoad2.Length; i++) {
					if (levelRoad3[randomRoad2[i] + randomRoad1.Length] != -1) {
						scrollLevel[1] = randomRoad2[i] + randomRoad1.Length;
					}
				}
			}
		} 
		// curStreet counts consecutive calls within the same level type.
		if (m_preLevel != m_curLevel) {
			levelChangeCount++;
			curStreet = 0;
		} else {
			curStreet++;
		}
		// A level switch emits the old level's exit piece, the shared connector, then the new
		// level's entry piece. Entering level 6 also raises the enemy level and queues easy roads.
		switch (m_curLevel) {
			case 3:
				switch(m_preLevel){
				case 4:
					_infos.Add (get4connect ());
					_infos.Add (getConnect ());
					_infos.Add (getTo3());
					break;
				case 6:
					_infos.Add(getTurn6 ());
					_infos.Add (getConnect ());
					_infos.Add (getTo3());
					break;
				default:
					_infos.Add(getTurn3 ());
					break;
				}
				break;
			case 4:
				switch(m_preLevel){
				case 3:
					_infos.Add (get3connect ());
					_infos.Add (getConnect ());
					_infos.Add (getTo4());
					break;
				case 6:
					_infos.Add(getTurn6 ());
					_infos.Add (getConnect ());
					_infos.Add (getTo4());
					break;
				default:
					break;
				}
				break;
			case 6:
				switch (m_preLevel) {
					case 3:
						_infos.Add (get3connect ());
						_infos.Add (getConnect ());
						EnemyManager.enemyLevel++;
						AddNewRoadInfo7 (_infos, getTo6 ());
						needEasyRoad = true;
					break;
					case 4:
						_infos.Add (get4connect ());
						_infos.Add (getConnect ());
						EnemyManager.enemyLevel++;
						AddNewRoadInfo7 (_infos, getTo6 ());
						needEasyRoad = true;
					break;
				}
				break;
			default :
				break;
				
		}
		getRoad (_infos);
	}

	public void getRoad(List<NewRoadInfo> _infos) {
		switch (m_curLevel) {
			case 3:			// 平原
				GetRoadLevel3 (_infos);
				break;
			case 4:			// 冰川
				GetRoadLevel4 (_infos);
				break;
			case 6:			// 暗黑森林
				GetRoadLevel6 (_infos);
				break;
		default:
			break;
		}
	}

	/// <summary>
	/// Three entries per call, in the shuffled order. With 9 positions, calls start at 0, 3 and 6,
	/// and the third call sets isChangeLevel.
	/// </summary>
	private void GetRoadLevel3(List<NewRoadInfo> _infos){
		for (int i = 0; i < 3; i++) {
			int index = levelRoadIndex % levelRoad3.Length;
			if (levelRoad3 [index] >= 0) {
				NewRoadInfo info = getFirst3 (levelRoad3 [index]);
				// levelRoadIndex is a position in levelRoad3, the same numbering that scrollLevel
				// holds.
				if (IsScrollLevel (levelRoadIndex)) {
					info.IsScrollLevel = true;
				}
				_infos.Add (info);
			} else {
				_infos.Add (getTurn3 ());
			}
			levelRoadIndex++;
		}
		if (levelRoadIndex >= levelRoad3.Length) {
			isChangeLevel = true;
		}
	}

	private bool IsScrollLevel(int id)
	{
		for (int i = 0; i < scrollLevel.Length; i++) {
			if (scrollLevel [i] == id) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Two entries per call. With count 20, roadCount 9 gives the single ring (turn4[1]) and 19
	/// gives turn4[0]. Other positions cycle first4, second4, third4 and a turn piece by roadCount
	/// % 4.
	/// </summary>
	private void GetRoadLevel4(List<NewRoadInfo> _infos){
		int count = roadConfig [roadIndex].roadCount;
		for (int i = 0; i < 2; i++) {
			if (roadCount == (count / 2 - 1)) {
				_infos.Add (getRing4 (true));
				roadCount++;    
			} else if (roadCount == count - 1) {
				_infos.Add (getRing4 (false));
				roadCount++;
			} else {
				if (roadCount % 4 < 3) {
					NewRoadInfo info = getRoad4(roadCount % 4);
					if (IsScrollLevel(roadCount)) {
						info.IsScrollLevel = true;
					}
					_infos.Add(info);
				} else {
					// turn4
					int[] rndIndex = GameConfig.GetRandomArray(fourth4.Length);
					int index = 3;
					foreach (int idx in rndIndex) {
						// Turn pieces 0 to 2 are used at most once per config, while higher
						// indices may repeat. If no candidate is free, index stays 3.
						if ((stateLevel4 & (1 << idx)) == 0) {
							if (idx <= 2) {
								stateLevel4 |= (1 << idx);
							}
							index = idx;
							break;
						}
					}
					NewRoadInfo info = getTurn4(index);
					if (IsScrollLevel(roadCount)) {
						info.IsScrollLevel = true;
					}
					
					_infos.Add(info);
				}
				roadCount++;
			}
		}
		if(roadCount >= count)
		{
			isChangeLevel = true;
		}
	}

	private void GetRoadLevel6(List<NewRoadInfo> _infos){
		// tutorial
		if (isTutorial) {
			if ((tutorial.Length - roadCount) >= 3) {        
				for (int i = 0; i < 3; i++) {
					_infos.Add (getTutorial (roadCount));        
					roadCount++;    
				}
			} else {
				bool hasUTurn = false;
				int count = tutorial.Length - roadCount;
				for (int i = 0; i < count; i++) {
					_infos.Add (getTutorial (roadCount));        
					roadCount++;   
				}
				for (int i = 0; i < 3 - count; i++) {
					if (i == 0) {
						AddNewRoadInfo7 (_infos, getTurn7 (3));
						hasUTurn = true;
					} else {
						AddNewRoadInfo7 (_infos, getLevel7 (i));
					}
				}
				if (!hasUTurn) {
					AddNewRoadInfo7 (_infos, getTurn7 (3));
				}
				isTutorial = false;
				isChangeLevel = true;
			}
		} else {		// level
			// needTutorial starts false only on non-tutorial runs, so the level 6 entry piece and
			// easy roads are added once, on the first forest chunk.
			if (!needTutorial) {
				needTutorial = true;
				_infos.Add (getTo6 ());
				needEasyRoad = true;
			}
			// Ids queued by AddReverseRoad are emitted once, ahead of everything else in this
			// chunk, and then cleared.
			if (reverseRoadId != null) {
				for (int i = 0; i < reverseRoadId.Length; i++) {
					_infos.Add (getReverse7 (reverseRoadId [i]));
				}
				reverseRoadId = null;
			}
			// easyRoad
			if (needEasyRoad) {
				// While a full chunk of easy roads remains, the method returns early and nothing
				// else is added. The final partial chunk resets the counter and falls through to
				// the branches below. For example, with easy7.Length 5: call one adds 0..2, call
				// two adds 3 and 4 and continues.
				if ((easy7.Length - easyRoadCount) >= 3) {
					for (int i = 0; i < 3; i++) {
						_infos.Add (getEasy7 (easyRoadCount));       
						easyRoadCount++;
					}
					return;
				} else {
					int count = easy7.Length - easyRoadCount;
					for (int i = 0; i < count; i++) {
						_infos.Add (getEasy7 (easyRoadCount));       
						easyRoadCount++;   
					}
					if (easyRoadCount == easy7.Length) {
						easyRoadCount = 0;
						needEasyRoad = false;
					}
				}
			}
			// Nothing here sets isChangeLevel, so a reward config keeps producing reverse roads
			// until something outside this method changes state.
			if (isReverseRoad) {
				if (startReverse) {
					startReverse = false;
					forestCount ++;
					AddNewRoadInfo7 (_infos, getLevel7 (0));
					AddNewRoadInfo7 (_infos, getTurnLeft6 (0));
					AddNewRoadInfo7 (_infos, getReverse7 (0));
					reverseCount = 0;
				} else {
					for (int i = 0; i < 2; i++) {
						// After the opening reverse7[0], entries cycle through 1..Length-1. With
						// Length 4 that gives 1, 2, 3, 1, …
						AddNewRoadInfo7 (_infos, getReverse7 ((reverseCount % (reverse7.Length - 1)) + 1));
						reverseCount++;
					}
				}
			} else if (isBossMoveRoad) {
				if (roadCount == 0) {
					AddNewRoadInfo7 (_infos, getBossMove (0));
					roadCount ++;
				}
				for (int i = 0; i < 2; i++) {
					// Entry 0 appears only when roadCount is 0. With bossMove.Length 4 the
					// sequence continues 3, 1, 2, 3, …
					AddNewRoadInfo7 (_infos, getBossMove ((roadCount + 1) % (bossMove.Length - 1) + 1));
					roadCount ++;
				}
			} else if (showBoss) {
				showBoss = false;
				// Both boss pieces carry bossId 0 for a tree boss and 1 otherwise, and the config
				// ends right after them.
				int bossId = roadConfig [roadIndex].IsBossTree () ? 0 : 1;
				_infos.Add (getBoss7 (0, bossId));
				_infos.Add (getBoss7 (1, bossId));
				isChangeLevel = true;
			} else if (roadCount < roadConfig [roadIndex].roadCount) {
				for (int i = 0; i < 3; i++) {
					// getLevel7 cycles first7 to fourth7 by roadCount % 4, three per call. When a
					// disaster config ends, a connector piece is appended.
					AddNewRoadInfo7 (_infos, getLevel7 (roadCount % 4));
					roadCount++;
				}
				isChangeLevel = roadCount >= roadConfig [roadIndex].roadCount;
				if (isChangeLevel && showDisaster) {
					NewRoadInfo nri = new NewRoadInfo ();
					nri.Tag = "scene6_norma11";
					nri.EnemyLevel = EnemyManager.enemyLevel;
					nri.ShowCoin = false;
					_infos.Add (nri);
				}
			}
		}
	}

	/// <summary>
	/// Story roads may request extra empty sections to follow them, counted through SetCreateRoadCount.
	/// </summary>
	private void AddNewRoadInfo7(List<NewRoadInfo> _infos, NewRoadInfo nri){
		_infos.Add (nri);
		// CreateRoadCount must be filled in before the loop reads it; it stays at its default
		// unless the pooled piece has a story.
		SetCreateRoadCount (nri);
		for (int i = 0; i < nri.CreateRoadCount; i++) {
			_infos.Add (getEmpty7 ());
		}
	}

	public void AddReverseRoad(int[] idx)
	{
		reverseRoadId = idx;
	}

	/// while tutorial
	private NewRoadInfo getTutorial(int idx){
		return new NewRoadInfo () {Tag = tutorial [idx], EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getTurn3(){
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = turn3 [0];
		info.EnemyLevel = EnemyManager.enemyLevel;
		// Every call flips showCoin, so it alternates from one generated section to the next.
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getFirst3(int index){
		return new NewRoadInfo () {Tag = first3[index], EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getSecond3(){
		// The new pick always differs from the previous one; second3Index starts at 0, so the
		// first pick is never index 0.
		int pick = second3Index;
		while (pick == second3Index) {
			pick = UnityEngine.Random.Range (0, second3.Length);
		}
		second3Index = pick;
		return new NewRoadInfo () {Tag = second3[pick], EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getThird3(){
		int pick = third3Index;
		while (pick == third3Index) {
			pick = UnityEngine.Random.Range (0, third3.Length);
		}
		third3Index = pick;
		return new NewRoadInfo () {Tag = third3[pick], EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getRoad4(int index){
		// index 0, 1 or 2 selects first4, second4 or third4, and a random tag is taken from that
		// array.
		string[][] road4 = { first4, second4, third4 };
		int pick = UnityEngine.Random.Range (0, road4[index].Length);
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = road4[index][pick];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getTurn4(int idx) {
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = fourth4[idx];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getRing4(bool singleRing) {
		// A single ring uses turn4[1] and the closing ring uses turn4[0].
		int index = singleRing ? 1 : 0;
		return new NewRoadInfo () {Tag = turn4[index], EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getFirst6(){
		int pick = UnityEngine.Random.Range (0, first6.Length);
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = first6[pick];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getSecond6(){
		int pick = UnityEngine.Random.Range (0, second6.Length);
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = second6[pick];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getThird6(){
		int pick = UnityEngine.Random.Range (0, third6.Length);
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = third6[pick];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getTurn6(){
		return getTurn7 (2);
	}
	
	private NewRoadInfo getTurnLeft6(int idx){
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = turn6 [idx];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getLevel7(int id){
		string[][] road7 = { first7, second7, third7, fourth7};
		NewRoadInfo info = new NewRoadInfo ();
		int[] rndIndex = GameConfig.GetRandomArray(road7 [id].Length);
		// Takes the first shuffled index that differs from the last one used for this slot, so the
		// same tag is not drawn twice in a row.
		for (int i = 0; i < rndIndex.Length; i++) {
			if (rndIndex [i] != preForestLevelId [id])
			{
				preForestLevelId [id] = rndIndex [i];
				break;
			}
		}
		info.Tag = road7 [id][preForestLevelId[id]];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getTurn7(int idx){
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = turn7 [idx];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getReverse7(int idx){
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = reverse7 [idx];
		info.EnemyLevel = EnemyManager.enemyLevel;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getBoss7(int idx, int bossId){
		NewRoadInfo info = new NewRoadInfo ();
		info.Tag = boss7 [idx];
		info.EnemyLevel = EnemyManager.enemyLevel;
		info.BossId = bossId;
		showCoin = !showCoin;
		return info;
	}

	private NewRoadInfo getEasy7(int idx){
		return new NewRoadInfo () {Tag = easy7 [idx], EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getBossMove(int idx){
		return new NewRoadInfo () {Tag = bossMove [idx], EnemyLevel = EnemyManager.enemyLevel};
	}

	private string GetRoadOutScene(string []roads){
		// Prefers a tag that no direct child of scene currently carries; if every tag is present,
		// it falls back to a uniform random pick.
		int[] rndIndex = GameConfig.GetRandomArray (roads.Length);
		for (int i = 0; i < rndIndex.Length; i++) {
			string road_tag = roads [rndIndex [i]];
			if (!CheckRoadInScreen (road_tag)) {
				return road_tag;
			}
		}
		return roads [UnityEngine.Random.Range(0, roads.Length)];
	}

	private bool CheckRoadInScreen(string road_tag){
		for (int i = 0; i < scene.transform.childCount; i++) {
			if (road_tag == scene.transform.GetChild (i).tag) {
				return true;
			}
		}
		return false;
	}

	private NewRoadInfo getEmpty7(){
		return new NewRoadInfo () {Tag = empty7, EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo get3connect(){
		return new NewRoadInfo () {Tag = level3to2, EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo get4connect(){
		return new NewRoadInfo () {Tag = level4to, EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo get6connect(){
		return new NewRoadInfo () {Tag = level6to, EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getConnect(){
		return new NewRoadInfo () {Tag = "scene6_norma11", EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getTo3(){
		return new NewRoadInfo () {Tag = "scene_to3", EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getTo4(){
		return new NewRoadInfo () {Tag = "scene_to4", EnemyLevel = EnemyManager.enemyLevel};
	}

	private NewRoadInfo getTo6(){
		return new NewRoadInfo () {Tag = "scene7_norma0", EnemyLevel = EnemyManager.enemyLevel};
	}

	private void SetCreateRoadCount(NewRoadInfo nri){
		// Looks up the pooled prefab for the tag; only prefabs whose ObjectUtil has a story get an
		// empty-road count from StoryManager.
		GameObject pooledRoad = ObjectPool.self.getObjectRefrence (nri.Tag);
		if (pooledRoad != null) {
			ObjectUtil util = pooledRoad.GetComponent<ObjectUtil> ();
			if (util.story != null) {
				nri.CreateRoadCount = StoryManager.self.GetCreateEmptyRoadCount (util.story.id);
			}
		}
	}

	public RoadConfig GetCurrentRoadConfig()
	{
		return roadConfig[roadIndex];
	}

	public RoadConfig GetNextRoadConfig()
	{
		// Wraps with modulo and, unlike generateNextRoad, does not skip tutorial configs.
		return roadConfig[(roadIndex + 1) % roadConfig.Length];
	}
}
