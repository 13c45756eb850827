/*
 * Shows one equipment piece for the current hero: its icon, name, two reward rows and the progress
 * of its two unlock conditions. It also lets the player claim the rewards, pay to finish the
 * conditions, or buy and equip all six pieces at once. FlushAll reads equipment and mission data,
 * records conditions whose counts reach their totals, and picks button sprites from the stored
 * claim flag. Claiming writes the claim and added flags through PlayerPrefs, mirrors them into the
 * hasgetAward arrays and applies each reward to the hero. Closing runs in two steps:
 * onBackToUpdatePropertyPanel plays the tween backwards, and onFinishTweenPosition then swaps to
 * the upgrade panel.
 */
using System;
using UnityEngine;

/// <summary>
/// 道具介绍
/// </summary>
public class UIItemDescription : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static UIItemDescription instance;

	/// <summary>
	/// Zero-based index of the piece shown; it is not assigned in this class. FlushAll and the
	/// claim handlers index by it, while onQuickAcheive passes it on as ItemId + 1.
	/// </summary>
	public int ItemId;

	/// <summary>
	/// Colour pairs of [text colour, effect colour], cached in Awake from reward_pro1 and
	/// reward_pro2; FlushAll picks one of them for the second reward row.
	/// </summary>
	private Color[] normal = new Color[2];
	private Color[] Unnormal = new Color[2];
	/// <summary>
	/// True once the panel tween has finished. The Escape, back, claim and quick-claim paths return
	/// early while it is false, so input during the slide is ignored.
	/// </summary>
	public bool TweenPositionOver;

	/// <summary>
	/// Set by onBackToUpdatePropertyPanel so that the next onFinishTweenPosition switches panels
	/// instead of only marking the tween done. It also blocks a second back press while the reverse
	/// slide runs.
	/// </summary>
	public bool closeCurrentPanel;
	public UISprite quickone;
	public UISprite getwords;
	public GameObject acheiveBtn;
	public TweenPosition tp;
	// 附带刷新数据
	public UILabel CurEquipName;
	public UISprite CurEquipIcon;
	public UILabel reward_pro1;
	public UILabel reward_pro2;
	public UILabel reward_pros_value;


	public UILabel MissionJoin1;
	public UILabel MissionJoin2;
	public UITexture AwardSprite1;
	public UITexture AwardSprite3;
	public UILabel Missiondesc1;
	public UILabel Missiondesc2;
	// 奖杯动画
	public UILabel driftWords;
	[HideInInspector]
	public int[,] hasgetAward = new int[4, 6];
	public bool isMissionFirstComplete;

	public GameObject EquipsAllSystem;
	//飞机内部动画
	public GameObject leftplane;
	public UISprite LeftWheel1;
	public UISprite LeftWheel2;
	//飞机内部动画
	public GameObject rightplane;
	public UISprite RightWheel1;
	public UISprite RightWheel2;

	/// <summary>
	/// Each time the panel is shown, it sets every icon under items to the current hero's piece
	/// icon by index and checks the mission states. If any piece is not Complete, the buy-all block
	/// is shown, its buy button is re-enabled and its tween restarts from the beginning; otherwise
	/// the block is hidden.
	/// </summary>
	void OnEnable ()
	{
		TweenPosition tempTp = EquipsAllSystem.GetComponent<TweenPosition>();
		// The true argument includes inactive children, so index i follows child order and not
		// only the visible icons.
		UISprite[] tempEquipIcons = EquipsAllSystem.transform.FindChild("items").GetComponentsInChildren<UISprite>(true);
		int currRoleId = LTUIInterface.instance.getHeroId();
		bool isAlreadyHasAllItems = true;
		for (int i = 0; i < tempEquipIcons.Length; i++) {
			tempEquipIcons[i].spriteName = UIconfig.gameAwardIcon1_name[currRoleId, i];
			if (LTUIInterface.instance.getMissionState (currRoleId, i) != UIStateSet.Complete) {
				isAlreadyHasAllItems = false;
			}
		}
		if (!isAlreadyHasAllItems) {
			EquipsAllSystem.SetActive (true);
			EquipsAllSystem.transform.FindChild ("labels/buy").GetComponent<UIButton> ().isEnabled = true;
			tempTp.Reset ();
			tempTp.PlayForward ();
		} else {
			EquipsAllSystem.SetActive (false);
		}
	}

	/// <summary>
	/// Caches both reward labels' inspector colours before FlushAll first overwrites reward_pro2's
	/// colours; without this the original pair would be lost.
	/// </summary>
	void Awake ()
	{
		normal [0] = reward_pro1.color;
		normal [1] = reward_pro1.effectColor;
		Unnormal [0] = reward_pro2.color;
		Unnormal [1] = reward_pro2.effectColor;
	}


	// Use this for initialization
	void Start ()
	{
		instance = this;
		TweenPositionOver = false;
		// Loads the claim flag for every hero and piece. A missing key falls back to the encoded
		// 0, so an unclaimed piece reads as 0.
		for (int i = 0; i < UIconfig.RoleMax; i++) {
			for (int j = 0; j < 6; j++) {
				hasgetAward [i, j] = int.Parse (MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode ("hasgetAward" + i + "_" + j), MD5Code.Encode ("" + 0))));
			}
		}
	}

	void Update ()
	{
		// Escape acts as back only while this panel is the current UI state and its tween has
		// finished.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (LTUIInterface.instance.getState () == LTUIInterface.UIState.Item) {
				if (!TweenPositionOver) {
					return;
				}
				onBackToUpdatePropertyPanel (null);
				MusicManager.self.PlayDialogOut_In ();
			}
		}
	}

	/// <summary>
	/// Refreshes the panel for the current hero and ItemId. Reward rows come from Rewards[row, 0]
	/// (type) and Rewards[row, 1] (value). Condition ids in Conditions are one-based, hence the - 1
	/// when indexing mission_cons and totals. The call also advances state: a met condition is
	/// recorded and its cost deducted, and when both conditions are met the mission becomes
	/// Complete.
	/// </summary>
	public void FlushAll ()
	{
		
		int currHeroId = LTUIInterface.instance.getHeroId ();
		//细分到人物
		UIEquipConstruct tempCurEquip = UIReadData.instance.getCurrentEquipData (currHeroId, ItemId);
		//装备的内容
		int[,] tempEquipValues = tempCurEquip.Rewards;
		// checkRewardType returns a label at [0], plus a prefix at [1] and a suffix at [2] that
		// wrap the value; for example, value 20 is shown as prefix + 20 + suffix.
		string[] tempReWord1 = UIReadData.instance.checkRewardType (tempEquipValues [0, 0]);
		string[] tempReWord2 = UIReadData.instance.checkRewardType (tempEquipValues [1, 0]);
		//装备属性的刷新，图标、名字
		CurEquipIcon.spriteName = UIconfig.gameAwardIcon1_name [currHeroId, ItemId];
		CurEquipName.text = UIconfig.Equip_name [currHeroId, ItemId];
		//显示装备的描述和增值
		reward_pro1.text = "" + tempReWord1 [0];
		reward_pro2.text = "" + tempReWord2 [0];
		// The second row takes the first label's cached colours for these two labels and its own
		// cached pair for any other label.
		if (tempReWord2[0].Equals("生命最大：")||tempReWord2[0].Equals("普通攻击：")){
			reward_pro2.color = normal [0];
			reward_pro2.effectColor = normal [1];
		}else {
			reward_pro2.color = Unnormal [0];
			reward_pro2.effectColor = Unnormal [1];
		}

		reward_pros_value.text = tempReWord1 [1] + tempEquipValues [0, 1] + tempReWord1 [2] + "\n" +
		tempReWord2 [1] + tempEquipValues [1, 1] + tempReWord2 [2];

		//根据当前的任务状态刷新条件完成任务
		UIStateSet tempState = LTUIInterface.instance.getMissionState (currHeroId, ItemId);
		float TotalNum1 = LTUIInterface.instance.getMissionTotalNum (tempCurEquip.Conditions [0] - 1);
		float TotalNum2 = LTUIInterface.instance.getMissionTotalNum (tempCurEquip.Conditions [1] - 1);
		string curMissionType1 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [0] - 1].mission_Type;
		string curMissionType2 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [1] - 1].mission_Type;
		string curMissionDesc1 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [0] - 1].mission_desc;
		string curMissionDesc2 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [1] - 1].mission_desc;
		Missiondesc1.text = "" + curMissionDesc1;
		Missiondesc2.text = "" + curMissionDesc2;

		// Each condition's mission_Type string is mapped through TypeAll to an index into
		// Equip_Conditions, which selects that condition's texture.
		AwardSprite1.GetComponent<UITexture>().mainTexture = LTUIManager.instance.Equip_Conditions[UIMissonConstruct.TypeAll[curMissionType1]];
		AwardSprite3.GetComponent<UITexture>().mainTexture = LTUIManager.instance.Equip_Conditions[UIMissonConstruct.TypeAll[curMissionType2]];

		// A completed mission shows both counters full, such as 5/5, whatever the stored current
		// counts are.
		if (tempState == UIStateSet.Complete) {
			//需要处理任务已完成的数量
			MissionJoin1.text = (TotalNum1 + "/" + TotalNum1);
			MissionJoin2.text = (TotalNum2 + "/" + TotalNum2);
			if(!isMissionFirstComplete){
				isMissionFirstComplete = true;
			}
			// A claimed piece gets the already-equipped text and greyed buttons; an unclaimed one
			// gets the claim sprites back.
			if (int.Parse (MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode ("hasgetAward" + currHeroId + "_" + ItemId), MD5Code.Encode ("" + 0)))) == 1) {
				if(getwords.spriteName!="equipalready")getwords.spriteName="equipalready";
				if(quickone.spriteName!="button_unclick")quickone.spriteName="button_unclick";
				acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName="button_unclick";
			} else {
				acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName="button_back";
				if(getwords.spriteName=="equipalready")getwords.spriteName="equip";
				if(quickone.spriteName=="button_unclick")quickone.spriteName="button_back";
			}
		} else {
			bool isExpanable1 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [0] - 1].mission_expendable;
			bool isExpanable2 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [1] - 1].mission_expendable;
			string curMissionTypeCompare1 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [0] - 1].mission_Type;

			float curMissionNum1 = LTUIInterface.instance.getCurrentMissionNum (currHeroId, ItemId, curMissionTypeCompare1, 0);
			string curMissionTypeCompare2 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [1] - 1].mission_Type;
			float curMissionNum2 = LTUIInterface.instance.getCurrentMissionNum (currHeroId, ItemId, curMissionTypeCompare2, 1);
		
			bool missionCondition1 = LTUIInterface.instance.getMissionConditionComplete (currHeroId, ItemId, 0);
			bool missionCondition2 = LTUIInterface.instance.getMissionConditionComplete (currHeroId, ItemId, 1);
			// A condition already recorded as met shows full. Otherwise it is checked now, and
			// once its count reaches the total it is recorded, so its cost is deducted only once.
			if (missionCondition1) {
				MissionJoin1.text = (TotalNum1 + "/" + TotalNum1);
			} else {
				//自己刷新⋯⋯
				if (curMissionNum1 >= TotalNum1) {
					missionCondition1 = true;
					// Deducts the total from the matching currency, but only when the condition is
					// expendable.
					GetRewardsCost (curMissionTypeCompare1, isExpanable1, (int)TotalNum1);
					LTUIInterface.instance.SetMissionConditionComplete (currHeroId, ItemId, 0, true);
				}

				// The shown count is capped at the total, so 7 of 5 displays as 5/5.
				MissionJoin1.text = (curMissionNum1 > TotalNum1 ? TotalNum1 : curMissionNum1) + "/" + TotalNum1;
			} 

			if (missionCondition2) {
				MissionJoin2.text = (TotalNum2 + "/" + TotalNum2);
			} else {
				if (curMissionNum2 >= TotalNum2) {
					missionCondition2 = true;
					GetRewardsCost (curMissionTypeCompare2, isExpanable2, (int)TotalNum2);
					LTUIInterface.instance.SetMissionConditionComplete (currHeroId, ItemId, 1, true);
				}
				MissionJoin2.text = (curMissionNum2 > TotalNum2 ? TotalNum2 : curMissionNum2) + "/" + TotalNum2;
			}
			
		
			// When both conditions are met the mission is promoted to Complete, and the local copy
			// is updated so the button sprites below change in this same call.
			if ((missionCondition2 && missionCondition1)) {
				LTUIInterface.instance.setMissionState (currHeroId, ItemId, UIStateSet.Complete);
				tempState = UIStateSet.Complete;
			}
			// An incomplete mission keeps the claim button greyed; a completed but unclaimed one
			// gets the active claim sprite.
			if (tempState != UIStateSet.Complete) {
				if(quickone.spriteName != "button_back")quickone.spriteName = "button_back";
				if(getwords.spriteName!="equip")getwords.spriteName="equip";
				acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName="button_unclick";
			} else {
				acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName="button_back";
				if (int.Parse (MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode ("hasgetAward" + currHeroId + "_" + ItemId), MD5Code.Encode ("" + 0)))) != 1) {
					if(getwords.spriteName!="equip")getwords.spriteName="equip";
				}
			}
		}
	}

	/// <summary>
	/// First half of closing. The call is ignored while the tween runs or a close is pending,
	/// although the sound still plays. Otherwise it stops the wheel and plane animations by zeroing
	/// upTime and plays the tween backwards, leaving the panel switch to onFinishTweenPosition.
	/// </summary>
	public void onBackToUpdatePropertyPanel (GameObject obj)
	{
		MusicManager.self.PlayDialogOut_In ();

		if (!TweenPositionOver) {
			return;
		}
		if (closeCurrentPanel) {
			return;
		}
		Debug.Log ("" + (obj != null ? obj.gameObject.name : ""));
		TweenPositionOver = false;
		closeCurrentPanel = true;
		LeftWheel1.GetComponent<RotateObj>().upTime = 0;
		LeftWheel2.GetComponent<RotateObj>().upTime = 0;
		RightWheel1.GetComponent<RotateObj>().upTime = 0;
		RightWheel2.GetComponent<RotateObj>().upTime = 0;
		leftplane.GetComponent<MoveUV>().upTime = 0;
		rightplane.GetComponent<MoveUV>().upTime = 0;
		tp.PlayReverse ();
	}

	public void onFinishTweenPosition ()
	{
		// Marks the tween finished. If a close was requested, it hides this panel, shows and
		// refreshes the upgrade panel, and sets the UI state to UpdateHero.
		TweenPositionOver = true;
		if (closeCurrentPanel) {
			closeCurrentPanel = false;
			LTUIManager.instance.HidePanel ("ItemClickToPanel", false);
			LTUIManager.instance.ShowPanel ("UpdatePropertyPanel", 0);
			LTUIManager.instance.GetPanel("UpdatePropertyPanel").SendMessage("FlushAll");
			LTUIInterface.instance.setState (LTUIInterface.UIState.UpdateHero);
		}
		
	}

	//根据游戏数据比对刷新ui
	public void onQuickAcheive ()
	{
		// Quick claim: CheckTipsShow may show a tip and stop here; otherwise it pays to finish the
		// piece, passing the one-based ItemId + 1.
		MusicManager.self.playButtonClick();
		int heroId = LTUIInterface.instance.getHeroId ();
		UIStateSet current = LTUIInterface.instance.getMissionState(heroId, ItemId);

		if (CheckTipsShow (heroId, current)) {
			return;
		}
		if (!TweenPositionOver) {
			return;
		}
		Debug.Log ("快速开启领取通道~~~~~~");
		LTUIInterface.instance.PayPlayerQuickAchieve (heroId, ItemId + 1);
	}

	public void onAchieveAwards ()
	{
		// For an Open mission this shows tip 5 and returns. For a Complete mission whose added
		// flag is not yet set, it claims the piece; any other case only switches the text to
		// already equipped. FlushAll runs last unless an early return happened first.
		MusicManager.self.playButtonClick();
		int heroId = LTUIInterface.instance.getHeroId ();
		UIStateSet current = LTUIInterface.instance.getMissionState(heroId, ItemId);

		if (current == UIStateSet.Open) {
			Debug.Log ("当前任务未完成，点击无效！！！");
			LTUIManager.instance.ShowPanel ("TipsShowPanel", 1250);
			UITipShow tip = LTUIManager.instance.GetPanel ("TipsShowPanel").GetComponent<UITipShow> ();
			tip.showIndex = 5;
			tip.FlushAll (tip.showIndex);
			return;

		}
		if (!TweenPositionOver) {
			return;
		}
		if (current == UIStateSet.Complete && !getEquipOnAdded (heroId, ItemId)) {
			Debug.Log ("领取成功！！！");
			TimeToGetAllReward();
		} else {
			//这么写真难看啊
			Debug.Log ("已经领取！！！");
			if(getwords.spriteName!="equipalready")getwords.spriteName="equipalready";
		}
		//此处暂时可以这么写
		FlushAll ();
	}

	/// <summary>
	/// The added flag is set before rewards are applied, so a repeat claim through onAchieveAwards
	/// sees it and skips. The claim flag is then written to PlayerPrefs and to both arrays, the
	/// rewards are applied, the upgrade panel is refreshed and this piece's exclamation marker is
	/// hidden.
	/// </summary>
	public void TimeToGetAllReward(){
		int heroId = LTUIInterface.instance.getHeroId ();
		setEquipOnAdded (heroId, ItemId, true);
		PlayerPrefs.SetString (MD5Code.Encode ("hasgetAward" + heroId + "_" + ItemId), MD5Code.Encode ("" + 1));
		if (UIGameRunUpdateItem.instance != null) {
			UIGameRunUpdateItem.instance.hasgetAward [heroId, ItemId] = 1;
		}
		hasgetAward [heroId, ItemId] = 1;

		GetAllRewards (heroId, ItemId);
		UIUpdateHero UIupdate = LTUIManager.instance.GetPanel ("UpdatePropertyPanel").GetComponent<UIUpdateHero> ();
		UIUpdateHero.instance.FlushAll ();
		
		if (UIupdate != null) {
			UIupdate.gantanhao [ItemId].gameObject.SetActive (false);
		}
		if(getwords.spriteName!="equipalready")getwords.spriteName="equipalready";
	}

	/// <summary>
	/// Returns true when the quick claim must be blocked: the hero is locked (tip 0), the mission
	/// is Close (tip 1), or the mission is Complete and already claimed (no tip).
	/// </summary>
	private bool CheckTipsShow (int HeroID, UIStateSet missionCompleteState)
	{

		//加上当前角色是否锁定
		if (!LTUIInterface.instance.isCurHeroUnlock (HeroID)) {
			Debug.Log ("人物未解锁，点击无效！！！");
			LTUIManager.instance.ShowPanel ("TipsShowPanel", 1250);
			UITipShow tip = LTUIManager.instance.GetPanel ("TipsShowPanel").GetComponent<UITipShow> ();
			tip.showIndex = 0;
			tip.FlushAll (tip.showIndex);
			return true;
		}
		if (missionCompleteState == UIStateSet.Close) {
			Debug.Log ("当前任务未解锁，点击无效！！！");
			LTUIManager.instance.ShowPanel ("TipsShowPanel", 1250);
			UITipShow tip = LTUIManager.instance.GetPanel ("TipsShowPanel").GetComponent<UITipShow> ();
			tip.showIndex = 1;
			tip.FlushAll (tip.showIndex);
			return true;
		}

		if ((missionCompleteState == UIStateSet.Complete) && int.Parse (MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode ("hasgetAward" + HeroID + "_" + ItemId), MD5Code.Encode ("" + 0)))) == 1) {
			Debug.Log ("当前任务未解锁，点击无效！！！");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stores the added flag as an encoded 1 or 0 under a key built from hero and index.
	/// getEquipOnAdded reads it back and treats a missing key as 0, which means false.
	/// </summary>
	void setEquipOnAdded (int heroID, int indexID, bool isAdded)
	{
		PlayerPrefs.SetString (MD5Code.Encode ("EquipAdded_" + heroID + "_" + indexID), MD5Code.Encode ("" + (isAdded ? 1 : 0)));
	}

	bool getEquipOnAdded (int heroID, int indexID)
	{
		return int.Parse (MD5Code.Decode (PlayerPrefs.GetString (MD5Code.Encode ("EquipAdded_" + heroID + "_" + indexID), MD5Code.Encode ("" + 0)))) == 1 ? true : false;
	}

	/// <summary>
	/// Only rune missions consume currency. The rune's offset from Mission_Rune_Red picks the
	/// currency at the same offset from Currency_Red, which is charged by -costValue; for example,
	/// a mission two places after Mission_Rune_Red charges the currency two places after
	/// Currency_Red.
	/// </summary>
	void GetRewardsCost (string equip_des, bool isexpanable, int costValue)
	{
		if (!isexpanable) {
			return;
		}
		missionType missionCost = UIMissionSystem.instance.getCurrentMissionType (equip_des);
		// 条件消耗相关性对应
		switch (missionCost) {
		case missionType.Mission_Rune_Red:
		case missionType.Mission_Rune_Yellow:
		case missionType.Mission_Rune_Blue:
		case missionType.Mission_Rune_Green:
		case missionType.Mission_Rune_Cyan_blue:
			if (isexpanable) {
				LTUIInterface.instance.AddPlayerCurrency (UICurrencyType.Currency_Red + (missionCost - missionType.Mission_Rune_Red), -costValue);
			}
			break;
		}
	}

	/// <summary>
	/// Applies every reward row of the piece to the hero and queues one floating-text clone per
	/// row, keyed by its row index. Types 1 to 4 change stored stats cumulatively, so running this
	/// twice for one piece adds the bonus twice; types 5 to 8 only set the text.
	/// </summary>
	public void GetAllRewards (int heroID, int Indexid)
	{
		UtilsDfriftingWord.self.ReMoveAll ();
		UIEquipConstruct tempCurEquip = UIReadData.instance.getCurrentEquipData (heroID, Indexid);
		UIMissonConstruct tempM1 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [0] - 1];
		UIMissonConstruct tempM2 = UIReadData.instance.mission_cons [tempCurEquip.Conditions [1] - 1];
		string curMissionTypeCompare1 = tempM1.mission_Type;
		string curMissionTypeCompare2 = tempM2.mission_Type;
		bool isExpanable1 = tempM1.mission_expendable;
		bool isExpanable2 = tempM2.mission_expendable;
		int curTotalValue1 = LTUIInterface.instance.getMissionTotalNum (tempCurEquip.Conditions [0] - 1);
		int curTotalValue2 = LTUIInterface.instance.getMissionTotalNum (tempCurEquip.Conditions [1] - 1);

		for (int i = 0; i < tempCurEquip.Rewards.GetLength(0); i++) {
			int type = tempCurEquip.Rewards [i, 0];
			int value = tempCurEquip.Rewards [i, 1];
			switch (type) {
			case 1:
				driftWords.text = "普通攻击+" + value;
				// EquipAttackAdd holds the running attack bonus per hero, and the whole array is
				// handed to setRoleAttack.
				UIconfig.EquipAttackAdd[heroID] += value;
				LTUIInterface.instance.setRoleAttack(heroID, UIconfig.EquipAttackAdd);
				break;
			case 2:
				driftWords.text = "生命最大+" + value;
				LTUIInterface.instance.AddEquipOnMaxHp(heroID, value);
				break;
			case 3:
				driftWords.text = "技能消耗 -" + value + "%";
				// A skill-cost reward adds the same value to all four skill slots.
				for(int j = 0; j < 4; j++) {
					UIconfig.SkillCost[heroID, j] += value;
				}
				LTUIInterface.instance.setRoleSkillCost(heroID, UIconfig.SkillCost);
				break;
			case 4:
				driftWords.text = "道具时间 +" + value + "%";
				for(int j = 0; j < 4; j++) {
					UIconfig.ToolsTime[heroID, j] += value;
				}
				LTUIInterface.instance.setRoleToolsTime(heroID, UIconfig.ToolsTime);
				break;
			case 5:
				driftWords.text = "死亡复活 +" + value;
				break;
			case 6:
				driftWords.text = "自动回蓝 +" + value;
				break;
			case 7:
				driftWords.text = "自动回血 +" + value;
				break;
			case 8:
				driftWords.text = "减免伤害" + value + "%";
				break;
			}
			UtilsDfriftingWord.self.pushLabel (i + "", CloneLabel (driftWords));
		}
	}

	private UILabel CloneLabel (UILabel template)
	{
		// Instantiate copies the label. After it is reparented under the template's parent, the
		// local scale, position and rotation are copied so the clone sits exactly over the
		// template.
		UILabel obj = Instantiate (template) as UILabel;
		obj.transform.parent = template.transform.parent;
		obj.transform.localScale = template.transform.localScale;
		obj.transform.localPosition = template.transform.localPosition;
		obj.transform.localRotation = template.transform.localRotation;
		return obj;
	}

	public void BuyAllItems(){
		// Only plays the click and starts the buy-all payment.
		MusicManager.self.playButtonClick();
		LTUIInterface.instance.PayAllEquip();
	}

	public void EquipAllItems ()
	{
		// Grants all six pieces. The four stat bonuses are reset first so that GetAllRewards,
		// re-adding every piece's rewards, does not stack on bonuses from pieces claimed earlier.
		// Then each piece's flags are set and its mission is marked Complete, all markers are
		// hidden, the panel is refreshed and the buy button is disabled.
		int heroId = LTUIInterface.instance.getHeroId ();
		LTUIInterface.instance.ResetEquipOnMaxHp(heroId);
		LTUIInterface.instance.ResetRoleAddAttack(heroId);
		LTUIInterface.instance.ResetRoleSkillCost(heroId);
		LTUIInterface.instance.ResetRoleToolsTime(heroId);
		for (int i = 0; i < 6; i++) {
			setEquipOnAdded (heroId, i, true);
			PlayerPrefs.SetString (MD5Code.Encode ("hasgetAward" + heroId + "_" + i), MD5Code.Encode ("" + 1));
			hasgetAward [heroId, i] = 1;
			GetAllRewards (heroId, i);
			LTUIInterface.instance.setMissionState(heroId, i, UIStateSet.Complete);
			if (UIGameRunUpdateItem.instance != null) {
				UIGameRunUpdateItem.instance.hasgetAward [heroId, i] = 1;
			}
		}
		UIUpdateHero updatePanel = LTUIManager.instance.GetPanel ("UpdatePropertyPanel").GetComponent<UIUpdateHero> ();
		UIUpdateHero.instance.FlushAll ();
		
		if (updatePanel != null) {
			// All six pieces are granted, so every piece's exclamation mark is hidden.
			for (int i = 0; i < 6; i++) {
				updatePanel.gantanhao [i].gameObject.SetActive (false);
			}
		}
		if(getwords.spriteName!="equipalready")getwords.spriteName="equipalready";
		FlushAll();
		EquipsAllSystem.transform.FindChild("labels/buy").GetComponent<UIButton>().isEnabled = false;
	}
}
