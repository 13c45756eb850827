/*
 * Runs the detail panel for one equipment piece of the current hero, chosen by ItemId. It shows
 * the piece's two rewards and two mission conditions, tracks progress, and grants the rewards
 * once. FlushAll reads the data, latches each condition whose count reaches its total, and marks
 * the mission Complete when both are latched. TimeToGetAllReward and EquipAllItems record grants
 * in PlayerPrefs under keys built from the hero and piece ids, then apply the stats through
 * GetAllRewards. Every input waits on TweenPositionOver and closeCurrentPanel, which onClose and
 * onFinishTweenPosition set.
 */
using UnityEngine;
using System;


public class UIGameRunUpdateItem : MonoBehaviour
{
    public static UIGameRunUpdateItem instance;
    /// <summary>
    /// True only while the slide tween is at rest. Escape and every button handler check it, so no
    /// action runs in the middle of the animation.
    /// </summary>
    public bool TweenPositionOver;
    /// <summary>
    /// Set by onClose so that the next tween end hides the panel instead of just enabling input.
    /// </summary>
    public bool closeCurrentPanel;
    public UISprite quickone, getwords;
    public GameObject acheiveBtn;
    public TweenPosition tp;
    public UILabel CurEquipName;
    public UISprite CurEquipIcon;
    public UILabel reward_pro1, reward_pro2, reward_pros_value;
    public UILabel MissionJoin1, MissionJoin2;
    public UITexture AwardSprite1;
    public UITexture AwardSprite3; 

    public UILabel Missiondesc1, Missiondesc2;
    public bool isMissionFirstComplete;
    public UILabel driftWords;
    /// <summary>
    /// Index of the piece shown, used for the columns of hasgetAward (0 to 5). A negative value
    /// makes FlushAll show the claimed, disabled look without reading any data.
    /// </summary>
    public int ItemId;
    public GameObject EquipsAllSystem;
    /// <summary>
    /// normal keeps reward_pro1's colour and effect colour, and Unnormal keeps reward_pro2's. Awake
    /// fills both before FlushAll recolours reward_pro2.
    /// </summary>
    private Color[] normal = new Color[2];
    private Color[] Unnormal = new Color[2];
    [HideInInspector]
    public int[,] hasgetAward = new int[4, 6];
    void OnEnable()
    {

        // Runs on every show. Sprite i under items takes piece i's icon, and the buy-all strip
        // appears only if some piece's mission is not Complete.
        TweenPosition tp = EquipsAllSystem.GetComponent<TweenPosition>();
        UISprite[] spr = EquipsAllSystem.transform.FindChild("items").GetComponentsInChildren<UISprite>(true);
        int heroid = LTUIInterface.instance.getHeroId();

        bool allComplete = true;
        for (int i = 0; i < spr.Length; i++)
        {
            spr[i].spriteName = UIconfig.gameAwardIcon1_name[heroid, i];
            if (LTUIInterface.instance.getMissionState(heroid, i) != UIStateSet.Complete)
            {
                allComplete = false;
            }
        }
        if (!allComplete)
        {
            EquipsAllSystem.SetActive(true);
            EquipsAllSystem.transform.FindChild("labels/buy").GetComponent<UIButton>().isEnabled = true;
            // Reset before PlayForward so the slide starts from the beginning on every show.
            tp.Reset();
            tp.PlayForward();
        }
        else
        {
            EquipsAllSystem.SetActive(false);
        }
    }
    void Awake()
    {
        // Awake runs before Start, so the colours set in the scene are saved before FlushAll
        // changes reward_pro2.
        normal[0] = reward_pro1.color;
        normal[1] = reward_pro1.effectColor;
        Unnormal[0] = reward_pro2.color;
        Unnormal[1] = reward_pro2.effectColor;
    }
    // Use this for initialization
    void Start()
    {
        instance = this;
        TweenPositionOver = false;
        //添加装备是否已经添加的标志位检测
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // A missing key defaults to an encoded "0", so an unset flag reads as 0. int.Parse
                // throws if the decoded text is not a number.
                hasgetAward[i, j] = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("hasgetAward" + i + "_" + j), MD5Code.Encode(string.Empty + 0))));
            }
        }
        FlushAll();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && LTUIInterface.instance.getState() == UIconfig.GS_GAME_RUN_ITEM && TweenPositionOver)
        {
            onClose(null);
            MusicManager.self.PlayDialogOut_In();
        }
    }

    /// <summary>
    /// 道具描述面板，刷新方法要区分收费和免费
    /// </summary>
    public void FlushAll()
    {
        int heroId = LTUIInterface.instance.getHeroId();
        bool hasItem = ItemId > -1;
        if (hasItem)
        {
            UIEquipConstruct quipmission = UIReadData.instance.getCurrentEquipData(heroId, ItemId);
            int[,] awards = quipmission.Rewards;
            // Each Rewards row is one reward, with column 0 the type and column 1 the amount. The
            // strings from checkRewardType are used as [0] the label and [1] and [2] placed around
            // the amount.
            string[] farward = UIReadData.instance.checkRewardType(awards[0, 0]);
            string[] backard = UIReadData.instance.checkRewardType(awards[1, 0]);

            CurEquipIcon.spriteName = UIconfig.gameAwardIcon1_name[heroId, ItemId];
            CurEquipName.text = UIconfig.Equip_name[heroId, ItemId];
            reward_pro1.text = string.Empty + farward[0];
            reward_pro2.text = string.Empty + backard[0];

            // reward_pro2 takes reward_pro1's colours for these two labels and keeps its own saved
            // colours for any other label.
            if (backard[0].Equals("生命最大：") || backard[0].Equals("普通攻击："))
            {
                reward_pro2.color = normal[0];
                reward_pro2.effectColor = normal[1];
            }
            else {
                reward_pro2.color = Unnormal[0];
                reward_pro2.effectColor = Unnormal[1];
            }

            reward_pros_value.text = farward[1] + awards[0, 1] + farward[2] + "\n" + backard[1] + awards[1, 1] + backard[2];

            UIStateSet missionState = LTUIInterface.instance.getMissionState(heroId, ItemId);
            // Conditions holds 1-based mission ids, so every index into mission_cons and every
            // total lookup subtracts 1.
            float MissionNum1Total = LTUIInterface.instance.getMissionTotalNum(quipmission.Conditions[0] - 1);
            float MissionNum2Total = LTUIInterface.instance.getMissionTotalNum(quipmission.Conditions[1] - 1);

            string MissionType1 = UIReadData.instance.mission_cons[quipmission.Conditions[0] - 1].mission_Type;
            string MissionType2 = UIReadData.instance.mission_cons[quipmission.Conditions[1] - 1].mission_Type;
            string mission1DescHeader = UIReadData.instance.mission_cons[quipmission.Conditions[0] - 1].mission_desc;
            string mission2DescHeader = UIReadData.instance.mission_cons[quipmission.Conditions[1] - 1].mission_desc;
            Missiondesc1.text = string.Empty + mission1DescHeader;
            Missiondesc2.text = string.Empty + mission2DescHeader;

            // The mission type string goes through TypeAll to an index into Equip_Conditions,
            // which picks the condition's texture.
            AwardSprite1.GetComponent<UITexture>().mainTexture = LTUIManager.instance.Equip_Conditions[UIMissonConstruct.TypeAll[MissionType1]];
            AwardSprite3.GetComponent<UITexture>().mainTexture = LTUIManager.instance.Equip_Conditions[UIMissonConstruct.TypeAll[MissionType2]];

            // A completed mission shows both conditions as total over total, for example 10/10,
            // whatever the live counts are.
            if (missionState == UIStateSet.Complete)
            {
                MissionJoin1.text = MissionNum1Total + "/" + MissionNum1Total;
                MissionJoin2.text = MissionNum2Total + "/" + MissionNum2Total;

                if (!isMissionFirstComplete)
                {
                    isMissionFirstComplete = true;
                }

                // If the reward is already taken, the claim and quick buttons take the unclickable
                // look; otherwise they return to the active look.
                if (int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("hasgetAward" + heroId + "_" + ItemId), MD5Code.Encode(string.Empty + 0)))) == 1)
                {
                    if (getwords.spriteName != "equipalready")
                    {
                        getwords.spriteName = "equipalready";
                    }
                    if (quickone.spriteName != "button_unclick")
                    {
                        quickone.spriteName = "button_unclick";
                    }
                    acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName = "button_unclick";
                }
                else
                {
                    acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName = "button_back";

                    if (getwords.spriteName == "equipalready")
                    {
                        getwords.spriteName = "equip";
                    }
                    if (quickone.spriteName == "button_unclick")
                    {
                        quickone.spriteName = "button_back";
                    }
                }
            }
            else
            {
                bool expendable1 = UIReadData.instance.mission_cons[quipmission.Conditions[0] - 1].mission_expendable;
                bool expendable2 = UIReadData.instance.mission_cons[quipmission.Conditions[1] - 1].mission_expendable;
                string type1 = UIReadData.instance.mission_cons[quipmission.Conditions[0] - 1].mission_Type;
                // The last argument selects the piece's condition, 0 or 1.
                float MissionNum1 = LTUIInterface.instance.getCurrentMissionNum(heroId, ItemId, type1, 0);
                string type2 = UIReadData.instance.mission_cons[quipmission.Conditions[1] - 1].mission_Type;
                float MissionNum2 = LTUIInterface.instance.getCurrentMissionNum(heroId, ItemId, type2, 1);

                // A condition stays latched once reached, so a later drop in the live count does
                // not undo it.
                bool isNum1OverLimit = LTUIInterface.instance.getMissionConditionComplete(heroId, ItemId, 0);
                bool isNum2OverLimit = LTUIInterface.instance.getMissionConditionComplete(heroId, ItemId, 1);

                if (isNum1OverLimit)
                {
                    MissionJoin1.text = MissionNum1Total + "/" + MissionNum1Total;
                }
                else
                {
                    // The first time the count reaches the total, the cost is taken if the mission
                    // is expendable and the condition is latched. For example, a total of 10 with
                    // 12 collected takes 10 and shows 10/10.
                    if (MissionNum1 >= MissionNum1Total)
                    {
                        isNum1OverLimit = true;
                        GetRewardsCost(type1, expendable1, (int)MissionNum1Total);
                        LTUIInterface.instance.SetMissionConditionComplete(heroId, ItemId, 0, true);
                    }

                    // The displayed count is capped at the total.
                    MissionJoin1.text = ((MissionNum1 > MissionNum1Total) ? MissionNum1Total : MissionNum1) + "/" + MissionNum1Total;
                }
                if (isNum2OverLimit)
                {
                    MissionJoin2.text = MissionNum2Total + "/" + MissionNum2Total;
                }
                else
                {
                    if (MissionNum2 >= MissionNum2Total)
                    {
                        isNum2OverLimit = true;
                        GetRewardsCost(type2, expendable2, (int)MissionNum2Total);
                        LTUIInterface.instance.SetMissionConditionComplete(heroId, ItemId, 1, true);
                    }

                    MissionJoin2.text = ((MissionNum2 > MissionNum2Total) ? MissionNum2Total : MissionNum2) + "/" + MissionNum2Total;
                }

                // When both conditions are latched, the mission is stored as Complete, and the
                // local state is updated so the buttons below use it.
                if (isNum2OverLimit && isNum1OverLimit)
                {
                    LTUIInterface.instance.setMissionState(heroId, ItemId, UIStateSet.Complete);
                    missionState = UIStateSet.Complete;
                }

                // An unfinished mission keeps the quick button active and greys out the claim
                // button. A finished one enables the claim button.
                if (missionState != UIStateSet.Complete)
                {
                    if (quickone.spriteName != "button_back")
                    {
                        quickone.spriteName = "button_back";
                    }

                    if (getwords.spriteName != "equip")
                    {
                        getwords.spriteName = "equip";
                    }

                    acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName = "button_unclick";
                }
                else
                {
                    acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName = "button_back";

                    if (int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("hasgetAward" + heroId + "_" + ItemId), MD5Code.Encode(string.Empty + 0)))) != 1)
                    {
                        if (getwords.spriteName != "equip")
                        {
                            getwords.spriteName = "equip";
                        }
                    }
                }
            }
        }
        else
        {
            if (getwords.spriteName != "equipalready")
            {
                getwords.spriteName = "equipalready";
            }
            if (quickone.spriteName != "button_unclick")
            {
                quickone.spriteName = "button_unclick";
            }
            acheiveBtn.transform.FindChild("background").GetComponent<UISprite>().spriteName = "button_unclick";
        }
    }

    public void onClose(GameObject obj)
    {
        MusicManager.self.PlayDialogOut_In();
        // The sound plays even when the close is refused, whether mid-tween or while a close is
        // already running.
        if (!TweenPositionOver || closeCurrentPanel) return;

        // Logs the clicked object's name, or an empty line for Escape, which passes null.
        Debug.Log(string.Empty + (obj != null ? obj.name : string.Empty));

        TweenPositionOver = false;
        closeCurrentPanel = true;
        if (UIGameDieOver.instance != null)
        {
            UIGameDieOver.instance.FlushAll();
        }
        tp.PlayReverse();
    }

    /// <summary>
    /// Called when tp finishes in either direction. Only after onClose does it hide the panel and
    /// bring back the panel for the current state: pause, account or die-over, each slid to the
    /// origin. Any other state shows nothing.
    /// </summary>
    public void onFinishTweenPosition()
    {
        TweenPositionOver = true;
        if (closeCurrentPanel)
        {
            closeCurrentPanel = false;
            LTUIManager.instance.HidePanel("GameRunUpdateItemPanel", false);
            if (LTUIInterface.instance.getState() == UIconfig.GS_GAME_PAUSE)
            {
                LTUIManager.instance.ShowPanel("GamePausePanel", 1000);

                UIGamePause pauseui = LTUIManager.instance.GetPanel("GamePausePanel").GetComponent<UIGamePause>();
                TweenPosition.Begin(pauseui.tp.gameObject, 0.3f, new Vector3(0, 0, 0));
            }
            else if (LTUIInterface.instance.getState() == UIconfig.GS_GAME_OVER_ACCOUNT)
            {
                LTUIManager.instance.ShowPanel("GameAccountPanel", 1000);

                UIGameAccount accountui = LTUIManager.instance.GetPanel("GameAccountPanel").GetComponent<UIGameAccount>();
                TweenPosition.Begin(accountui.tp.gameObject, 0.3f, new Vector3(0, 0, 0));
            }
            else if (LTUIInterface.instance.getState() == UIconfig.GS_GAME_DIEOVER)
            {

                LTUIManager.instance.ShowPanel("GameDieOverPanel", 1000);

                UIGameDieOver dieover = LTUIManager.instance.GetPanel("GameDieOverPanel").GetComponent<UIGameDieOver>();
                TweenPosition.Begin(dieover.tp.gameObject, 0.3f, new Vector3(0, 0, 0));
            }
        }
    }

    public void onQuickAcheive()
    {
        if (!TweenPositionOver || closeCurrentPanel) return;
        MusicManager.self.playButtonClick();
        int heroId = LTUIInterface.instance.getHeroId();
        UIStateSet missionCompleteState = LTUIInterface.instance.getMissionState(heroId, ItemId);
        // CheckTipsShow returns true for a locked hero, a locked mission or an already taken
        // reward, and the quick path then stops.
        if (CheckTipsShow(heroId, missionCompleteState)) return;
        if (!TweenPositionOver) return;

        Debug.Log("快速开启领取通道~~~~~~");

        // PayPlayerQuickAchieve takes a 1-based piece id, hence ItemId + 1. FlushAll then shows
        // whatever state results.
        LTUIInterface.instance.PayPlayerQuickAchieve(LTUIInterface.instance.getHeroId(), ItemId + 1);
        FlushAll();
    }

    public void onAchieveAwards()
    {
        if (!TweenPositionOver || closeCurrentPanel) return;
        MusicManager.self.playButtonClick();
        int heroId = LTUIInterface.instance.getHeroId();

        UIStateSet missionCompleteState = LTUIInterface.instance.getMissionState(heroId, ItemId);
        // Open means started but not finished. Tip 5 is shown and nothing else happens.
        if (missionCompleteState == UIStateSet.Open)
        {//条件未达成，进行tips提示
            Debug.Log("当前任务未完成，点击无效！！！");
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1250);
            UITipShow tipsShow = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tipsShow.showIndex = 5;
            tipsShow.FlushAll(tipsShow.showIndex);
            return;
        }
        if (!TweenPositionOver) return;

        // Rewards are granted only when the mission is Complete and the EquipAdded flag is unset.
        // Every other case only switches the label to the claimed sprite.
        if (missionCompleteState == UIStateSet.Complete && !getEquipOnAdded(heroId, ItemId))
            TimeToGetAllReward();
        else
        {
            Debug.Log("已经领取！！！");
            if (getwords.spriteName != "equipalready")
            {

                getwords.spriteName = "equipalready";

            }
        }
        FlushAll(); //刷新表格
    }
    /// <summary>
    /// Grants one piece. The EquipAdded flag and the hasgetAward key are written before
    /// GetAllRewards changes the stats. It then refreshes the hero panel, hides that piece's
    /// exclamation mark and resets the die-over panel's interpolation labels.
    /// </summary>
    public void TimeToGetAllReward()
    {
        int heroId = LTUIInterface.instance.getHeroId();
        setEquipOnAdded(heroId, ItemId, true);
        PlayerPrefs.SetString(MD5Code.Encode("hasgetAward" + heroId + "_" + ItemId), MD5Code.Encode(string.Empty + 1));
        // UIItemDescription keeps its own hasgetAward copy, which is updated whenever that panel
        // exists.
        if (UIItemDescription.instance != null)
        {
            UIItemDescription.instance.hasgetAward[heroId, ItemId] = 1;
        }
        hasgetAward[heroId, ItemId] = 1;
        GetAllRewards(heroId, ItemId);
        UIUpdateHero quip = LTUIManager.instance.GetPanel("UpdatePropertyPanel").GetComponent<UIUpdateHero>();
        UIUpdateHero.instance.FlushAll();
        if (quip != null) quip.gantanhao[ItemId].gameObject.SetActive(false);

        if (getwords.spriteName != "equipalready")
        {
            getwords.spriteName = "equipalready";
        }
        UIGameDieOver dieover = LTUIManager.instance.GetPanel("GameDieOverPanel").GetComponent<UIGameDieOver>();
        if (dieover != null)
        {
            dieover.interpolation.text = string.Empty;
            dieover.interpolationDesc.text = string.Empty;
            dieover.interpolationDesc1.text = "继续游戏可提高符石获取率";
        }
    }

    /// <summary>
    /// 检测是否可以领取装备任务的奖励===返回true表示可以领取奖励，返回false表示不可以领取奖励
    /// 需要检测人物是否开启，装备任务是否完成，如果开启和完成，检查是否已经领取奖励
    /// </summary>
    /// <param name="HeroID"></param>
    /// <param name="missionCompleteState"></param>
    /// <returns>bool</returns>
    private bool CheckTipsShow(int HeroID, UIStateSet missionCompleteState)
    {
        //未解锁人物开启装备领取通道或者快速完成通道
        if (!LTUIInterface.instance.isCurHeroUnlock(HeroID))
        {
            Debug.Log("人物未解锁，点击无效！！！");
            // A locked hero shows tip 0, and a locked mission shows tip 1 just below.
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1250);
            UITipShow tipsShow = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tipsShow.showIndex = 0;
            tipsShow.FlushAll(tipsShow.showIndex);
            return true;
        }
        //当前任务未解锁
        if (missionCompleteState == UIStateSet.Lock)
        {
            Debug.Log("当前任务未解锁，点击无效！！！");
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1250);
            UITipShow tipsShow = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tipsShow.showIndex = 1;
            tipsShow.FlushAll(tipsShow.showIndex);
            return true;

        }
        //当前任务完成并且领取成功，提示不可以领取
        if ((missionCompleteState == UIStateSet.Complete) && (int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("hasgetAward" + HeroID + "_" + ItemId), MD5Code.Encode(string.Empty + 0)))) == 1))
        {
            // The stored PlayerPrefs flag decides this case, not the hasgetAward array, and no tip
            // is shown.
            Debug.Log("当前装备已领取！！！");
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置装备是否已经被添加的标志位
    /// </summary>
    /// <param name="heroID">人物ID</param>
    /// <param name="indexID">当前装备id</param>
    private void setEquipOnAdded(int heroID, int indexID, bool isAdded)
    {
        // Separate from the hasgetAward key: this flag records that the stats were applied, and
        // onAchieveAwards checks it before granting.
        PlayerPrefs.SetString(MD5Code.Encode("EquipAdded_" + heroID + "_" + indexID), MD5Code.Encode(string.Empty + (isAdded ? 1 : 0)));
    }

    /// <summary>
    /// 获取当前装备是否已经被添加的标志位，如果返回true表示已经添加，如果返回false表示不可以添加
    /// </summary>
    /// <param name="heroID">当前人物ID</param>
    /// <param name="indexID">装备任务ID</param>
    /// <returns>bool</returns>
    private bool getEquipOnAdded(int heroID, int indexID)
    {
        // A missing key defaults to an encoded "0", so an unset flag reads false; only a decoded
        // "1" counts.
        return MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("EquipAdded_" + heroID + "_" + indexID), MD5Code.Encode(string.Empty + 0))) == "1";
    }

    #region 当装备满足可领取条件时候对相关领取的奖励进行相应处理
    private void GetRewardsCost(string equip_des, bool isexpanable, int costValue)
    {
        // Only rune missions cost anything, and only when expendable. The rune currency is found
        // by offset, Red_Rune plus curType minus Mission_Rune_Red, so the five rune entries must
        // be in the same order in both enums. For example, the third rune mission type maps to the
        // third rune currency, and costValue is subtracted from it.
        missionType curType = UIMissionSystem.instance.getCurrentMissionType(equip_des);
        switch (curType)
        {
            case missionType.Mission_Rune_Red:
            case missionType.Mission_Rune_Yellow:
            case missionType.Mission_Rune_Blue:
            case missionType.Mission_Rune_Green:
            case missionType.Mission_Rune_Cyan_blue:
                if (isexpanable)
                    LTUIInterface.instance.AddPlayerCurrency((UICurrencyType)((int)UICurrencyType.Red_Rune + ((int)curType - (int)missionType.Mission_Rune_Red)), -costValue);
                break;
            default:
                break;
        }
    }
    private void GetAllRewards(int heroID, int Indexid)
    {
        // Old floating labels are cleared first. Each reward then sets driftWords' text, and a
        // clone is pushed under key i, so a piece with two rewards shows two labels.
        UtilsDfriftingWord.self.ReMoveAll();
        UIEquipConstruct details = UIReadData.instance.getCurrentEquipData(heroID, Indexid);
        UIMissonConstruct mission1 = UIReadData.instance.mission_cons[details.Conditions[0] - 1];
        UIMissonConstruct mission2 = UIReadData.instance.mission_cons[details.Conditions[1] - 1];
        string MissionType1 = mission1.mission_Type;
        string MissionType2 = mission2.mission_Type;
        bool isExpandable1 = mission1.mission_expendable;
        bool isExpandable2 = mission2.mission_expendable;
        int MissionNum1Total = LTUIInterface.instance.getMissionTotalNum(details.Conditions[0] - 1);
        int MissionNum2Total = LTUIInterface.instance.getMissionTotalNum(details.Conditions[1] - 1);

        for (int i = 0; i < details.Rewards.GetLength(0); i++)
        {
            int awards = details.Rewards[i, 0];
            int awards_value = details.Rewards[i, 1];
            switch (awards)
            {
                case 1:
                    driftWords.text = "普通攻击+" + awards_value;
                    // Attack, skill cost and tools time are changed in place in the UIconfig
                    // arrays, and the whole array is passed on. Max HP goes through
                    // AddEquipOnMaxHp instead.
                    UIconfig.EquipAttackAdd[heroID] += awards_value;
                    LTUIInterface.instance.setRoleAttack(heroID, UIconfig.EquipAttackAdd);
                    break;
                case 2:
                    driftWords.text = "生命最大+" + awards_value;
                    LTUIInterface.instance.AddEquipOnMaxHp(heroID, awards_value);
                    break;
                case 3:
                    driftWords.text = "技能消耗 -" + awards_value + "%";
                    // All four slots in the hero's row receive the same amount; for example, 10
                    // adds 10 to each.
                    for (int j = 0; j < 4; j++)
                        UIconfig.SkillCost[heroID, j] += awards_value;
                    LTUIInterface.instance.setRoleSkillCost(heroID, UIconfig.SkillCost);
                    break;
                case 4:
                    driftWords.text = "道具时间 +" + awards_value + "%";
                    for (int j = 0; j < 4; j++)
                        UIconfig.ToolsTime[heroID, j] += awards_value;
                    LTUIInterface.instance.setRoleToolsTime(heroID, UIconfig.ToolsTime);
                    break;
                // Types 5 to 8 only set the floating text and change no stat here.
                case 5:
                    driftWords.text = "死亡复活 +" + awards_value;
                    break;
                case 6:
                    driftWords.text = "自动回蓝 +" + awards_value;
                    break;
                case 7:
                    driftWords.text = "自动回血 +" + awards_value;
                    break;
                case 8:
                    driftWords.text = "减免伤害" + awards_value + "%";
                    break;
            }
            UtilsDfriftingWord.self.pushLabel(i + string.Empty, CloneLabel(driftWords));
        }
    }
    private UILabel CloneLabel(UILabel template)
    {
        // The clone copies the template's parent and local transform so it appears exactly where
        // the template sits.
        UILabel tempObj = Instantiate(template) as UILabel;
        tempObj.transform.parent = template.transform.parent;
        tempObj.transform.localScale = template.transform.localScale;
        tempObj.transform.localPosition = template.transform.localPosition;
        tempObj.transform.localRotation = template.transform.localRotation;
        return tempObj;
     }
    #endregion

    public void BuyAllItems()
    {
        MusicManager.self.playButtonClick();
        // Only starts the purchase through LTUIInterface; nothing is granted here.
        LTUIInterface.instance.PayAllEquip();
    }


    /// <summary>
    /// Resets the hero's four equipment bonuses before granting all six pieces, so GetAllRewards
    /// adds each piece's rewards once onto a clean base rather than on top of earlier grants.
    /// </summary>
    public void EquipAllItems()
    {
        int heroID = LTUIInterface.instance.getHeroId();
        LTUIInterface.instance.ResetEquipOnMaxHp(heroID);
        LTUIInterface.instance.ResetRoleAddAttack(heroID);
        LTUIInterface.instance.ResetRoleSkillCost(heroID);
        LTUIInterface.instance.ResetRoleToolsTime(heroID);
        for (int i = 0; i < 6; i++)
        {
            setEquipOnAdded(heroID, i, true);
            PlayerPrefs.SetString(MD5Code.Encode("hasgetAward" + heroID + "_" + i), MD5Code.Encode(string.Empty + 1));
            hasgetAward[heroID, i] = 1;
            GetAllRewards(heroID, i);

            // Each mission is set Complete so that FlushAll and OnEnable treat every piece as
            // done.
            LTUIInterface.instance.setMissionState(heroID, i, UIStateSet.Complete);

            if (instance != null)
            {
                instance.hasgetAward[heroID, i] = 1;
            }
        }

        UIUpdateHero quip = LTUIManager.instance.GetPanel("UpdatePropertyPanel").GetComponent<UIUpdateHero>();
        UIUpdateHero.instance.FlushAll();
        if (quip != null)
        {
            // All six pieces are granted, so every piece's exclamation mark is hidden, whatever
            // ItemId holds.
            for (int i = 0; i < 6; i++)
            {
                quip.gantanhao[i].gameObject.SetActive(false);
            }
        }
        if (getwords.spriteName != "equipalready")
        {
            getwords.spriteName = "equipalready";
        }
        FlushAll();
        // Disables the buy-all button after the grant. OnEnable re-enables it only while some
        // mission is not Complete.
        EquipsAllSystem.transform.FindChild("labels/buy").GetComponent<UIButton>().isEnabled = false;
    }
}
