/*
 * Runs the upgrade panel for one hero skill, chosen by skillId, with level 2 as the cap. FlushAll
 * sets the button sprites and calls updateSkillAllProperty. That method fills level, property
 * value, energy cost and diamond price labels from UIReadData rows and UIconfig price tables.
 * Buttons wait for onFinishTweenPosition to unlock them. onClose reverses the position tween, and
 * the next tween finish hides this panel and shows the pause or account panel, depending on game
 * state. TweenPositionOver is static, and instance is set in Start.
 */
using UnityEngine;

public class UIGameRunUpdateSkill : MonoBehaviour {

    /// <summary>
    /// Static, so every instance shares this one gate. It is cleared only in Start and onClose and
    /// set in onFinishTweenPosition, not on enable.
    /// </summary>
    public static bool TweenPositionOver = false;
	public UISprite ClicktoTop;
	public UISprite ClicktoAddone;
	
	[HideInInspector]
	public int skillId = 1;
	
	public UILabel updatecostDiamond;
	public UILabel topcostDiamond;
	public UILabel[] propertylevel;
	
	/// <summary>
	/// Every UILabel under this object receives the property name text.
	/// </summary>
	public GameObject propertySkill_pro;
	public UILabel[] propertySkill_value;
	public UILabel[] propertySkillCost;

    public bool closeCurrentPanel = false;

    public TweenPosition tp;
    public static UIGameRunUpdateSkill instance;
    public UILabel driftWords;

    void Start()
    {
        TweenPositionOver = false;
        instance = this;
    }
	// Update is called once per frame
	void Update () {
	
	}
	
	public void FlushAll(){
		
		int curHeroID = LTUIInterface.instance.getHeroId ();
		
		int skillLevel = LTUIInterface.instance.getHeroSkillLevel (curHeroID , skillId);
		
		// Skill level 2 is the cap: the top button is greyed and the add-one sprite shows the
		// top-level image.
		if(skillLevel >= 2){
			ClicktoTop.spriteName = "button_unclick";
			ClicktoAddone.spriteName = "toplevel";
		}
		else {
			
			ClicktoTop.spriteName = "button_back";
			ClicktoAddone.spriteName = "upgrade";
		}
		
		int curSkillLevel = LTUIInterface.instance.getHeroSkillLevel(curHeroID , skillId);
		int nextSkillLevel = LTUIInterface.instance.getHeroNextSkillLevel (curHeroID , skillId);
		updateSkillAllProperty (curSkillLevel , nextSkillLevel);
	}
	
	public void onClose(GameObject obj){
		Debug.Log ("onBackToUpdatePropertyPanel~~~~~~");
		// obj must not be null once the gate passes, since its name is logged.
		if(!TweenPositionOver)
			return;
		Debug.Log ("" + obj.gameObject.name);
		
		TweenPositionOver = false;
		closeCurrentPanel = true;
		
		tp.PlayReverse ();
	}
	
	//onFinishTweenPosition
	public void onFinishTweenPosition(){
		Debug.Log ("onFinishTweenPosition~~~~~~");
		TweenPositionOver = true;
		
		// Only the pause and account states get a follow-up panel; in any other state only this
		// panel is hidden.
		if(closeCurrentPanel){
			closeCurrentPanel = false;
			
			LTUIManager.instance.HidePanel("GameRunUpdateSkillPanel");
			
			if(LTUIInterface.instance.getState() == UIconfig.GS_GAME_PAUSE){
				LTUIManager.instance.ShowPanel ("GamePausePanel", 1000);
				UIGamePause comp = LTUIManager.instance.GetPanel ("GamePausePanel").GetComponent<UIGamePause> ();
				TweenPosition.Begin (comp.tp.gameObject, 0.3f, new Vector3 (0, 0, 0));
			}
			else if(LTUIInterface.instance.getState() == UIconfig.GS_GAME_OVER_ACCOUNT){//boss flush,
				LTUIManager.instance.ShowPanel ("GameAccountPanel", 1000);
				
				TweenScale ts = LTUIManager.instance.GetPanel ("GameAccountPanel").transform.FindChild("all/btn/update").
					GetComponent<TweenScale>();
				ts.Reset();
				ts.Play();
				
				UIGameAccount comp = LTUIManager.instance.GetPanel ("GameAccountPanel").GetComponent<UIGameAccount> ();
				TweenPosition.Begin (comp.tp.gameObject, 0.3f, new Vector3 (0, 0, 0));
			}
		}
	}
	
	///skill update
	public void onSkillTop()
	{	
		if(!TweenPositionOver)
			return;
		
		int curHeroID = LTUIInterface.instance.getHeroId ();
		int skillLevel = LTUIInterface.instance.getHeroSkillLevel (curHeroID , skillId);
		
		if(skillLevel >= 2){
			Debug.Log ("已经满级咯~~~~");
			return;
		}
		
		// Passes 2, the cap, where onSkillupdate passes 1; both stop first if the skill is already
		// at level 2.
		LTUIInterface.instance.PayBuyHeroSkillUpdate (2,curHeroID);
	}
	
	public void onSkillupdate()
	{
		if(!TweenPositionOver)
			return;
		
		int curHeroID = LTUIInterface.instance.getHeroId ();
		int skillLevel = LTUIInterface.instance.getHeroSkillLevel (curHeroID , skillId);
		
		if(skillLevel >= 2){
			Debug.Log ("已经满级咯~~~~");
			return;
		}
		
		LTUIInterface.instance.PayBuyHeroSkillUpdate (1,curHeroID);
	}
	
	/// <summary>
	/// The level is read again from the interface into sLC. A negative value returns before any
	/// label changes.
	/// </summary>
	private void updateSkillAllProperty(int skillLevel,int skillNextLevel){
		
		if(skillLevel >= skillNextLevel){
			skillLevel = skillNextLevel;
			Debug.Log ("It's already the toppest!");
		}
		
		int skillMAXUp = 2;

		int roleID = LTUIInterface.instance.getHeroId ();
		
		
		int sLC = LTUIInterface.instance.getHeroSkillLevel (roleID , skillId);
		
		if(sLC < 0)
			return;
		
		bool bLevelTop = false;
		// At the cap, the next-level column repeats the current value and the difference labels
		// stay empty.
		if(sLC >= skillMAXUp){
			bLevelTop = true;
		}

		// Displayed levels are one-based: sLC 0 shows "1".
		int skillCur = sLC + 1;
		int skillNext = skillNextLevel + 1;
		
		//skill level level
		propertylevel [0].text = "" + skillCur;
		if(bLevelTop)
		propertylevel [1].text = "" + skillCur;
		else
			propertylevel [1].text = "" + skillNext;

		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "等级+1";	
			UtilsDfriftingWord.self.ReMoveAll ();
			UtilsDfriftingWord.self.pushLabel (0 + "", CloneLabel (driftWords));
		}
		// The skill row id is (hero + 1) * 2 + skillId. For example, hero 0 with skillId 1 gives
		// 3, and hero 2 gives 7. Levels are shifted by one as well.
		UISkillDataConstruct curLevelSkillData = UIReadData.instance.getCurSkillData (roleID + 1, (roleID + 1) * 2 + skillId, (skillLevel + 1));
		UISkillDataConstruct nextLevelSkillData = UIReadData.instance.getCurSkillData (roleID + 1, (roleID + 1) * 2 + skillId, (skillNextLevel + 1));
		
		UILabel[] labels = propertySkill_pro.transform.GetComponentsInChildren<UILabel> ();

		string skillPro = curLevelSkillData.property_desc;
		// property_desc must hold a comma. Part 0 is the name text for the labels and drift word,
		// and part 1 is a suffix appended after each value.
		string[] color_split = skillPro.Split (',');
		
		for(int i = 0;i < labels.Length; i++){
			labels[i].text = color_split[0];
		}
		
		int skillCurValue = curLevelSkillData.property_value_exclusive;
		int skillNextValue = nextLevelSkillData.property_value_exclusive;

		//经-验+300   手-枪+2000   枪-法+2000
		propertySkill_value [0].text = "" + skillCurValue + "" + color_split[1];

		propertySkill_value [1].text = skillCurValue + "" + color_split[1];
		
		if(!bLevelTop)
			propertySkill_value [2].text = "+" +(skillNextValue - skillCurValue) + "" + color_split[1];
		else
			propertySkill_value [2].text = "";

		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = color_split[0] +"" +  skillCurValue ;	
			UtilsDfriftingWord.self.pushLabel (1 + "", CloneLabel (driftWords));
		}
		
		int nsCost = curLevelSkillData.SkillCost;
		int nsNCost = nextLevelSkillData.SkillCost;
		propertySkillCost [0].text = nsCost + "" ;
		propertySkillCost [1].text = nsCost + "" ;
		if(!bLevelTop)
			propertySkillCost [2].text = (nsNCost - nsCost) + "";
		else
			propertySkillCost[2].text = "";

		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "技能消耗：" + nsCost + "%";	
			UtilsDfriftingWord.self.pushLabel (2 + "", CloneLabel (driftWords));
		}

		//cost
		int updatecost = UIconfig.heroupdateNeedRMB[roleID, sLC];

		int topcost = UIconfig.heroToTopNeedRMB[roleID];
		
		updatecostDiamond.text = "" + updatecost;
		topcostDiamond.text = "" + topcost;
	}

    private UILabel CloneLabel(UILabel template)
    {
        UILabel ui = Instantiate(template) as UILabel;
        ui.transform.parent = template.transform.parent;
        ui.transform.localScale = template.transform.localScale;
        ui.transform.localPosition = template.transform.localPosition;
        ui.transform.localRotation = template.transform.localRotation;
        return ui;
    }
}
