/*
 * Drives the skill-change screen for one of the current hero's two skill slots. It shows the
 * selected skill's icon, name, description and refresh odds, and runs the paid refresh.
 * onSkillRefresh charges coins and sets isrefresh. StartRefreshScrollSkill picks the result, by a
 * fixed rule on the first global refresh or through UnlockSkillLogic, and hands its sprite name to
 * UISlotMachine. Update polls RefreshIcon each frame, and once the slot machine stops,
 * Coroutinerefresh runs once, flies a copy of the icon to the slot button, stores the new skill
 * type and clears the flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using LT.Net;

public class UISkillItemDescription : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static UISkillItemDescription instance;

    [HideInInspector]
    public int skillId = 1;
    [HideInInspector]
    public int clicktoskillIndex;

    [HideInInspector]
    public int Icon_heroid;

    public UISprite scrollSkill;
    public GameObject refreshPlane;
    public UIPanel RefreshPanel;

    public UISprite updateAdd1bg;
    public UISprite updatetopbg;
    public UISprite updateAdd1wenzi;

    public UILabel refreshCost;
    public UILabel refreshProbilityValue;
    public UILabel SucceedCost;
    public GameObject skillRefreshCost;
    public GameObject skillRefreshBtn;

    public UILabel skillName;
	public UILabel skillzhuanshu;
    public UILabel skilldesc;
    public UILabel skilldescTips;
    public UISlider refreshSlider;
    [HideInInspector]
    public bool TweenPositionOver;
    [HideInInspector]
    public bool closeCurrentPanel;
    public TweenPosition tp;
	 public  GameObject leftplane;
	 public UISprite  LeftWheel1;
	 public UISprite  LeftWheel2;
	
	 public GameObject rightplane;
	 public UISprite  RightWheel1;
	 public UISprite  RightWheel2;
    /// <summary>
    /// True from the moment a refresh is paid for until Coroutinerefresh finishes; it blocks a
    /// second refresh and closing the panel meanwhile.
    /// </summary>
    private bool isrefresh = false;

    private bool translateSkillToHeroUpdate;
	
	/// <summary>
	/// Eleven candidate icon names, indexed the same way as LTUIInterface.instance.skilltype
	/// because UnlockSkillLogic uses one index into both; the random pick starts at 1, so index 0
	/// is never offered.
	/// </summary>
	private string[] skilltype =new string[11]{
			UIconfig.skillIcon[0,4],UIconfig.skillIcon[0,2],UIconfig.skillIcon[0,3],
			UIconfig.skillIcon[0,0],UIconfig.skillIcon[0,1],
			UIconfig.skillIcon[1,0],UIconfig.skillIcon[1,1],
			UIconfig.skillIcon[2,0],UIconfig.skillIcon[2,1],
			UIconfig.skillIcon[3,0],UIconfig.skillIcon[3,1],
	};
	
    /// <summary>
    /// Index into LTUIInterface.instance.skilltype chosen by StartRefreshScrollSkill and written to
    /// the hero's slot by Coroutinerefresh; -1 means nothing has been chosen yet.
    /// </summary>
    private int typeIndex = -1;
    /// <summary>
    /// World positions of the two skill buttons on the hero upgrade panel, captured in Start as
    /// fly-to targets for the refreshed icon.
    /// </summary>
    public Vector3 skill1Position1;
    public Vector3 skill1Position2;
	
    /// <summary>
    /// Keeps RefreshIcon from starting Coroutinerefresh again on later frames while the same
    /// refresh is still animating.
    /// </summary>
    private bool onlyOne;

    private static Dictionary<string, int> dm;
	void Start ()
	{
		// If the upgrade panel is not available at start, both target positions keep their default
		// of zero.
		GameObject panel = LTUIManager.instance.GetPanel ("UpdatePropertyPanel");
		if (panel != null) {
			UIUpdateHero updatePanel = panel.GetComponent<UIUpdateHero> ();
			skill1Position1 = updatePanel.skillbtn [0].transform.position;
			skill1Position2 = updatePanel.skillbtn [1].transform.position;
		}
		
        TweenPositionOver = false;
        instance = this;
	}
	
    void Update()
    {
        RefreshIcon();

        // Escape acts as the back button only in the change-skill state and after the open tween
        // has finished.
        if (Input.GetKeyDown(KeyCode.Escape) && LTUIInterface.instance.getState()== UIPanelState.UIChangeSkill && TweenPositionOver)
        {
            onBackToUpdateHeroPanel(null);
            MusicManager.self.PlayDialogOut_In();
        }
    }

    //通过技能名字获取具体技能实体信息
    private UISkillDataConstruct getCurrentSkillData(string skillName1)
    {
        // An empty name, which FlushAll passes for a sprite it does not recognise, returns null
        // without scanning.
        if (skillName1 == string.Empty)
        {
            return null;
        }
        UISkillDataConstruct[] skillalllist = UIReadData.instance.skill_cons;

        // Linear scan that returns the first entry whose SkillName matches exactly, or null when
        // none does.
        for (int i = 0; i < skillalllist.Length; i++)
        {
            if (skillalllist[i].SkillName == skillName1)
            {
                return skillalllist[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Redraws the panel for the skill at Icon_heroid and skillId; callers must set both first,
    /// because the icon and the exclusive label are read straight from those indices.
    /// </summary>
    public void FlushAll()
    {
        scrollSkill.spriteName = UIconfig.skillIcon[Icon_heroid, skillId];
		skillzhuanshu.text = UIconfig.roleskillZhuanshu[Icon_heroid,skillId];
        UISkillDataConstruct skillItem = null;
        //刷新描述文字
        int heroId = LTUIInterface.instance.getHeroId();
        UISkillType skilltype = LTUIInterface.instance.getHeroSkillType(heroId, clicktoskillIndex);
        string currentSkillName = string.Empty;
        // The text lookup is keyed by the sprite name through this fixed table, so a sprite that
        // is not listed leaves the name empty and both labels are cleared.
        switch (scrollSkill.spriteName)
        {
            case "skillall1":
                currentSkillName = "闪电风暴";
                break;
            case "skillall2":
                currentSkillName = "火焰风暴";
                break;
            case "1heroskill1":
                currentSkillName = "旋风斩";
                break;
            case "1heroskill2":
                currentSkillName = "疾风步";
                break;
            case "2heroskill1":
                currentSkillName = "冰霜新星";
                break;
            case "2heroskill2":
                currentSkillName = "魔法护盾";
                break;
            case "3heroskill1":
                currentSkillName = "雪球";
                break;
            case "3heroskill2":
                currentSkillName = "自然之助";
                break;
            case "4heroskill1":
                currentSkillName = "恶魔变形";
                break;
            case "4heroskill2":
                currentSkillName = "一击必杀";
                break;
            default: break;
        }
        skillItem = getCurrentSkillData(currentSkillName);
        if (skillItem != null)
        {
            skillName.text = skillItem.SkillName;
            skilldesc.text = skillItem.Skilldesc;
        }
        else
        {
            skillName.text = string.Empty;
            skilldesc.text = string.Empty;
        }

        //进度条刷新
        int refreshTimes = LTUIInterface.instance.getHeroRefreshTime(heroId, clicktoskillIndex);
        // The displayed odds rise by ten points per refresh of this slot: 0 or fewer gives 50, 1
        // gives 60, 2 gives 70, 4 gives 90, and 5 or more is capped at 100.
        int refreshProbality = refreshTimes <= 0 ? 50 : refreshTimes >= 5 ? 100 : (refreshTimes + 5) * 10;
        refreshSlider.value = refreshProbality / 100f;
        refreshProbilityValue.text = refreshProbality + "%";

        //当前英雄自己的特有技能不显示刷新按钮
        if (Icon_heroid == LTUIInterface.instance.getHeroId() && skillId < 2)
        {
            SucceedCost.gameObject.SetActive(true);
            skillRefreshBtn.SetActive(false);
            skillRefreshCost.SetActive(false);
        }
        else
        {
            SucceedCost.gameObject.SetActive(false);
            skillRefreshBtn.SetActive(true);
            skillRefreshCost.SetActive(true);

        }

        skilldescTips.gameObject.SetActive(true);
    }
    public void onBackToUpdateHeroPanel(GameObject obj)
    {
        MusicManager.self.PlayDialogOut_In();
        Debug.Log("onBackToUpdatePropertyPanel~~~~~~");
        // The call is ignored until the open tween is over, while a close is already running, or
        // during a refresh, so the panel cannot leave mid-animation.
        if (!TweenPositionOver || closeCurrentPanel || isrefresh)
        {
            return;
        }
        TweenPositionOver = false;
        closeCurrentPanel = true;
		// Resets upTime on the rotating wheels and scrolling planes before the panel slides out.
		LeftWheel1.GetComponent<RotateObj>().upTime=0;
        LeftWheel2.GetComponent<RotateObj>().upTime=0;
	    RightWheel1.GetComponent<RotateObj>().upTime=0;
	    RightWheel2.GetComponent<RotateObj>().upTime=0;
        leftplane.GetComponent<MoveUV>().upTime=0;
	    rightplane.GetComponent<MoveUV>().upTime=0;
        // The panel switch itself happens only when onFinishTweenPosition runs with
        // closeCurrentPanel set.
        tp.PlayReverse();
    }

    /// <summary>
    /// Handles the end of either tween direction. It always re-enables input, and only after a
    /// close does it hide this panel, show the hero upgrade panel, set its state and have it
    /// redraw.
    /// </summary>
    public void onFinishTweenPosition()
    {
        TweenPositionOver = true;

        Debug.Log("onFinishTweenPosition~~~~~~");

        if (closeCurrentPanel)
        {
            closeCurrentPanel = false;

            LTUIManager.instance.HidePanel("SkillClickToPanel", false);
            LTUIManager.instance.ShowPanel("UpdatePropertyPanel");
            LTUIInterface.instance.setState(UIPanelState.UIUpdateHeroProperty);

            // SendMessage reaches FlushAll on every component of that panel object that defines
            // it.
            LTUIManager.instance.GetPanel("UpdatePropertyPanel").SendMessage ("FlushAll");

            UIUpdateHero updateHeroPanel = LTUIManager.instance.GetPanel("UpdatePropertyPanel").GetComponent<UIUpdateHero>();
        }
    }
    //刷新技能（消耗4000金币）
    public void onSkillRefresh()
    {
		
		MusicManager.self.playButtonClick ();
        if (!TweenPositionOver)
        {
            return;
        }
        Debug.Log("onSkillRefresh~~~~~~");
        if (!isrefresh)
		{	
            // isrefresh is set before charging, so a second click during the charge is ignored; it
            // is cleared here only if the charge fails.
            isrefresh = true;
            if (LTUIInterface.instance.CostCurrency(UIConstConfig.UICurrencyType.Coin, 4000))
            {
                // 发送消耗统计数据
                AldeniaManager.instance.channelSDK.sendCoinCostLog("200");
                LTUIInterface.instance.PlayerRefreshSkill();
            }
            else
            {
                // Without enough coins the flag is released so the player can retry, and a coin
                // purchase is started instead.
                isrefresh = false;
				PaymentManager.instance.StartPayment(ChargeID.AddCoin6000);
            }
        }
    }

    /// <summary>
    /// Starts the slot-machine phase of a refresh by running StartRefreshScrollSkill as a
    /// coroutine.
    /// </summary>
    public void PaymentFlush()
    {
        StartCoroutine(StartRefreshScrollSkill());
    }
    //启动技能刷新
    public IEnumerator StartRefreshScrollSkill()
    {
        Debug.Log("计费成功！！！");

        // Hides the parent of refreshPlane during the spin; Coroutinerefresh shows it again once
        // the spin has stopped.
        refreshPlane.transform.parent.gameObject.SetActive(false);

        //左面板
        RefreshPanel.transform.GetChild(0).FindChild("icon1").GetComponent<UISprite>().spriteName = scrollSkill.spriteName;

        //刷新技能按钮表情

        int role = LTUIInterface.instance.getHeroId();
        // getRefreshTime is a global counter that Coroutinerefresh increments after every refresh,
        // so the branch below applies only while it reads 1.
        int refreshTime = LTUIInterface.instance.getRefreshTime();
        typeIndex = -1;
        // On that refresh the result is always one of the hero's own two skills. It is random,
        // except that role 2 always gets the second. With B = (UIconfig.RoleMax + 1) * 2 + 1, a
        // roll of 1 gives typeIndex B + 1 and icon column 1.
        if (refreshTime == 1)
        {
            typeIndex = UnityEngine.Random.Range(0, 2) + (UIconfig.RoleMax + 1) * 2 + 1;
            if (role == 2)
            {
                typeIndex = 1 + (UIconfig.RoleMax + 1) * 2 + 1;
            }
            scrollSkill.spriteName = UIconfig.skillIcon[role, typeIndex - ((UIconfig.RoleMax + 1) * 2 + 1)];
        }
        else
        {
            // Otherwise UnlockSkillLogic sets scrollSkill's sprite and stores the new type itself;
            // its return value becomes typeIndex.
            typeIndex = UnlockSkillLogic(role, clicktoskillIndex);
        }
        //滚动技能相关
        MoveUV moveUV = refreshPlane.GetComponent<MoveUV>();
        RefreshPanel.gameObject.SetActive(true);
        GameObject flush = RefreshPanel.transform.GetChild(0).gameObject;
        // The slot machine spins toward the sprite name just chosen; RefreshIcon waits for it to
        // become disabled before finishing the refresh.
        UISlotMachine.self.setEnable(true);
        UISlotMachine.self.Reset();
        UISlotMachine.self.setTargetName(scrollSkill.spriteName);

        yield return new WaitForSeconds(0.02f);
    }

    /// <summary>
    /// Finishes a refresh after the slot machine stops: it updates the panel, animates a copy of
    /// the icon to the slot button and persists the result. Timing is a 1 s pause, a 0.4 s move, a
    /// 0.3 s grow and a 0.3 s shrink.
    /// </summary>
    IEnumerator Coroutinerefresh()
    {
        int role = LTUIInterface.instance.getHeroId();
        int refreshTime = LTUIInterface.instance.getRefreshTime();
        refreshPlane.transform.parent.gameObject.SetActive(true);

        Debug.Log("Time to see!!!");
        LTUIInterface.instance.setRefreshTime(refreshTime + 1);

        Icon_heroid = -1;
        // Icon_heroid comes from the leading digit of the sprite name, so "2heroskill1" gives row
        // 1; a name that starts with none of "1" to "3", such as "skillall1", falls back to the
        // current hero.
        for (int i = 0; i < 3; i++)
        {
            if (scrollSkill.spriteName.StartsWith("" + (i + 1)))
            {
                Icon_heroid = i;
                break;
            }
        }
        if (Icon_heroid == -1)
        {
            Icon_heroid = LTUIInterface.instance.getHeroId();
        }
        // skillId comes from the name's last character and whether it contains "all": "skillall1"
        // gives 2, "skillall2" gives 3, "2heroskill1" gives 0 and "2heroskill2" gives 1.
        skillId = (scrollSkill.spriteName.EndsWith("1") ? (scrollSkill.spriteName.Contains("all") ? 2 : 0) : (scrollSkill.spriteName.Contains("all") ? 3 : 1));

        FlushAll();

        // FlushAll always re-enables the tips label, so it is hidden again here when the result is
        // the current hero's own skill.
        if (!scrollSkill.spriteName.Contains("all") && Icon_heroid == role)
        {
            skilldescTips.gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(1f);

        // The flying icon is a clone, so the panel's own sprite stays in place.
        GameObject skillcopy = Instantiate(scrollSkill.gameObject) as GameObject;
        skillcopy.transform.parent = scrollSkill.transform.parent;
        skillcopy.gameObject.layer = LayerMask.NameToLayer("UI");
        skillcopy.transform.localScale = Vector3.one;
        skillcopy.transform.localPosition = scrollSkill.transform.localPosition;
        skillcopy.transform.localRotation = Quaternion.identity;

        bool changeskill1 = false;
        if (scrollSkill.GetComponent<UISprite>().spriteName.EndsWith("1"))
        {
            changeskill1 = true;
        }
        translateSkillToHeroUpdate = true;
        // The target is converted to local space by placing the clone at the button's world
        // position, reading its localPosition, and restoring the start position before the tween.
        Vector3 curposition = skillcopy.transform.localPosition;
        skillcopy.transform.position = (clicktoskillIndex == 0 ? skill1Position1 : skill1Position2);
        Vector3 targposition = skillcopy.transform.localPosition;
        skillcopy.transform.localPosition = curposition;
        TweenPosition.Begin(skillcopy, 0.4f, targposition);
        // Waits slightly longer than the 0.4 s tween, so the grow step starts after the move ends.
        yield return new WaitForSeconds(0.41f);

        Vector3 localscale = skillcopy.transform.localScale;
        TweenScale.Begin(skillcopy, 0.3f, localscale * 1.2f);
        yield return new WaitForSeconds(0.3f);

        //保存刷新好的技能
        bool isSpecial = !scrollSkill.GetComponent<UISprite>().spriteName.Contains("all");
        int skillIndex = (clicktoskillIndex == 0 ? (isSpecial ? 0 : 2) : (isSpecial ? 1 : 3));
        // The new skill is stored at level 0 in the clicked slot, with the type found at
        // typeIndex.
        LTUIInterface.instance.SetHeroSkillLevel(role, 0, clicktoskillIndex);
        LTUIInterface.instance.SetHeroSkillType(role, LTUIInterface.instance.skilltype[typeIndex], clicktoskillIndex);
        UIGameDieOver.RefreshItemState();

        // Redraws the hero upgrade panel so its slot button shows the stored skill.
        UIUpdateHero.instance.FlushAll();

        TweenScale.Begin(skillcopy, 0.3f, localscale);
        yield return new WaitForSeconds(0.3f);

        Destroy(skillcopy);

        // Clearing both flags ends the refresh and allows another refresh or a close.
        isrefresh = false;
        onlyOne = false;
    }

    private void RefreshIcon()
    {
        // Polled from Update: once the slot machine reports Enabel false while a refresh is
        // pending, the finishing coroutine is started exactly once.
        if (UISlotMachine.self != null && !UISlotMachine.self.Enabel && isrefresh && !onlyOne)
        {
            onlyOne = true;
            StartCoroutine(Coroutinerefresh());
        }
    }

    //解锁技能
    private int UnlockSkillLogic(int role, int clicktoskillIndex)
    {
        // Chooses the refresh result and writes its icon to scrollSkill. In most cases it also
        // stores the level and type for the hero. It returns an index into
        // LTUIInterface.instance.skilltype.
        int refreshTime = 0;
        int privilige = 1;
        int skillElementIndex = -1;
        // The unlock threshold is drawn again on each call: 2 to 4 while the own-skill mission
        // value is 0 or less, 3 to 5 otherwise. Both branches increment this slot's counter, and
        // refreshTime keeps the value from before the increment.
        if (LTUIInterface.instance.getCurrentMissionTypeValue(role, missionType.Mission_GetOwnSkillNum) <= 0)
        {
            privilige = UnityEngine.Random.Range(2, 5);//未完成任务时
            refreshTime = LTUIInterface.instance.getHeroRefreshTime(role, clicktoskillIndex);
            LTUIInterface.instance.setHeroRefreshTime(role, clicktoskillIndex, refreshTime + 1);
        }
        else
        {
            privilige = UnityEngine.Random.Range(3, 6);//已完成任务时
            refreshTime = LTUIInterface.instance.getHeroRefreshTime(role, clicktoskillIndex);
            LTUIInterface.instance.setHeroRefreshTime(role, clicktoskillIndex, refreshTime + 1);
        }

        //刷新次数达到时解锁特有技能
        if (refreshTime + 1 >= privilige)
        {
            //同一个英雄中保证特有技能只有一个
            bool typeisExist1 = LTUIInterface.instance.getHeroSkillType(role, 0).Equals(UISkillType.Specific_1)
                || LTUIInterface.instance.getHeroSkillType(role, 0).Equals(UISkillType.Specific_2);

            bool typeisExist2 = LTUIInterface.instance.getHeroSkillType(role, 1).Equals(UISkillType.Specific_2)
                || LTUIInterface.instance.getHeroSkillType(role, 1).Equals(UISkillType.Specific_1);

            // At most one of the three branches below runs. When both slots already hold special
            // skills, nothing is stored, scrollSkill keeps its sprite and the method returns -1.
            if (!typeisExist1 && !typeisExist2)//两个技能都不是特有技能
            {
                //解锁特有技能
                int specific_Skill = UnityEngine.Random.Range(0, 2);

                scrollSkill.spriteName = UIconfig.skillIcon[role, specific_Skill];

                LTUIInterface.instance.SetHeroSkillLevel(role, 0, clicktoskillIndex);
                // Special skills use fixed indices after the shared ones: column 0 maps to
                // (UIconfig.RoleMax + 1) * 2 + 1 and column 1 to one more.
                skillElementIndex = specific_Skill + (UIconfig.RoleMax + 1) * 2 + 1;

                LTUIInterface.instance.SetHeroSkillType(role, (specific_Skill == 0) ? UISkillType.Specific_1 : UISkillType.Specific_2, clicktoskillIndex);
            }

            else if (typeisExist1 && !typeisExist2)//只有第一个技能是特有技能
            {
                // When slot 0 already holds a special skill, the other special skill goes into
                // slot 1, whichever slot was clicked.
                LTUIInterface.instance.SetHeroSkillLevel(role, 0, 1);
                UISkillType currentskillType = LTUIInterface.instance.getHeroSkillType(role, 0);

                if (currentskillType == UISkillType.Specific_2)
                {
                    currentskillType = UISkillType.Specific_1;
                    skillElementIndex = (UIconfig.RoleMax + 1) * 2 + 1;
                    scrollSkill.spriteName = UIconfig.skillIcon[role, 0];
                }
                else
                {
                    currentskillType = UISkillType.Specific_2;
                    skillElementIndex = (UIconfig.RoleMax + 1) * 2 + 2;
                    scrollSkill.spriteName = UIconfig.skillIcon[role, 1];
                }
                LTUIInterface.instance.SetHeroSkillType(role, currentskillType, 1);
            }

            else if (!typeisExist1 && typeisExist2)//只有第二个技能是特有技能
            {
                // Mirror case: slot 1 is special, so the other special skill goes into slot 0,
                // whichever slot was clicked.
                LTUIInterface.instance.SetHeroSkillLevel(role, 0, 0);
                UISkillType currentskillType = LTUIInterface.instance.getHeroSkillType(role, 1);

                if (currentskillType == UISkillType.Specific_2)
                {
                    currentskillType = UISkillType.Specific_1;
                    skillElementIndex = (UIconfig.RoleMax + 1) * 2 + 1;
                    scrollSkill.spriteName = UIconfig.skillIcon[role, 0];
                }
                else
                {
                    currentskillType = UISkillType.Specific_2;
                    skillElementIndex = (UIconfig.RoleMax + 1) * 2 + 2;
                    scrollSkill.spriteName = UIconfig.skillIcon[role, 1];
                }
                LTUIInterface.instance.SetHeroSkillType(role, currentskillType, 0);
            }
        }
        else
        {
            Dictionary<int, int> typelist = new Dictionary<int, int>();
            int index = 0;
            int roleId = LTUIInterface.instance.getHeroId();

            //另一个位置的技能面板图片
            string firstPositionSkillIconname = (clicktoskillIndex == 0) ?
                getSkillIconNameByType(LTUIInterface.instance.getHeroSkillType(roleId, 1)) :
                getSkillIconNameByType(LTUIInterface.instance.getHeroSkillType(roleId, 0));

            //筛选可用的技能图片
            for (int i = 1; i < skilltype.Length; i++)
            {
                if (skilltype[i] != UIconfig.skillIcon[role, 0] && skilltype[i] != UIconfig.skillIcon[role, 1])
                {
                    // The shared icons [0,2] and [0,3] drop out once slot 0, respectively slot 1,
                    // holds any type.
                    if (LTUIInterface.instance.getHeroSkillType(role, 0) != UISkillType.None && skilltype[i].Equals(UIconfig.skillIcon[0,2]))
                    { continue; }
                    if (LTUIInterface.instance.getHeroSkillType(role, 1) != UISkillType.None && skilltype[i].Equals(UIconfig.skillIcon[0,3]))
                    { continue; }

                    // Further exclusions: [0,0], [2,0] and [3,0] are offered only to roles 0, 2
                    // and 3 respectively, [3,1] is never offered, and the icon shown in the other
                    // slot is skipped so both slots never match.
                    if ((role != 0 && skilltype[i] == UIconfig.skillIcon[0,0])
                        || (role != 2 && skilltype[i] == UIconfig.skillIcon[2,0])
                        || (role != 3 && skilltype[i] == UIconfig.skillIcon[3,0])
                        || (skilltype[i] == UIconfig.skillIcon[3,1])
                        || (firstPositionSkillIconname.Equals(skilltype[i])))
                    {
                        continue;
                    }
                    typelist.Add(index, i);//作为重置目标
                    index++;
                }
            }

            // If every candidate was filtered out, index is 0, Random.Range(0, 0) returns 0 and
            // the lookup of key 0 throws KeyNotFoundException.
            int val = UnityEngine.Random.Range(0, index);
            int element = typelist[val];//最终重置目标的技能图片索引
            scrollSkill.spriteName = skilltype[element];

            LTUIInterface.instance.SetHeroSkillLevel(role, 0, clicktoskillIndex);

            // A pick that matches the role's own "heroskill" sprite name is returned as the fixed
            // special index; any other pick returns the skilltype index itself.
            bool changeskill1element = scrollSkill.spriteName.Equals(role + 1 + "heroskill1");
            bool changeskill2element = scrollSkill.spriteName.Equals(role + 1 + "heroskill2");
            if (changeskill1element || changeskill2element)//二个特指技能按钮
            {
                if (changeskill1element)
                {
                    skillElementIndex = (UIconfig.RoleMax + 1) * 2 + 1;
                }
                else
                {
                    skillElementIndex = (UIconfig.RoleMax + 1) * 2 + 2;
                }
            }

            else
            {
                skillElementIndex = element;
            }

            // The stored type is always taken at element, even when the returned index was
            // replaced above.
            LTUIInterface.instance.SetHeroSkillType(role, LTUIInterface.instance.skilltype[element], clicktoskillIndex);
        }
        return skillElementIndex;
    }

    /// <summary>
    /// 方法描述:获取当前正在玩游戏的英雄的技能1、2的联合表情
    /// 结果，数组中保存的是技能元素的名字，调用直接拿来用
    /// </summary>
    /// <returns>string[RoleMax ,2]数组</returns>
    public string[,] GetCurRolesSkilHave()
    {
        string[,] currentskillsArray = new string[UIconfig.RoleMax, 2];
        for (int role = 0; role < UIconfig.RoleMax; role++)
        {
            for (int skillId = 0; skillId < 2; skillId++)
            {
                //一条一条判断
                UISkillType skilltype = LTUIInterface.instance.getHeroSkillType(role, skillId);
                currentskillsArray[role, skillId] = getSkillIconNameByType(skilltype);
            }
        }
        return currentskillsArray;
    }


    /// <summary>
    ///方法描述：当前英雄的1&2技能的类型转换为元素名称
    /// 技能转英雄技能面板上的图片名字
    /// </summary>
    /// <param name="type">UISkillType枚举</param>
    /// <returns>图片名字</returns>
    private string getSkillIconNameByType(UISkillType type)
    {
        string name = string.Empty;
        // Each pair of enum values maps to one row of UIconfig.skillIcon, with the column computed
        // from the enum's numeric value, so the enum order and the icon table have to stay
        // aligned.
        switch (type)
        {
            //特技
            case UISkillType.Specific_1:
            case UISkillType.Specific_2:
                int roleId = LTUIInterface.instance.getHeroId();
                name = UIconfig.skillIcon[roleId, (int)type - 1];
                break;
            //火闪雪魔共同
            case UISkillType.Lightning_Storm:
            case UISkillType.Fire_Storm:
                // 2 + (type - 3) reduces to type - 1, the same offset used for the special skills,
                // but on row 0.
                name = UIconfig.skillIcon[0, 2 + ((int)type - 3)];
                break;
            //火闪对应
            case UISkillType.Whirl_Wind:
            case UISkillType.Shadow_Step:
                name = UIconfig.skillIcon[0, (int)type - 5];
                break;
            //冰霜
            case UISkillType.Frost_Nova:
            case UISkillType.Magic_Shield:
                name = UIconfig.skillIcon[1, (int)type - 7];
                break;
            //雪球
            case UISkillType.Snow_Ball:
            case UISkillType.Nature_help:
                name = UIconfig.skillIcon[2, (int)type - 9];
                break;
            //魔鬼
            case UISkillType.Evil_change:
            case UISkillType.Evil_skill:
                name = UIconfig.skillIcon[3, (int)type - 11];
                break;

            // None and any other value give an empty name.
            default:
                name = string.Empty;
                break;
        }
        return name;
    }
}
