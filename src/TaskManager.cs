/*
 * Runs in-game missions. OnStart picks a mission id, either from a range or from the stone id, and
 * Logic counts down the delay, opens the mission and checks it each frame. Progress is measured
 * against a snapshot of the player's kill or pickup counter taken when the mission opens, and
 * completion pays the mission's coin reward. A separate flag shows an enemy level-up warning once
 * the enemy level has risen above the last recorded one.
 */
using UnityEngine;

public class TaskManager
{
	public enum ScrollType{//石头scroll的几率
		Type_Scroll_Green = 0,		//10	绿石头
		Type_Scroll_Blue,			//11	蓝石头
		Type_Scroll_Purple,			//12	紫石头
	}
	public enum TaskType
	{
		Type_Enemys = 0,	//1、消灭敌人
		Type_Wolf,			//2、消灭狼妖
		Type_Shishigui,		//3、消灭石化鬼
		Type_Shuguai,		//4、消灭树怪
		Type_ScrollGreen,	//5、拾取绿石头
		Type_ScrollBlue,	//6、拾取蓝石头
		Type_ScrollPurple,	//7、拾取紫石头
		Type_Boss,			//8、击败BOSS
	}


	private TaskType curTaskType;
	
	/// <summary>
	/// -1 means no mission yet, so RefreshTaskId may pick any id in the range.
	/// </summary>
	private int taskId = -1;
	private bool isTaskStart;
	private bool haveCurrentTask;
	private int curValue;
	private int targetValue;
	private int reward;
	
	private float taskDelay;
	private float taskPayTime;
	
	private bool isEnemyLevelUp;
	private float levelUpDelay;

	private int taskStoneId;
	private ScrollType curScrollType;
	
	private int taskCount;
	
	private UIGameMisson_State curMissonState;
	
	public void OnStart(int minTaskId, int maxTaskId, float delay, bool isEnemyLevelUp){
		isTaskStart = true;
		taskPayTime = 0f;
		RefreshTaskId(minTaskId, maxTaskId);
		
		taskDelay = delay;

		// Recording the new level here means the same rise raises the warning only once.
		if(isEnemyLevelUp && EnemyManager.preEnemyLevel < EnemyManager.enemyLevel){
			EnemyManager.preEnemyLevel = EnemyManager.enemyLevel;
			this.isEnemyLevelUp = true;
		}
	}

	/// <summary>
	/// Uses taskStoneId, so CreateTaskStoneId must have run first for the id to be set.
	/// </summary>
	public void OnStart(float delay, bool isEnemyLevelUp){
		isTaskStart = true;
		taskPayTime = 0f;
		taskId = taskStoneId;
		taskDelay = delay;
		if(isEnemyLevelUp && EnemyManager.preEnemyLevel < EnemyManager.enemyLevel){
			EnemyManager.preEnemyLevel = EnemyManager.enemyLevel;
			this.isEnemyLevelUp = true;
		}
	}

	/// <summary>
	/// Puts the warning on its own timer; Logic shows it when levelUpDelay runs out.
	/// </summary>
	public void OnStartEnemyLevelUp(float delay){
		if(EnemyManager.preEnemyLevel < EnemyManager.enemyLevel){
			EnemyManager.preEnemyLevel = EnemyManager.enemyLevel;
			isEnemyLevelUp = true;
			levelUpDelay = delay;
		}
	}
	
	/// <summary>
	/// With showDlg and an open mission, the UI marks the mission failed; otherwise the current
	/// mission is cleared to -1.
	/// </summary>
	public void OnClose(bool showDlg){
		if(showDlg && haveCurrentTask){
			LTUIInterface.instance.setIsMissionFailed(true);
		}else{
			LTUIInterface.instance.setCurMission(-1);
		}
		isTaskStart = false;
		haveCurrentTask = false;
	}

	public void CreateTaskStoneId(){
		// The upper bound of the int Random.Range is exclusive, so the id is 10, 11 or 12.
		taskStoneId = Random.Range(10,13);
		SetScrollType();
	}

	private void SetScrollType(){
		if(taskStoneId == 10){
			curScrollType = ScrollType.Type_Scroll_Green;
		}else if(taskStoneId == 11){
			curScrollType = ScrollType.Type_Scroll_Blue;
		}else{
			curScrollType = ScrollType.Type_Scroll_Purple;
		}
	}

	public ScrollType GetCurrentScrollType(){
		
		return curScrollType;
	}
	
	/// <summary>
	/// Missions are read from a 1-based table, hence id-1, and mission_Type 1 maps to Type_Enemys.
	/// Each opened mission is stored in gameMissionsList under the running count as text: "1", "2"
	/// and so on.
	/// </summary>
	private void OpenNewTask(){
		haveCurrentTask = true;
		LTUIInterface.instance.setCurMission(taskId);
		
		int id = LTUIInterface.instance.getCurMission();
		
		UIGameMisson gameMisson = UIReadData.instance.gameMissions[id-1];
		curTaskType = TaskType.Type_Enemys + (gameMisson.mission_Type - 1);
		
		// The counter is snapshotted so that kills or pickups made before the mission do not
		// count.
		SetCurValue(curTaskType);
		
		targetValue = gameMisson.mission_value;
		reward = gameMisson.mission_Rewards;
		
		curMissonState = new UIGameMisson_State();
		curMissonState.mission = gameMisson;
		taskCount++;
		UIReadData.gameMissionsList.Add(""+taskCount, curMissonState);
	}
	
	public void Reset(){
		taskId = -1;
		levelUpDelay = 0f;
		taskCount = 0;
		OnClose(false);
		isEnemyLevelUp = false;
		UIReadData.gameMissionsList.Clear();
	}
	private void OpenEnemyLevelUpDlg(){
		if(isEnemyLevelUp){
			isEnemyLevelUp = false;
			LTUIInterface.instance.setWarningTimeNow(true);
		}
	}
	
	private void RefreshTaskId(int min, int max){
		// Takes the first element of the random array, plus min, that differs from the last task.
		int[] order = GameConfig.GetRandomArray(max - min + 1);
		// If every candidate equals the last mission, as with a range of one, taskId keeps its old
		// value.
		for(int i=0; i<order.Length; i++){
			if(taskId != order[i]+min){
				taskId = order[i]+min;
				break;
			}
		}
	}
	
	/// <summary>
	/// Phases run in order: delay countdown, then checking the open mission, then idle. The
	/// level-up warning waits until 3 seconds into a mission and until no levelUpDelay is pending.
	/// That delay counts down even when no task is running.
	/// </summary>
	public void Logic(){
		if(isTaskStart){
			
			if(taskDelay > 0f){
				taskDelay -= Time.deltaTime;
				if(taskDelay <= 0f){
					taskDelay = 0f;
					OpenNewTask();
					haveCurrentTask = true;
				}
			}else if(haveCurrentTask){
				
				taskPayTime += Time.deltaTime;
				if(taskPayTime > 3f && levelUpDelay <= 0f){
					OpenEnemyLevelUpDlg();
				}
				int lastValue;
				if(CheckTaskFinished(curTaskType, targetValue, out lastValue)){
					lastValue = 0;
					isTaskStart = false;
					haveCurrentTask = false;
					LTUIInterface.instance.setIsMissionEnd(true);
					Player.self.attribute.CurCoin += reward;
					// curMissonState is the entry added to gameMissionsList, so marking it
					// complete updates that list.
					curMissonState.isComplete = true;
					Debug.Log("task: task finished");
				}else{
					LTUIInterface.instance.setCurrentMissonValue(lastValue);
				}
			}else if(levelUpDelay <= 0f){
				OpenEnemyLevelUpDlg();
			}
		}
		if(levelUpDelay > 0f){
			levelUpDelay -= Time.deltaTime;
			if(levelUpDelay <= 0f){
				levelUpDelay = 0f;
				OpenEnemyLevelUpDlg();
			}
		}
	}
	
	private void SetCurValue(TaskType type){
		switch(type){
		case TaskType.Type_Enemys:
			curValue = Player.self.attribute.KillEnemysCount;
			break;
		case TaskType.Type_Shishigui:
			curValue = Player.self.attribute.ShiguiCount;
			break;
		case TaskType.Type_Shuguai:
			curValue = Player.self.attribute.ShuguaiCount;
			break;
		case TaskType.Type_Wolf:
			curValue = Player.self.attribute.WolfCount;
			break;
		case TaskType.Type_ScrollGreen:
			curValue = Player.self.attribute.ScrollGreenCount;
			break;
		case TaskType.Type_ScrollBlue:
			curValue = Player.self.attribute.ScrollBlueCount;
			break;
		case TaskType.Type_ScrollPurple:
			curValue = Player.self.attribute.ScrollPurpleCount;
			break;
		case TaskType.Type_Boss:
			curValue = Player.self.attribute.KillBossCount;
			break;
		default:
			curValue = 0;
			break;
		}
	}
	
	/// <summary>
	/// Remaining equals the target minus progress since the snapshot. Example: target 10, snapshot
	/// 25 and counter now 31 leave 4; at 35 or more the result is 0 or less and the mission is
	/// done. Unknown types give 0 and count as done at once.
	/// </summary>
	private bool CheckTaskFinished(TaskType type, int value, out int lastValue){
		switch(type){
		case TaskType.Type_Enemys:
			lastValue = value - (Player.self.attribute.KillEnemysCount - curValue);
			break;
		case TaskType.Type_Shishigui:
			lastValue = value - (Player.self.attribute.ShiguiCount - curValue);
			break;
		case TaskType.Type_Shuguai:
			lastValue = value - (Player.self.attribute.ShuguaiCount - curValue);
			break;
		case TaskType.Type_Wolf:
			lastValue = value - (Player.self.attribute.WolfCount - curValue);
			break;
		case TaskType.Type_ScrollGreen:
			lastValue = value - (Player.self.attribute.ScrollGreenCount - curValue);
			break;
		case TaskType.Type_ScrollBlue:
			lastValue = value - (Player.self.attribute.ScrollBlueCount - curValue);
			break;
		case TaskType.Type_ScrollPurple:
			lastValue = value - (Player.self.attribute.ScrollPurpleCount - curValue);
			break;
		case TaskType.Type_Boss:
			lastValue = value - (Player.self.attribute.KillBossCount - curValue);
			break;
		default:
			lastValue = 0;
			break;
		}
		return (lastValue <= 0);
	}
}
