/*
 * Drives the hero stat-upgrade panel. Start and FlushAll read the selected hero's level from
 * LTUIInterface, set the two upgrade buttons' sprites and fill the current and next stat labels
 * from UIReadData rows. The upgrade buttons and Escape do nothing until onFinishTweenPosition sets
 * TweenPositionOver at the end of the slide tween. Going back plays that tween in reverse and sets
 * closeCurrentPanel, so the next onFinishTweenPosition call hides this panel and refreshes
 * UpdatePropertyPanel. Levels are 0-based, shown as level + 1, and level 4 is treated as the cap.
 */
using UnityEngine;

public class UIUpdateRoleProperty : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it points at the most recently started instance.
	/// </summary>
	public static UIUpdateRoleProperty instance;
	/// <summary>
	/// True from the end of the tween until a back request, and it gates both upgrade buttons and
	/// the back action.
	/// </summary>
	public bool TweenPositionOver;
	public UISprite ClicktoTop;
	public UISprite ClicktoAddone;
	/// <summary>
	/// Marks the running reverse tween as a close, so onFinishTweenPosition switches panels instead
	/// of only re-enabling input.
	/// </summary>
	public bool closeCurrentPanel;
	public TweenPosition tp;
	public GameObject leftplane;
	public UISprite LeftWheel1;
	public UISprite LeftWheel2;
	public GameObject rightplane;
	public UISprite RightWheel1;
	public UISprite RightWheel2;
	/// <summary>
	/// The stat arrays need indices 0 to 2: [0] and [1] both get the current value and [2] the gain
	/// to the next level; currentLevels and currentSkills use only [0] and [1].
	/// </summary>
	public UILabel[] currentHP;
	public UILabel[] currentAttack;
	public UILabel[] currentLucky;
	public UILabel[] currentSkills;
	public UILabel[] currentLevels;
	/// <summary>
	/// Template label whose text is rewritten before each floating-word line; a fresh clone of it
	/// is pushed each time.
	/// </summary>
	public UILabel driftWords;

	void Start ()
	{
		TweenPositionOver = false;
		instance = this;
		// Needs LTUIInterface.instance and UIReadData.instance to exist already, since FlushAll
		// reads both.
		FlushAll ();
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape acts only in the GS_GAME_UPDATE_HERO_ROLE state and only once the tween has
			// finished.
			if (LTUIInterface.instance.getState () == UIconfig.GS_GAME_UPDATE_HERO_ROLE) {
				if (TweenPositionOver) {
					onBackToUpdatePropertyPanel (null);
					MusicManager.self.PlayDialogOut_In ();
				}
			}
		}
	}

	public void FlushAll ()
	{
		int id = LTUIInterface.instance.getHeroId ();
		int currentroleLevel = LTUIInterface.instance.getHeroLevel (id);
		// At level 4 or above (shown as LV5), the to-top button gets the unclickable sprite and
		// the add-one button the top-level sprite; below 4, each gets its active sprite.
		if (currentroleLevel >= 4) {
			ClicktoTop.spriteName = UIconfig.UnAwardsSpriteName;
			ClicktoAddone.spriteName = UIconfig.toTop;
		} else { 
			ClicktoTop.spriteName = UIconfig.AwardsSpriteName;
			ClicktoAddone.spriteName = UIconfig.UntoTop;
		}

		int currentLevel = LTUIInterface.instance.getHeroLevel (id);
		if (currentLevel >= 4) {
			ClicktoTop.spriteName = UIconfig.UnAwardsSpriteName;
			ClicktoAddone.spriteName = UIconfig.toTop;
		}
		updateRoleAllProperty (currentLevel, LTUIInterface.instance.getHeroNextLevel (id));
	}

	//返回角色选择界面
	public void onBackToUpdatePropertyPanel (GameObject obj)
	{
		MusicManager.self.PlayDialogOut_In ();
		// Ignores clicks while the tween is still running or a close is already under way, so the
		// tween is never reversed twice.
		if (TweenPositionOver == false || closeCurrentPanel == true) {
			return;
		} else {
			closeCurrentPanel = true;
			TweenPositionOver = false;
			tp.PlayReverse ();
			// Zeroes upTime on the RotateObj of all four wheel sprites and on the MoveUV of both
			// planes.
			LeftWheel1.GetComponent<RotateObj> ().upTime = 0;
			LeftWheel2.GetComponent<RotateObj> ().upTime = 0;
			RightWheel1.GetComponent<RotateObj> ().upTime = 0;
			RightWheel2.GetComponent<RotateObj> ().upTime = 0;
			leftplane.GetComponent<MoveUV> ().upTime = 0;
			rightplane.GetComponent<MoveUV> ().upTime = 0;
		}
	}

	//显示角色数据切换到角色选择界面
	public void onFinishTweenPosition ()
	{
		TweenPositionOver = true;
		Debug.Log ("onFinishTweenPosition:true");
		// Without a pending close, this call only enables input; with one, it completes the switch
		// back to UpdatePropertyPanel.
		if (closeCurrentPanel == true) {
		
			closeCurrentPanel = false;
			LTUIManager.instance.HidePanel ("RoleupdatePanel", false);
			LTUIManager.instance.ShowPanel ("UpdatePropertyPanel", 0);
			UIUpdateHero tmp = LTUIManager.instance.GetPanel ("UpdatePropertyPanel").GetComponent<UIUpdateHero> ();
			// roleShengji is refreshed from that panel's curRoleId before FlushAll is sent by
			// name, so the panel redraws with the level after any upgrade.
			tmp.roleShengji = LTUIInterface.instance.getHeroLevel (tmp.curRoleId);
			LTUIManager.instance.GetPanel ("UpdatePropertyPanel").SendMessage ("FlushAll");
			LTUIInterface.instance.setState (UIconfig.GS_GAME_UPDATE_HERO);
			tmp.Roleguangxiao.gameObject.SetActive (false);
		}
	}

	//增加一级
	public void updateCurrentPropertyToNext (GameObject obj)
	{
		MusicManager.self.playButtonClick ();
		if (TweenPositionOver == false)
			return;

		int id = LTUIInterface.instance.getHeroId ();
		int currentroleLevel = LTUIInterface.instance.getHeroLevel (id);
		// Already at the cap, the click only refreshes the button sprites and returns without a
		// purchase.
		if (currentroleLevel >= 4) {
			ClicktoTop.spriteName = UIconfig.UnAwardsSpriteName;
			ClicktoAddone.spriteName = UIconfig.toTop;
			Debug.Log ("已经满级咯~~~~");
			return;
		}

		// Passes the current level plus 2 with false, e.g. level 1 passes 3, while
		// updateCurrentPropertyToTop passes 4 with true.
		LTUIInterface.instance.PayBuyHeroUpdate (currentroleLevel + 1 + 1, id, false);
	}

	//增加到满级
	public void updateCurrentPropertyToTop ()
	{
		MusicManager.self.playButtonClick ();
		if (TweenPositionOver == false)
			return;

		int id = LTUIInterface.instance.getHeroId ();
		int currentroleLevel = LTUIInterface.instance.getHeroLevel (id);
		if (currentroleLevel >= 4) {
			ClicktoTop.spriteName = UIconfig.UnAwardsSpriteName;
			ClicktoAddone.spriteName = UIconfig.toTop;
			Debug.Log ("已经满级咯~~~~");
			return;
		}
		LTUIInterface.instance.PayBuyHeroUpdate (4, id, true);
	}

	//现有属性+ 下级数据 
	void updateRoleAllProperty (int roleLevel, int roleNextLevel)
	{
		// The clamp affects only the LV labels, the floating text and the skill alert; the stat
		// rows below use the level re-read from LTUIInterface.
		if (roleLevel >= roleNextLevel) {
			roleLevel = roleNextLevel;
			Debug.Log ("It's already the toppest!");
		}
		
		int id = LTUIInterface.instance.getHeroId ();
		int currentroleLevel = LTUIInterface.instance.getHeroLevel (id);
		// UIReadData is called with a 1-based hero id and level, e.g. hero 0 at level 2 reads row
		// (1, 3).
		UIRoleDataConstruct dataConstruct =  UIReadData.instance.getCurrentRoleData (id + 1 , currentroleLevel + 1);
		UIRoleDataConstruct dataConstructNext =  UIReadData.instance.getCurrentRoleData (id + 1 , roleNextLevel + 1);

		int tempHPCurrent = dataConstruct.RoleMaxHp;
		int tempHPNext = dataConstructNext.RoleMaxHp;
		currentLevels [0].text = "LV" + (roleLevel + 1);
		currentLevels [1].text = "LV" + (roleNextLevel + 1);
		
		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "等级:" + (roleLevel + 1);
			// The earlier floating words are cleared only before the first push, and the lines are
			// keyed "0" to "4" in order.
			UtilsDfriftingWord.self.ReMoveAll ();
			UtilsDfriftingWord.self.pushLabel ((0) + string.Empty, CloneLabel (driftWords));
		}
		
		int tempHPC = dataConstruct.RoleMaxHp;
		int tempHPN = dataConstructNext.RoleMaxHp;
		currentHP [0].text = string.Empty + tempHPC;
		currentHP [1].text = string.Empty + tempHPC;
		if (tempHPC == tempHPN) {
			currentHP [2].text = string.Empty;
		} else {
			// Shows the gain only when the values differ, e.g. 500 now and 1000 next shows "+500".
			currentHP [2].text = "+" + (tempHPN - tempHPC);
		}
		
		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "最大生命:" + tempHPC;
			UtilsDfriftingWord.self.pushLabel ((1) + string.Empty, CloneLabel (driftWords));
		}
		
		int tempACurrent = dataConstruct.RoleAttack;
		int tempANext = dataConstructNext.RoleAttack;
		currentAttack [0].text = string.Empty + tempACurrent;
		currentAttack [1].text = string.Empty + tempACurrent;
		if (tempANext == tempACurrent) {
			currentAttack [2].text = string.Empty;
		} else {
			currentAttack [2].text = "+" + (tempANext - tempACurrent);
		}
		
		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "攻击:" + tempACurrent;
			UtilsDfriftingWord.self.pushLabel ((2) + string.Empty, CloneLabel (driftWords));
		}
		
		int tempLucCurrent = dataConstruct.RoleLucky;
		int tempLucNext = dataConstructNext.RoleLucky;
		currentLucky [0].text = tempLucCurrent + "%";
		currentLucky [1].text = tempLucCurrent + "%";
		if (tempLucNext == tempLucCurrent) {
			currentLucky [2].text = string.Empty;
		} else {
			// The same diff with a percent sign, e.g. 25 then 40 shows "+15%".
			currentLucky [2].text = "+" + (tempLucNext - tempLucCurrent) + "%";
		}
		
		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "幸运值:" + tempLucCurrent;
			UtilsDfriftingWord.self.pushLabel ((3) + string.Empty, CloneLabel (driftWords));
		}
		
		// Both skill strings must contain a comma, since element [1] is read; an empty first entry
		// is replaced with "无" only for the current level.
		string[] tempSkillC = dataConstruct.Open_Skill.Split (',');
		string[] tempSkillN = dataConstructNext.Open_Skill.Split (',');
		if (tempSkillC [0] == string.Empty) {
			tempSkillC [0] = "无";
		}
	
		if (tempSkillC [1] == string.Empty) {
			currentSkills [0].text = tempSkillC [0];
		} else {
			currentSkills [0].text = tempSkillC [0] + "\n" + tempSkillC [1];
		}
		
		if (tempSkillN [1] == string.Empty) {
			currentSkills [1].text = tempSkillN [0];
		} else {
			currentSkills [1].text = tempSkillN [0] + "\n" + tempSkillN [1];
		}
		
		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			// The new-skill alert fires when the clamped level is 1 or 2, that is LV2 or LV3.
			if (roleLevel == 1 || roleLevel == 2) {
				LTUIManager.instance.showAlertTip ("恭喜你，开启新技能!");
			}
			// Both current skill entries are joined with no separator.
			driftWords.text = "技能:" + tempSkillC [0] + tempSkillC [1];
			UtilsDfriftingWord.self.pushLabel ((4) + string.Empty, CloneLabel (driftWords));
		}
	}

	public void GroupSetActive (GameObject hero, string spriteName, int trueLow, int trueHigh, int falseLow, int falseHigh)
	{


	}

	UILabel CloneLabel (UILabel template)
	{
		// Puts the clone under the template's parent and then copies the local position, rotation
		// and scale, so it appears where the template sits; ownership passes to
		// UtilsDfriftingWord.
		UILabel realobj = (UILabel)GameObject.Instantiate (template);
		realobj.transform.parent = template.transform.parent;
		realobj.transform.localScale = template.transform.localScale;
		realobj.transform.localPosition = template.transform.localPosition;
		realobj.transform.localRotation = template.transform.localRotation;
		return realobj;
	}
	
}
