/*
 * Drives the death dialog: a hero level icon, a pulsing continue button, and, via FlushAll, the
 * current hero's first unfinished equipment slot with how much of its condition remains. Each
 * button sets a flag and slides the panel. TweenPositionOver checks the flags in the order
 * toEquip, toUpdate, closedialog, continueGame, Gameagain. It then opens the results panel,
 * resumes the run, restarts, or only hides this panel. The static RefreshItemState walks the
 * hero's six equipment missions and marks met conditions. It spends expendable amounts, completes
 * slots and opens the next one.
 */
using UnityEngine;

public class UIGameDieOver : MonoBehaviour {
	public static UIGameDieOver instance = null;
	
	/// <summary>
	/// Counts revives. OnReviveSuccess increments it, and UIGameAccount sends it in the play log.
	/// </summary>
	public static int DieContinueTime = 0;//死亡后续命次数
	
	public UILabel continueCost;
	
	public TweenPosition tp;
	
	public GameObject lockObj;
	public UISprite roleLevelIcon;
	public GameObject ContinueGame;
	
	public UILabel interpolation;
	public UILabel interpolationDesc;
	public UILabel interpolationDesc1;
	
	public GameObject Equip_desc;
	public UISprite EquipIcon;
	
	private bool closedialog;
	private bool continueGame;
	private bool Gameagain;
	private bool toEquip;
	private bool toUpdate;
	
	/// <summary>
	/// -1 means no unfinished slot. Otherwise FlushAll sets it to the first slot 0–5 that is not
	/// Complete or whose reward flag is not 1.
	/// </summary>
	private int ItemId = -1;
	
	/// <summary>
	/// Set by RefreshItemState whenever it completes a slot; UIGameAccount reads it through
	/// getMissionComplete.
	/// </summary>
	private bool missionComplate;
	
	void Start()
	{
		instance = this;
	}
	/// <summary>
	/// Hides the level icon at level 4 or above, otherwise picks it from menulevelmoreIcon. The
	/// continue button ping-pongs its scale toward 1.2× over one second.
	/// </summary>
	void OnEnable()
	{
		int roleId = LTUIInterface.instance.getHeroId();
		int level = LTUIInterface.instance.getHeroLevel(roleId);
		if(level >= 4)
		{
			roleLevelIcon.gameObject.SetActive(false);
		}
		else
		{
			roleLevelIcon.gameObject.SetActive(true);
			roleLevelIcon.spriteName = UIconfig.menulevelmoreIcon[level];
		}
		
		TweenScale t = TweenScale.Begin(ContinueGame, 1.0f, Vector3.one * 1.2f);
		t.style = UITweener.Style.PingPong;
	}
	/// <summary>
	/// While the state is GAME_DIE, Escape does the same as the again button, which closes the
	/// dialog.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(LTUIInterface.instance.getState() == (int)GAMESTATE.GAME_DIE)
			{
				OnGameAgain();
			}
		}
	}
	
	/// <summary>
	/// Takes the icon and name from UIconfig tables indexed by role and slot. Equip_desc needs a
	/// child named "Name" with a UILabel.
	/// </summary>
	void UpdateEquipData(int roleID, int ITem)
	{
		EquipIcon.spriteName = UIconfig.gameAwardIcon1_name[roleID, ITem];
		
		GameObject Name = Equip_desc.transform.FindChild("Name").gameObject;
		Name.GetComponent<UILabel>().text = UIconfig.Equip_name[roleID, ITem];
	}
	/// <summary>
	/// Example: if slots 0 and 1 are Complete with rewards claimed and slot 2 is still open, ItemId
	/// becomes 2. If all six are complete and claimed, ItemId stays -1 and the all-done branch
	/// runs.
	/// </summary>
	public void FlushAll()
	{
		int roleId = LTUIInterface.instance.getHeroId();
		bool AllEquipIsComplete = true;
		ItemId = -1;
		for(int i = 0; i < 6; i ++)
		{
			UIEquipConstruct equipData = UIReadData.instance.getCurrentEquipData(roleId, i);
			string mission1_Type = UIReadData.instance.mission_cons[equipData.Conditions[0] - 1].mission_Type;
			string mission2_Type = UIReadData.instance.mission_cons[equipData.Conditions[1] - 1].mission_Type;
			if(LTUIInterface.instance.getMissionState(roleId, i) != UIStateSet.Complete || int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("hasgetAward" + roleId + "_" + i), MD5Code.Encode(0 + "")))) != 1)//未完成任务
			{
				ItemId = i;
				AllEquipIsComplete = false;
				break;
			}
		}
		if(!AllEquipIsComplete)
		{
			lockObj.SetActive(true);
			//显示装备信息，以及进度条
			UpdateEquipData(roleId, ItemId);
			
			UIEquipConstruct equipData = UIReadData.instance.getCurrentEquipData(roleId, ItemId);
			string mission1_Type = UIReadData.instance.mission_cons[equipData.Conditions[0] - 1].mission_Type;
			string mission2_Type = UIReadData.instance.mission_cons[equipData.Conditions[1] - 1].mission_Type;
			// The remaining amount is the total minus current progress, so a total of 500 with 320
			// done shows 180.
			int mission1_value = LTUIInterface.instance.getMissionTotalNum(equipData.Conditions[0] - 1) - 
				LTUIInterface.instance.getCurrentMissionNum(roleId, ItemId, mission1_Type, 0);
			string textBeforeValue = "";//还需砍杀多少个
			string textAfterValue = "";//个怪物
			// The slot is complete but its reward is unclaimed. The dialog shows only the hint
			// line, moves it to y = 30, refreshes the missions and returns.
			if(LTUIInterface.instance.getMissionState(roleId, ItemId) == UIStateSet.Complete)//已完成任务
			{
				interpolation.text = "";
				interpolationDesc.text = textBeforeValue;
				interpolationDesc1.text = "继续游戏可提高符石获取率";
				if(interpolationDesc1.transform.localPosition.y != 30.0f)
				{
					Vector3 temp = interpolationDesc1.transform.localPosition;
					temp.y = 30;
					interpolationDesc1.transform.localPosition = temp;
				}
				RefreshItemState();
				return;
			}
			//显示附加成功条件(待玩家即将完成时需同步刷一次界面)
			if(mission1_value <= 0 || LTUIInterface.instance.getMissionConditionComplete(roleId, ItemId, 0))
			{
				// The first condition is done, so show the second condition's remainder instead.
				// If that one is also done, show the hint and return; otherwise the second
				// condition's type picks the wording below.
				mission1_value = LTUIInterface.instance.getMissionTotalNum(equipData.Conditions[1] - 1) - 
					LTUIInterface.instance.getCurrentMissionNum(roleId, ItemId, mission2_Type, 1);
				if(mission1_value <= 0 || LTUIInterface.instance.getMissionConditionComplete(roleId, ItemId, 1))
				{
					interpolation.text = "";
					interpolationDesc.text = textBeforeValue;
					interpolationDesc1.text = "继续游戏可提高符石获取率";
					if(interpolationDesc1.transform.localPosition.y != 30.0f)
					{
						Vector3 temp = interpolationDesc1.transform.localPosition;
						temp.y = 30;
						interpolationDesc1.transform.localPosition = temp;
					}
					RefreshItemState();
					
					return;
				}
				else
				{
					mission1_Type = UIReadData.instance.mission_cons[equipData.Conditions[1] - 1].mission_Type;
				}
			}
			// The label shows the remaining amount as a number; textBeforeValue and textAfterValue
			// wrap around it, and the second line moves down to y = -17.
			interpolation.text = mission1_value + "";
			
			// Each mission type picks the text placed before and after the number. Types not
			// listed leave both texts empty.
			missionType missiontype = UIMissionSystem.instance.getCurrentMissionType(mission1_Type);
			switch(missiontype)
			{
				case missionType.Mission_RunDistance://距离任务
					textBeforeValue = "距离专属装备，仅需";
					textAfterValue = "米";
					break;
				case missionType.Mission_MaxKillEnemy:
					textBeforeValue = "距离专属装备，仅需砍杀";
					textAfterValue = "个敌人";
					break;
				case missionType.Mission_MaxKillEnemy_Wolf:
					textBeforeValue = "距离专属装备，仅需砍杀";
					textAfterValue = "个野狼";
					break;
				case missionType.Mission_MaxKillEnemy_Tree:
					textBeforeValue = "距离专属装备，仅需砍杀";
					textAfterValue = "个树人";
					break;
				case missionType.Mission_MaxKillEnemy_Ghoul:
					textBeforeValue = "距离专属装备，仅需砍杀";
					textAfterValue = "个食尸鬼";
					break;
				case missionType.Mission_Rune_Red:
					textBeforeValue = "距离专属装备，仅需收集";
					textAfterValue = "个红色符石";
					break;
				case missionType.Mission_Rune_Yellow:
					textBeforeValue = "距离专属装备，仅需收集";
					textAfterValue = "个黄色符石";
					break;
				case missionType.Mission_Rune_Blue:
					textBeforeValue = "距离专属装备，仅需收集";
					textAfterValue = "个蓝色符石";
					break;
				case missionType.Mission_Rune_Green:
					textBeforeValue = "距离专属装备，仅需收集";
					textAfterValue = "个绿色符石";
					break;
				case missionType.Mission_Rune_Cyan_blue:
					textBeforeValue = "距离专属装备，仅需收集";
					textAfterValue = "个青色符石";
					break;
				case missionType.Mission_RoleLevel:
					textBeforeValue = "获得专属装备只需升级人物";
					textAfterValue = "次";
					break;
				case missionType.Mission_GetOwnSkillNum:
					textBeforeValue = "拥有专属技能";
					textAfterValue = "个，即可获得专属装备";
					break;
				case missionType.Mission_MaxScore:
					textBeforeValue = "距离专属装备，仅需积分";
					textAfterValue = "分，即可免费获得";
					break;
				case missionType.Mission_MaxCombo:
					textBeforeValue = "距离专属装备，仅需连击";
					textAfterValue = "次连击，即可免费获得";
					break;
			}
			interpolationDesc.text = textBeforeValue;
			interpolationDesc1.text = textAfterValue;
			// The second line sits at y = -17 beside a number and at y = 30 when the hint stands
			// alone. The check skips the write when it is already in place.
			if(interpolationDesc1.transform.localPosition.y != -17.0f)
			{
				Vector3 temp = interpolationDesc1.transform.localPosition;
				temp.y = -17.0f;
				interpolationDesc1.transform.localPosition = temp;
			}
		}
		else
		if(ItemId == -1)
		{
			interpolation.text = "";
			interpolationDesc.text = "";
			interpolationDesc1.text = "继续游戏可提高符石获取率";
			if(interpolationDesc1.transform.localPosition.y != 30.0f)
			{
				Vector3 temp = interpolationDesc1.transform.localPosition;
				temp.y = 30;
				interpolationDesc1.transform.localPosition = temp;
			}
			UpdateEquipData(roleId, 5);
		}
		else
		{
			lockObj.SetActive(false);
		}
		
		//检查任务是否全部完成.
		RefreshItemState();
	}
	
	/// <summary>
	/// Slides the dialog to x = -800; TweenPositionOver then opens the results panel.
	/// </summary>
	public void OnClose(){
		MusicManager.self.PlayDialogOut_In();
		closedialog = true;
		TweenPosition.Begin(tp.gameObject, 0.3f, new Vector3(-800, 0, 0));
	}
	/// <summary>
	/// Tries to spend 10 diamonds. On success it logs the cost and revives at once; otherwise it
	/// starts the RoleRevive payment and does not revive here.
	/// </summary>
	public void OnContinueGame(){
		MusicManager.self.PlayDialogOut_In();
		if(LTUIInterface.instance.CostCurrency(UICurrencyType.Diamond, 10))
		{
			AldeniaManager.instance.channelSDK.sendCoinCostLog("800");
			OnReviveSuccess();
		}
		else
		{
			PaymentManager.instance.StartPayment(ChargeID.RoleRevive);
		}
	}
	/// <summary>
	/// Slides the dialog right and counts one more revive. TweenPositionOver then resumes the run.
	/// </summary>
	public void OnReviveSuccess()
	{
		continueGame = true;
		TweenPosition.Begin(tp.gameObject, 0.3f, new Vector3(750, 0, 0));
		DieContinueTime ++;
	}
	public void OnGameAgain()
	{
		OnClose();
	}
	
	/// <summary>
	/// With no unfinished slot, only the sound plays. Otherwise the slot index goes to the item
	/// upgrade panel, which refreshes and slides in.
	/// </summary>
	public void OnEquipItem(GameObject obj)
	{
		MusicManager.self.PlayDialogOut_In();
		if(ItemId == -1)//开卡
		{
			return;
		}
		toEquip = true;
		TweenPosition.Begin(tp.gameObject, 0.3f, new Vector3(-750, 0, 0));
		int roleId = LTUIInterface.instance.getHeroId();
		LTUIManager.instance.ShowPanel("GameRunUpdateItemPanel", 1000);
		UIGameRunUpdateItem ob = LTUIManager.instance.GetPanel("GameRunUpdateItemPanel").GetComponent<UIGameRunUpdateItem>();
		ob.ItemId = ItemId;
		ob.FlushAll();
		TweenPosition t = ob.tp;
		t.PlayForward();
	}
	
	public void OnUpdateHero(GameObject obj)
	{
		MusicManager.self.PlayDialogOut_In();
		toUpdate = true;
		TweenPosition.Begin(tp.gameObject, 0.3f, new Vector3(-750, 0, 0));
		int roleId = LTUIInterface.instance.getHeroId();
		LTUIManager.instance.ShowPanel("GameRunUpdateRolePanel", 1000);
		
		//GameRunUpdate Role
		UIGameRunUpdateRole ob = LTUIManager.instance.GetPanel("GameRunUpdateRolePanel").GetComponent<UIGameRunUpdateRole>();
		TweenPosition t = ob.tp;
		t.PlayForward();
	}
	
	
	/// <summary>
	/// Only the first flag found set is handled and cleared, so at most one follow-up runs per
	/// finished slide.
	/// </summary>
	public void TweenPositionOver()
	{
		if(toEquip)
		{
			toEquip = false;
			LTUIManager.instance.HidePanel("GameDieOverPanel", false);
		}
		else
		if(toUpdate)
		{
			toUpdate = false;
			LTUIManager.instance.HidePanel("GameDieOverPanel", false);
		}
		else
		if(closedialog)
		{
			closedialog = false;
			// The flag is set before the results panel is shown, so its next enable rebuilds the
			// mission rows.
			UIGameAccount.refreshMissionShow = true;
			LTUIManager.instance.ShowPanel("GameAccountPanel", 100);
			UIGameAccount ob = LTUIManager.instance.GetPanel("GameAccountPanel").GetComponent<UIGameAccount>();
			
			TweenScale ts = LTUIManager.instance.GetPanel("GameAccountPanel").transform.FindChild("all/btn/update").GetComponent<TweenScale>();
  			ts.Reset();
			ts.Play();
			
			TweenPosition.Begin(ob.tp.gameObject, 0.3f, new Vector3(0, 0, 0));
			// Places this dialog at x = 750 directly, without a tween, before hiding it.
			tp.transform.localPosition = new Vector3(750,0,0);
			
			LTUIManager.instance.HidePanel("GameDieOverPanel", false);
		}
		else
		if(continueGame)
		{
			continueGame = false;
			int roleId = LTUIInterface.instance.getHeroId();
			int level = LTUIInterface.instance.getHeroLevel(roleId);
			// Resumes play, hides the dialog, sets the state back to GAME_RUN and unpauses.
			LTUIInterface.instance.ContinueGame();
			
			LTUIManager.instance.HidePanel("GameDieOverPanel", false);
			LTUIInterface.instance.setState((int)GAMESTATE.GAME_RUN);
			LTUIInterface.instance.setGameRunPause(false);
		}
		else
		if(Gameagain)
		{
			Gameagain = false;
			Player.self.Restart();
			smoothfollow.self.StartRun();
			LTUIInterface.instance.setGameRunPause(false);
			LTUIManager.instance.HidePanel("GameDieOverPanel", false);
		}
	}
	
	public bool getMissionComplete()
	{
		return missionComplate;
	}
	
	public void setMissionComplete(bool iscomplete)
	{
		missionComplate = iscomplete;
	}
	
	/// <summary>
	/// Skips the leading Complete slots and returns if slots 0–5 are all Complete. A condition
	/// counts as met when it is already flagged or checkMissionState reports it. Because the loop
	/// keeps going after opening slot i + 1, one call can complete several slots in a row.
	/// </summary>
	public static void RefreshItemState()
	{
		int roleId = LTUIInterface.instance.getHeroId();
		
		int startIndex = 0;
		UIStateSet state = LTUIInterface.instance.getMissionState(roleId, startIndex);
		while(state == UIStateSet.Complete && startIndex <= 5)
		{
			startIndex ++;
			state = LTUIInterface.instance.getMissionState(roleId, startIndex);
		}
		
		if(startIndex > 5)//任务全部完成时
		{    
			return;
		}
		
		for(int i = startIndex; i <= 5; i ++)
		{
			state = LTUIInterface.instance.getMissionState(roleId, i);
			if(state == UIStateSet.Complete)
				continue;
			
			//任务未完成时
			UIEquipConstruct equipData = UIReadData.instance.getCurrentEquipData(roleId, i);
			bool mission1_Condition = (LTUIInterface.instance.getMissionConditionComplete(roleId, i, 0) || UIMissionSystem.instance.checkMissionState(roleId, equipData.Conditions[0] - 1));
			bool mission2_Condition = (LTUIInterface.instance.getMissionConditionComplete(roleId, i, 1) || UIMissionSystem.instance.checkMissionState(roleId, equipData.Conditions[1] - 1));
			
			bool mission1_Expendable = UIReadData.instance.mission_cons[equipData.Conditions[0] - 1].mission_expendable;
			bool mission2_Expendable = UIReadData.instance.mission_cons[equipData.Conditions[1] - 1].mission_expendable;
			
			// A met non-expendable condition is flagged at once and stays met. An expendable one
			// is flagged only through completing the slot.
			if(!mission1_Expendable && mission1_Condition)//不可消耗的直接修改状态
			{
				LTUIInterface.instance.SetMissionConditionComplete(roleId, i, 0 ,true);
			}
			if(!mission2_Expendable && mission2_Condition)//不可消耗的直接修改状态
			{
				LTUIInterface.instance.SetMissionConditionComplete(roleId, i, 1 ,true);
			}
			
			if(mission1_Condition && mission2_Condition)
			{
				missionType curMission = missionType.Mission_Null;
				string tmp;
				int SetValue = 0;
				if(mission1_Expendable)
				{
					tmp = UIReadData.instance.mission_cons[equipData.Conditions[0] - 1].mission_Type;
					curMission = UIMissionSystem.instance.getCurrentMissionType(tmp);
					SetValue = UIReadData.instance.mission_cons[equipData.Conditions[0] - 1].mission_value;
					// Spends the table's mission_value from the current progress of that mission
					// type, so a value of 30 lowers it by 30.
					LTUIInterface.instance.reduceCurrentMissionTypeValue(roleId, curMission, SetValue);
				}
				if(mission2_Expendable)
				{
					tmp = UIReadData.instance.mission_cons[equipData.Conditions[1] - 1].mission_Type;
					curMission = UIMissionSystem.instance.getCurrentMissionType(tmp);
					SetValue = UIReadData.instance.mission_cons[equipData.Conditions[1] - 1].mission_value;
					LTUIInterface.instance.reduceCurrentMissionTypeValue(roleId, curMission, SetValue);
				}
				
				LTUIInterface.instance.setMissionState(roleId, i, UIStateSet.Complete);
				UICard.setOpenId(i);
				
				if(instance != null)
				{
					instance.setMissionComplete(true);
				}
				
				// Slot 5 is the last one, so there is no next slot to open.
				if(i < 5)
				{
					LTUIInterface.instance.setMissionState(roleId, i + 1, UIStateSet.Open);
				}
			}
		}
	}
}
