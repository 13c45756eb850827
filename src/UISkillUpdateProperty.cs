/*
 * Shows and drives the skill upgrade screen for one skill slot of the current hero, selected by
 * skillUpdateIndex. FlushAll reads the slot's current and next level and fills the level,
 * exclusive property, skill cost and diamond price labels through updateSkillAllProperty, pushing
 * floating text when LTUIInterface asks for it. The two upgrade buttons request a one-level or a
 * to-top purchase while the level is below 2. Closing reverses the panel tween, and
 * onFinishTweenPosition then returns to the hero upgrade panel.
 */
using System;
using UnityEngine;

public class UISkillUpdateProperty : MonoBehaviour
{
    public static UISkillUpdateProperty instance;
    /// <summary>
    /// False until the open tween finishes and again during a close; the buttons and Escape do
    /// nothing while it is false.
    /// </summary>
    [HideInInspector]
    public bool TweenPositionOver;
    public UISprite ClicktoTop;
    public UISprite ClicktoAddone;
    public UILabel updatecostDiamond;
    public UILabel topcostDiamond;
    public UILabel[] propertylevel;
    public GameObject propertySkill_pro;
    public UILabel[] propertySkill_value;
    public UILabel[] propertySkillCost;
    /// <summary>
    /// Marks that the running tween is the close, so onFinishTweenPosition switches panels.
    /// </summary>
    public bool closeCurrentPanel;
    public TweenPosition tp;
	public  GameObject leftplane;
	public  UISprite  LeftWheel1;
	public  UISprite  LeftWheel2;
	
	public GameObject rightplane;
	public  UISprite  RightWheel1;
	public  UISprite  RightWheel2;
    public UILabel driftWords;
    /// <summary>
    /// The hero skill slot this panel shows. It is -1 until set, and it must be set before
    /// FlushAll, because every level and data lookup uses it.
    /// </summary>
    public int skillUpdateIndex = -1;
	void Awake ()
	{
        TweenPositionOver = false;
        instance = this;
	}
	
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && LTUIInterface.instance.getState() == UIPanelState.UISkillUpdate && TweenPositionOver)
        {
            onBackToUpdatePropertyPanel(null);

            MusicManager.self.PlayDialogOut_In();
        }
    }
    public void FlushAll()
    {
        int heroId = LTUIInterface.instance.getHeroId();
        int skillLevel = LTUIInterface.instance.getHeroSkillLevel(heroId, skillUpdateIndex);
        // Stored levels are 0-based and level 2 is treated as the top, so the buttons switch to
        // their maxed-out sprites.
        if (skillLevel >= 2)
        {
            ClicktoTop.spriteName = "button_unclick";
            ClicktoAddone.spriteName = "toplevel";
        }
        else
        {
            ClicktoTop.spriteName = "button_back";
            ClicktoAddone.spriteName = "upgrade";
        }
        updateSkillAllProperty(LTUIInterface.instance.getHeroSkillLevel(heroId, skillUpdateIndex), LTUIInterface.instance.getHeroNextSkillLevel(heroId, skillUpdateIndex));
    }
    public void onBackToUpdatePropertyPanel(GameObject obj)
	{
        MusicManager.self.PlayDialogOut_In();

        // Ignored before the open tween ends or while a close is already under way.
        if (!TweenPositionOver || closeCurrentPanel)
        {
            return;
        }
        closeCurrentPanel = true;
        TweenPositionOver = false;
        tp.PlayReverse();
		LeftWheel1.GetComponent<RotateObj>().upTime=0;
        LeftWheel2.GetComponent<RotateObj>().upTime=0;
	    RightWheel1.GetComponent<RotateObj>().upTime=0;
	    RightWheel2.GetComponent<RotateObj>().upTime=0;
        leftplane.GetComponent<MoveUV>().upTime=0;
	    rightplane.GetComponent<MoveUV>().upTime=0;

	}
    
    /// <summary>
    /// Runs after either tween direction and always re-enables input. After a close it also
    /// switches back to the hero upgrade panel and hides that panel's Roleguangxiao object.
    /// </summary>
    public void onFinishTweenPosition()
    {
        TweenPositionOver = true;

        if (closeCurrentPanel)
        {
            closeCurrentPanel = false;

            LTUIManager.instance.HidePanel("SkillUpdatePanel", false);
            LTUIManager.instance.ShowPanel("UpdatePropertyPanel");
            LTUIInterface.instance.setState(UIPanelState.UIUpdateHeroProperty);

            UIUpdateHero updateHeroPanel = LTUIManager.instance.GetPanel("UpdatePropertyPanel").GetComponent<UIUpdateHero>();
           updateHeroPanel.Roleguangxiao.gameObject.SetActive(false);
        }
    }

    public void updateSkillToNext()
    {
        MusicManager.self.playButtonClick();
        //没有接受click事件
        if (!TweenPositionOver)
        {
            return;
        }
        int roleId = LTUIInterface.instance.getHeroId();
        int skillLevel = LTUIInterface.instance.getHeroSkillLevel(roleId, skillUpdateIndex);
        if (skillLevel >= 2)
        {
            Debug.Log("已经满级咯~~~~");
            return;
        }
        // The first argument is 1 here and 2 in updateSkillToTop; both are refused once the stored
        // level reaches 2.
        LTUIInterface.instance.PayBuyHeroSkillUpdate(1, roleId);
    }

    public void updateSkillToTop()
    {
        MusicManager.self.playButtonClick();
        //没有接受click事件
        if (!TweenPositionOver)
        {
            return;
        }
        int roleId = LTUIInterface.instance.getHeroId();
        int skillLevel = LTUIInterface.instance.getHeroSkillLevel(roleId, skillUpdateIndex);
        if (skillLevel >= 2)
        {
            Debug.Log("已经满级咯~~~~");
            return;
        }
        LTUIInterface.instance.PayBuyHeroSkillUpdate(2, roleId);
    }


    /// <summary>
    /// Fills three comparison columns: indices 0 and 1 show the current value, and index 2 shows
    /// the gain to the next level, left empty at max.
    /// </summary>
    private void updateSkillAllProperty(int skillLevel, int skillNextLevel)
    {
        // Clamps skillLevel so the data lookup never goes past the next level.
        if (skillLevel >= skillNextLevel)
        {
            skillLevel = skillNextLevel;
            Debug.Log("It's already the toppest!");
        }

        int roleId = LTUIInterface.instance.getHeroId();
        // The stored level is read again and drives the max check and the diamond price; a
        // negative stored level leaves every label untouched.
        int skillLevel1 = LTUIInterface.instance.getHeroSkillLevel(roleId, skillUpdateIndex);
        if (skillLevel1 < 0)
        {
            return;
        }
        bool ismax = skillLevel1 >= 2;

        // Levels are shown 1-based, so a stored level of 1 with next level 2 displays 2 and 3.
        int currentLevel = skillLevel1 + 1;
        int nextLevel = skillNextLevel + 1;

        //等级更新
        propertylevel[0].text = "" + currentLevel;
        if (ismax)
        {
            propertylevel[1].text = "" + currentLevel;
        }
        else
        {
            propertylevel[1].text = "" + nextLevel;
        }

        // ReMoveAll clears earlier floating words before the first push; the later pushes use keys
        // 1 and 2 and keep it.
        if (LTUIInterface.instance.CheckNeedDriftWords())
        {
            this.driftWords.text = "等级+1";
            UtilsDfriftingWord.self.ReMoveAll();
            UtilsDfriftingWord.self.pushLabel(0 + string.Empty, CloneLabel(driftWords));
        }

        //角色技能当前等级与下一等级的数据
        UISkillDataConstruct dataCurrent = UIReadData.instance.getCurSkillData(roleId + 1, (roleId + 1) * 2 + skillUpdateIndex, skillLevel + 1);
        UISkillDataConstruct dataNext = UIReadData.instance.getCurSkillData(roleId + 1, (roleId + 1) * 2 + skillUpdateIndex, skillNextLevel + 1);
        //专属属性
        UILabel[] propertylevellabels = propertySkill_pro.transform.GetComponentsInChildren<UILabel>();
        // property_desc holds the property name before the first comma and the unit suffix after
        // it; the lines below read both parts.
        string[] currentPropertySkillText = dataCurrent.property_desc.Split(new char[1] { ',' });
        for (int i = 0; i < propertylevellabels.Length; i++)
        {
            propertylevellabels[i].text = currentPropertySkillText[0];
        }
        //专属属性值
        int currentLevelValue = dataCurrent.property_value_exclusive;
        int nextLevelValue = dataNext.property_value_exclusive;
        propertySkill_value[0].text = currentLevelValue + currentPropertySkillText[1];
        propertySkill_value[1].text = currentLevelValue + currentPropertySkillText[1];
        if (!ismax)
        {
            // Only the gain is shown, so a value of 5 now and 8 next gives "+3" followed by the
            // unit.
            propertySkill_value[2].text = "+" + (nextLevelValue - currentLevelValue) + currentPropertySkillText[1];
        }
        else
        {
            propertySkill_value[2].text = string.Empty;
        }

        if (LTUIInterface.instance.CheckNeedDriftWords())
        {
            this.driftWords.text = currentPropertySkillText[0] + currentLevelValue;
            UtilsDfriftingWord.self.pushLabel(1 + string.Empty, CloneLabel(driftWords));
        }

        //技能消耗
        int currentSkillCost = dataCurrent.SkillCost;
        int nextSkillCost = dataNext.SkillCost;
        propertySkillCost[0].text = currentSkillCost + string.Empty;
        propertySkillCost[1].text = currentSkillCost + string.Empty;

        if (!ismax)
        {
            propertySkillCost[2].text = (nextSkillCost - currentSkillCost + string.Empty);
        }
        else
        {
            propertySkillCost[2].text = string.Empty;
        }
        if (LTUIInterface.instance.CheckNeedDriftWords())
        {
            this.driftWords.text = "技能消耗：" + currentSkillCost + "%";
            UtilsDfriftingWord.self.pushLabel(2 + string.Empty, CloneLabel(driftWords));
        }

        //角色升级消耗钻石数量
        int currentHeroValue = UIconfig.heroupdateNeedRMB[roleId, skillLevel1];
        int nextHeroValue = UIconfig.heroToTopNeedRMB[roleId];
        updatecostDiamond.text = "" + currentHeroValue;
        topcostDiamond.text = "" + nextHeroValue;
    }
    /// <summary>
    /// Copies a label under the same parent with the template's local scale, position and rotation,
    /// so the floating text starts where the template sits.
    /// </summary>
    private UILabel CloneLabel(UILabel template)
    {
        UILabel tempobj = Instantiate(template) as UILabel;
        tempobj.transform.parent = template.transform.parent;
        tempobj.transform.localScale = template.transform.localScale;
        tempobj.transform.localPosition = template.transform.localPosition;
        tempobj.transform.localRotation = template.transform.localRotation;
        return tempobj;
    }
}
