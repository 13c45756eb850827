/*
 * Drives the hero upgrade screen: a row of hero buttons, the selected hero's stats, six mission
 * item slots, two skill slots and the buttons that open sub-panels or start a run. Selecting a
 * hero, by head button or by the left and right arrows, goes through updateItemClick, which sets
 * curRoleId, stores it with LTUIInterface and ends in FlushAll. FlushAll redraws every part of the
 * screen from LTUIInterface state and UIReadData role data. The sub-panel handlers return early
 * while IsAnotherPanelShow reports an open panel, and a locked hero gets a tips panel instead.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Only one instance is expected: Start stores it in the static instance, and the UI references
/// below are assigned in the Inspector.
/// </summary>
public class UIUpdateHero : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's first frame.
    /// </summary>
    public static UIUpdateHero instance;

    [HideInInspector]
    public int curRoleId;
    [HideInInspector]
    public int curGroupId;

    private bool islock = false;
    /// <summary>
    /// Read once from UIconfig when the class is first used; the loops below use UIconfig.RoleMax
    /// directly instead.
    /// </summary>
    public static int MaxHeroNum = UIconfig.RoleMax;
    /// <summary>
    /// Upper bound for curGroupId in SwitchToNextGroup; at 0, with curGroupId at 0, any positive or
    /// negative step stops at the bounds branch and the grid does not move.
    /// </summary>
    public static int MaxGroup = 0;
    public static int MaxList = 4;    
    private Animation animation;
    /// <summary>
    /// Sized to UIconfig.RoleMax and returned as-is by GetAnim; no element is assigned in this
    /// class.
    /// </summary>
    [HideInInspector]
    private GameObject[] RolesAni = new GameObject[UIconfig.RoleMax];

    public Transform roles;


    //士兵icon
    public UISprite roleIcon;
    public UISprite[] HeadAll;
    public UILabel bottom_RoleName;
    public GameObject[] heroPrice;
    //等级升级信息
    public GameObject levelMore;
    public Texture[] levelMoreTextrue;
    //道具图标
    public GameObject[] ItemAll;

    public UISprite roleLock;
    //升级按钮
    public UISprite roleAdd;
    //people is  skillicon
    private string[] skilltype = {

    UIconfig.skillIcon[0,4] ,UIconfig.skillIcon[0,2]  ,UIconfig.skillIcon[0,3] ,UIconfig.skillIcon[0,0] ,UIconfig.skillIcon[0,1] ,
    UIconfig.skillIcon[1,0] ,UIconfig.skillIcon[1,1]  ,
    UIconfig.skillIcon[2,0] ,UIconfig.skillIcon[2,1] ,
    UIconfig.skillIcon[3,0] ,UIconfig.skillIcon[3,1] ,



};      //people is  skillicon
    /// <summary>
    /// Slots 0 and 1 of the skill row; skillIconSet sets each slot's Background sprite and toggles
    /// its zhuanshu child. The private skilltype table above is indexed by position in
    /// LTUIInterface.instance.skilltype.
    /// </summary>
    public GameObject[] skillbtn;
    public UILabel attackCur;
    public UILabel attackAdd;
    public UILabel skillTimeCur;
    public UILabel skillTimeAdd;

    public UISprite leftchoice;
    public UISprite rightchoice;
    public UISprite start_buyhero;
 
    public UIGrid ItemGrid;
    public TweenPosition tp;
    public GameObject leftplane;
    public UISprite LeftWheel1;
    public UISprite LeftWheel2;
    public GameObject rightplane;
    public UISprite RightWheel1;
    public UISprite RightWheel2;

    /// <summary>
    /// Local position of ItemGrid at start; SwitchToSetGroup computes every grid target from it.
    /// </summary>
    private Vector3 gridReginalPosition;
    public GameObject[] heroHeadsbtn;
    public GameObject gananhaoObj;
    public GameObject[] gantanhao;
    public GameObject[] skillgantanhao;
    public GameObject rolegantanhao;
    public Animation Roleguangxiao;

    /// <summary>
    /// Last type passed to setGantanhao, including types that no case handles.
    /// </summary>
    private int gantanhaoIndex = -1;
    public UISprite[] roleLife;
    [HideInInspector]
    public int Hero_HP;
    public UILabel[] role_MaxHp;//0 current ,1 add
    public UISprite[] role_hp;

	[HideInInspector]
	public bool lockitemClick;
    [HideInInspector]
    public bool lockitemClickplay;
    int heromusicid;

    public ParticleSystem shengjiTeXiao;
    public ParticleSystem manjiTeXiao;
    /// <summary>
    /// Level baseline for CheckSkill_effect; the effect plays only when roleShengji has risen above
    /// it.
    /// </summary>
    int roleShengjiPre;
    public int roleShengji;

    /// <summary>
    /// Passed to NetLoader.getModel in DownLoad together with the sound bundle name.
    /// </summary>
    public int modleVersion;

    /// <summary>
    /// Setup order: singleton, grid origin, grid tween, selection of curRoleId (which runs a full
    /// FlushAll), lock icons, then the markers, which need the flushed state.
    /// </summary>
    void Start()
    {
        instance = this;
        rightchoice.gameObject.SetActive(false);
        // gridReginalPosition is recorded first: StartCoroutine runs up to the first yield at once,
        // so a branch that tweens the grid here already uses it as the origin.
        gridReginalPosition = ItemGrid.transform.localPosition;
        StartCoroutine("SwitchToNextGroup", curRoleId);

        GameObject obj = heroHeadsbtn[curRoleId];
        // updateItemClick also writes curRoleId back into LTUIInterface.setHeroId, so the stored
        // hero matches the Inspector default from the first frame.
        updateItemClick(obj, curRoleId);
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            // Hides the lock child of each unlocked hero button; the button named Item0 is
            // skipped, as it is in every other lock toggle here.
            if (LTUIInterface.instance.isCurHeroUnlock(i) && heroHeadsbtn[i].name != "Item0")
            {
                heroHeadsbtn[i].transform.FindChild("lock").gameObject.SetActive(false);
            }

        }
        //======================================================================
        leftchoice.gameObject.SetActive(false);
        rightchoice.gameObject.SetActive(false);
        //======================================================================

        ConditionToGantanhao();
    }

    #region update hero
    /// <summary>
    /// Runs every frame: enables the animation only while the UI is in GS_GAME_UPDATE_HERO and maps
    /// Escape to onBackToMenu in that same state.
    /// </summary>
    void Update()
    {

        if (LTUIInterface.instance == null)
        {
            Debug.Log("LTUIInterface.instance is null");
        }
        else if (animation != null)
        {
            if (LTUIInterface.instance.getState() != UIconfig.GS_GAME_UPDATE_HERO)
            {
                animation.enabled = false;
            }
            else
            {
                animation.enabled = true;
            }

        }

        // The state check keeps Escape from leaving this screen while another game state is
        // active.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (LTUIInterface.instance.getState() == UIconfig.GS_GAME_UPDATE_HERO)
            {
                onBackToMenu();
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Order matters: the left-bottom data sets the levelMore and roleLock state after
    /// UpdateRoleSelectedShow, and CheckSkill_effect runs last so it sees the roleShengji value set
    /// by callers.
    /// </summary>
    public void FlushAll()
    {
        UpdateRoleSelectedShow();
        UpdateMiddleItemData();
        UpdateRoleProP_dataLeftBottom();

        //此处根据等级分配技能
        UpdateSkillData_Icon();

        CheckSkill_effect();
    }
    //底部选中图标的显示
    private void UpdateRoleSelectedShow()
    {
        // Exactly one of HeadAll is active, the one whose index equals curRoleId.
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            if (curRoleId == i)
            {
                HeadAll[i].gameObject.SetActive(true);
            }
            else
            {
                HeadAll[i].gameObject.SetActive(false);
            }
        }
        roleIcon.spriteName = UIconfig.IconName[curRoleId];
        //此处判断英雄是否上锁,显示隐藏相关图标
        if (LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            start_buyhero.spriteName="game_start";

            // Unlocked hero: every price tag is hidden; a locked hero shows only its own price
            // tag.
            for (int i = 0; i < UIconfig.RoleMax; i++)
            {
                    heroPrice[i].SetActive(false);
            }
            if (heroHeadsbtn[curRoleId].name != "Item0")
            {
                heroHeadsbtn[curRoleId].transform.FindChild("lock").gameObject.SetActive(false);
            }
            if (!levelMore.gameObject.activeSelf)
            {
                levelMore.gameObject.SetActive(true);
            }
            roleLock.gameObject.SetActive(false);
        }
        else
        {
            start_buyhero.spriteName = "open_hero";
            for (int i = 0; i < UIconfig.RoleMax; i++)
            {
                if (i == curRoleId)
                {
                        heroPrice[i].SetActive(true);
                }
                else
                {
                        heroPrice[i].SetActive(false);
                }
            }
        }
    }
    //中间的item
    private void UpdateMiddleItemData()
    {

        // Six mission slots per hero, indices 0 to 5. Completing slot i opens slot i+1 if it is
        // still Init, so missions unlock one after another as the screen is refreshed.
        for (int i = 0; i < 6; i++)
        {
            UIStateSet temp_state = LTUIInterface.instance.getMissionState(curRoleId, i);
            string text = null;
            if (temp_state == UIStateSet.Complete)
            {
                if (i != 5)
                {
                    if (LTUIInterface.instance.getMissionState(curRoleId, (i + 1)) == UIStateSet.Init)
                    {
                        // Both counters of the next mission, indices 0 and 1, are reset to 0
                        // before the mission is marked Open.
                        LTUIInterface.instance.setcurMission(curRoleId, (i + 1), 0, 0);
                        LTUIInterface.instance.setcurMission(curRoleId, (i + 1), 1, 0);

                        LTUIInterface.instance.setMissionState(curRoleId, (i + 1), UIStateSet.Open);
                    }
                }

                // Sprite names are built from role and 1-based slot, for example role 2, slot
                // index 0 gives "2item1", or "2item1_close" when not complete.
                text = curRoleId + "item" + (i + 1);
            }
            else
            {
                text = curRoleId + "item" + (i + 1) + "_close";
            }
            UISprite uisp = ItemAll[i].transform.FindChild("Background").GetComponent<UISprite>();
            // The sprite is assigned only when the name differs, so an unchanged slot is not
            // reassigned.
            if (!uisp.spriteName.Equals(text))
            {
                uisp.spriteName = text;
            }

            GameObject tipsObj = ItemAll[i].transform.FindChild("tips").gameObject;

            if (temp_state == UIStateSet.Complete)
            {
                // Reads the per-slot award flag from PlayerPrefs under an MD5Code-encoded key; a
                // missing key falls back to the encoded "0". int.Parse throws if the decoded text
                // is not a number.
                int hasgetAward = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("hasgetAward" + curRoleId + "_" + i), MD5Code.Encode("" + 0))));
                if (hasgetAward == 1)
                {
                    tipsObj.SetActive(false);

                }
                else
                {
                    tipsObj.SetActive(true);
                }
            }
            else
            {
                tipsObj.SetActive(false);
            }
        }

    }

    //技能图标
    private void UpdateSkillData_Icon()
    {

        // Role data is looked up with 1-based ids: hero 0 at level 2 reads entry (1, 3).
        int level = LTUIInterface.instance.getHeroLevel(curRoleId);
        UIRoleDataConstruct temp_roleDC = UIReadData.instance.getCurrentRoleData(curRoleId + 1, level + 1);
        #region Icon
        UISkillType temp_skill = getCurrentSkillType(temp_roleDC.OpenSkill_type[0]);
        UISkillType pretype = LTUIInterface.instance.getHeroSkillType(curRoleId, 0);

        int precurrlevel = 0;
        // A slot is filled from role data only while it is still Skill_null; once set, later level
        // data does not replace it here.
        if (pretype == UISkillType.Skill_null)
        {
            LTUIInterface.instance.SetHeroSkillLevel(curRoleId, precurrlevel, 0);
            LTUIInterface.instance.SetHeroSkillType(curRoleId, temp_skill, 0);
        }
        // The second slot is filled only when the role data lists more than one opened skill type.
        if (temp_roleDC.OpenSkill_type.Length > 1)
        {
            UISkillType temp_skill_1 = getCurrentSkillType(temp_roleDC.OpenSkill_type[1]);
            UISkillType pretype2 = LTUIInterface.instance.getHeroSkillType(curRoleId, 1);
            if (pretype2 == UISkillType.Skill_null)
            {
                LTUIInterface.instance.SetHeroSkillLevel(curRoleId, precurrlevel, 1);
                LTUIInterface.instance.SetHeroSkillType(curRoleId, temp_skill_1, 1);
            }


        }
        // Both slots are redrawn from the stored types, so a slot that is still Skill_null gets
        // the empty "0" sprite.
        skillIconSet(curRoleId, 0);
        skillIconSet(curRoleId, 1);
        #endregion
    }
    /// <summary>
    /// Maps role-data skill codes 1 to 4 onto UISkillType; any other code gives Skill_null, which
    /// UpdateSkillData_Icon treats as an empty slot.
    /// </summary>
    private UISkillType getCurrentSkillType(int data)
    {
        UISkillType temp = UISkillType.Skill_null;
        switch (data)
        {
            case 1:
                temp = UISkillType.Lightning_Storm;
                break;

            case 2:
                temp = UISkillType.Fire_Storm;
                break;

            case 3:
                temp = UISkillType.Specific_1;
                break;

            case 4:
                temp = UISkillType.Specific_2;
                break;
            default:

                break;
        }
        return temp;

    }
    private void UpdateRoleProP_dataLeftBottom()
    {
        //顶部角色名称
        bottom_RoleName.text = UIconfig.HeroUpdate_name[curRoleId];
        // Same 1-based lookup as UpdateSkillData_Icon.
        int level = LTUIInterface.instance.getHeroLevel(curRoleId);
        UIRoleDataConstruct temp_roleDC = UIReadData.instance.getCurrentRoleData(curRoleId + 1, level + 1);

        //attack值
        if (UIconfig.EquipAttackAdd[curRoleId] <= 0)
        {
            // With no equipment attack bonus only the text is cleared; attackAdd keeps whatever
            // active state it had.
            attackCur.text = "" + temp_roleDC.RoleAttack;
            attackAdd.text = "";
        }
        else
        {
            attackCur.text = "" + temp_roleDC.RoleAttack;
            if (!attackAdd.gameObject.activeSelf)
            {
                attackAdd.gameObject.SetActive(true);
            }
            attackAdd.text = "+" + UIconfig.EquipAttackAdd[curRoleId];
        }

        //技能增益
        skillTimeCur.text = "" + temp_roleDC.RoleLucky + "%";
        skillTimeAdd.text = "";

        //HP(血量值)
        int hpAdd = LTUIInterface.instance.GetEquipOnMaxHp(curRoleId);
        // With no equipment HP bonus the base bar is drawn full width (x scale 1).
        if (hpAdd <= 0)
        {
            role_MaxHp[0].text = "" + temp_roleDC.RoleMaxHp;
            role_MaxHp[1].text = "";
            Vector3 v = role_hp[0].transform.localScale;
            v.x = 1;
            role_hp[0].transform.localScale = v;
        }
        else
        {
            int maxhp = temp_roleDC.RoleMaxHp;
            role_MaxHp[0].text = "" + maxhp;

            role_MaxHp[1].text = "+" + hpAdd;

            Vector3 v = role_hp[0].transform.localScale;
            // The base bar shows the base share of the total: 300 base HP with 100 bonus gives 300
            // / 400 = 0.75.
            v.x = ((float)maxhp / (float)(maxhp + hpAdd));
            role_hp[0].transform.localScale = v;
        }
        // 状态显示
        for (int j = 0; j < 5; j++)
        {
            // Shows the first heroStars[curRoleId] of the five roleLife sprites; a value of 3
            // shows slots 0 to 2.
            if (j < UIconfig.heroStars[curRoleId])
            {
                roleLife[j].gameObject.SetActive(true);
            }
            else
            {
                roleLife[j].gameObject.SetActive(false);
            }
        }
        //是否上锁，其相关图标的显示
        if (!LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            roleLock.gameObject.SetActive(true);
            roleAdd.gameObject.SetActive(false);
            
            rolegantanhao.SetActive(false);
            if (levelMore.gameObject.activeSelf)
            {
                levelMore.gameObject.SetActive(false);
            }
        }
        else if (LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            roleLock.gameObject.SetActive(false);
            roleAdd.gameObject.SetActive(true);
            // From level 4 up the level panel and the rolegantanhao marker are hidden; below that
            // the texture is chosen by level, so levelMoreTextrue needs entries 0 to 3.
            if (level >= 4)
            {
                rolegantanhao.SetActive(false);
                if (levelMore.gameObject.activeSelf)
                {
                    levelMore.gameObject.SetActive(false);
                }
            }
            else
            {
                
                rolegantanhao.SetActive(true);
                if (!levelMore.gameObject.activeSelf)
                {
                    levelMore.gameObject.SetActive(true);
                }

                // levelMore is a renderer-based object, so its texture is swapped on its material.
                levelMore.renderer.material.mainTexture = levelMoreTextrue[level];
            }
        }


    }
    private void CheckSkill_effect()
    {
        // A rise of roleShengji over the baseline plays a one-shot effect and then moves the
        // baseline up, so the next FlushAll without a new rise hides both effects. Level 4 or more
        // uses manjiTeXiao, lower levels shengjiTeXiao.
        if (roleShengjiPre < roleShengji)//升级而来
        {
            roleShengjiPre = roleShengji;
            if (roleShengji >= 4)
            {
                if (!manjiTeXiao.gameObject.activeSelf)
                {
                    manjiTeXiao.gameObject.SetActive(true);
                }
                manjiTeXiao.Play();
            }
            else
            {
                if (!shengjiTeXiao.gameObject.activeSelf)
                {
                    shengjiTeXiao.gameObject.SetActive(true);
                }
                shengjiTeXiao.Play();
            }

        }
        else
        {
            manjiTeXiao.gameObject.SetActive(false);
            shengjiTeXiao.gameObject.SetActive(false);
        }
    }
    private void setShengjiLevel(int levelID)
    {
        // Sets both values equal so no effect plays until roleShengji is raised above this level.
        roleShengjiPre = roleShengji = levelID;
    }
    //third panel of skill update panel====================
    private void skillIconSet(int role, int IconIndex)
    {

        // Skill_null gives the empty "0" background and hides zhuanshu; any other type is looked
        // up by position in LTUIInterface.instance.skilltype.
        UISkillType temp_type = LTUIInterface.instance.getHeroSkillType(role, IconIndex);

        if (!temp_type.Equals(UISkillType.Skill_null))
        {
            if (!skillbtn[IconIndex].activeSelf)
            {
                skillbtn[IconIndex].SetActive(true);
            }
            string spname = null;
            // Stops at the first match; if the type is absent spname stays null and the background
            // sprite is left unchanged.
            for (int i = 0, l = LTUIInterface.instance.skilltype.Length; i < l; ++i)
            {
                if (temp_type.Equals(LTUIInterface.instance.skilltype[i]))
                {
                    GameObject zhuanshuobj = skillbtn[IconIndex].transform.FindChild("zhuanshu").gameObject;

                    // Positions from (RoleMax + 1) * 2 + 1 on are offset into per-role pairs of
                    // the private table. With RoleMax of 4 the first such position is 11, and
                    // position 12 for role 1 gives entry 2 * 2 + (12 - 10) = 6, with zhuanshu
                    // shown. Lower positions use the same index directly.
                    if (i >= ((UIconfig.RoleMax + 1) * 2 + 1))
                    {
                        spname = skilltype[(role + 1) * 2 + (i - ((UIconfig.RoleMax + 1) * 2))];

                        zhuanshuobj.SetActive(true);
                    }
                    else
                    {
                        spname = skilltype[i];

                        zhuanshuobj.SetActive(false);
                    }
                    break;
                }


            }
            //二级技能子节点  获取父节点的scpirt
            UISprite skillbg = skillbtn[IconIndex].transform.FindChild("Background").gameObject.GetComponent<UISprite>();
            // Without a matched name the button is still kept active.
            if (spname == null)
            {
                if (!skillbtn[IconIndex].activeSelf)
                {
                    skillbtn[IconIndex].SetActive(true);
                }
            }
            else
            {
                skillbg.spriteName = spname;
                Debug.Log("SkillBg:" + spname);
            }

        }
        else
        {
            // An empty slot is shown with sprite "0" and without its zhuanshu child.
            UISprite skillbg = skillbtn[IconIndex].transform.FindChild("Background").gameObject.GetComponent<UISprite>();
            skillbg.spriteName = "0";
            GameObject zhuanshuobj = skillbtn[IconIndex].transform.FindChild("zhuanshu").gameObject;
            zhuanshuobj.SetActive(false);
        }
    }

    #region 退出返回，其它点击事件
    //onclick to 退出=================================================================================  
    public GameObject[] GetAnim()
    {
        return RolesAni;
    }
    /// <summary>
    /// Returns to the main menu and hands the current hero over: the difference from the menu's
    /// previous hero id is passed to onSelectHero before heroId is overwritten.
    /// </summary>
    public void onBackToMenu()
    {
        MusicManager.self.playButtonClick();

        if (LTUIManager.instance == null)
        {
            Debug.LogError("LTUIManager instance is null");
            return;
        }
        LTUIManager.instance.HidePanel("UpdatePropertyPanel", false);
        LTUIManager.instance.ShowPanel("MainMenuPanel", 300);  //显示下一层

        UIMainMenu mainmenu = LTUIManager.instance.GetPanel("MainMenuPanel").GetComponent<UIMainMenu>();
        mainmenu.lockselectHero = false;
        // For example moving from menu hero 1 to curRoleId 3 gives diff 2.
        int diff = curRoleId - mainmenu.heroId;

        mainmenu.heroId = curRoleId;
        GameObject roleObj = mainmenu.roles.gameObject;
        Animation anim = mainmenu.animation;
        GameObject[] RolesAni = mainmenu.GetAnim();


        //选英雄，动作才开始被启用()
        if (roleObj != null)
        {
            roleObj.SetActive(true);
            // Uses the menu's own animated model for this hero, not this screen's RolesAni.
            anim = RolesAni[curRoleId].animation;
            if (anim != null)
            {
                // Plays action 1 once, then queues action 0 to follow it.
                anim.Play(UIconfig.actionName[1]);
                anim.PlayQueued(UIconfig.actionName[0]);
            }
            mainmenu.onSelectHero(null, diff);
        }
        //======================================================
        //隐藏掉主界面显示的其余的英雄
        GameObject.Find("Game").SendMessage("Invisible");
    }
	#endregion

    public static bool dialogOver = false;
    //Function:::
    #region Moveable Panel
    public void onFinishTweenPosition()
    {
        // Set by the tween finish callback; nothing in this class sets it back to false.
        dialogOver = true;
    }

    /// <summary>
    /// A locked hero is sent to OnUnlockHero and nothing else happens. Otherwise the hero id is
    /// stored, the run panel's MP, counters and effects are reset, the UI panels are hidden, and
    /// the game scene is loaded.
    /// </summary>
    public void onPlayGame(GameObject obj)
    {
        MusicManager.self.playButtonClick();

        if (!LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            Debug.Log("the hero selected is unlock!!!");
            LTUIInterface.instance.OnUnlockHero(curRoleId);
            return;
        }


        UIGameDieOver.DieContinueTime = 0;
        // GameRunPanel is shown so it can be fetched and flushed; it is hidden again further down
        // before the scene loads.
        LTUIManager.instance.ShowPanel("GameRunPanel", 0);
        GameObject gameRunPanel = LTUIManager.instance.GetPanel("GameRunPanel");
        UIGameRun gamerun = gameRunPanel.GetComponent<UIGameRun>();
        //设置士兵id
        LTUIInterface.instance.setHeroId(curRoleId);
        gamerun.heroId = LTUIInterface.instance.getHeroId();
		//==================================================================================================


        if (UIGameRun.instance != null)
        {
            // MP and the enemy counter are lowered by 100 and the MP slider is zeroed, only when a
            // UIGameRun instance exists.
            LTUIInterface.instance.setEnemyDiedAddValue(-100);
            UIGameRun.instance.addMp(-100);
        }
        if (UIGameRun.instance != null && UIGameRun.instance.MP != null)
        {
            UIGameRun.instance.MP.value = 0.0f;
        }
        gameRunPanel.GetComponent<UIGameRun>().SendMessage("FlushAll");
        //清除宝箱信息
        LTUIInterface.instance.setBaoxiangNum(-100);
        gameRunPanel.GetComponent<UIgameEffect>().SendMessage("_FlushAll");

        gameRunPanel.GetComponent<UIGameTools>().resetPlayerTuowei(gamerun.heroId);
        if (UIGameTools.self != null)
        {
            UIGameTools.self.setSkillRefreshTime(true);
        }
        //隐藏掉其它界面信息
        LTUIManager.instance.HidePanel("UpdatePropertyPanel", false);
        shengjiTeXiao.gameObject.SetActive(false);
        manjiTeXiao.gameObject.SetActive(false);
        // Hides the run panel again after its components were flushed above.
        LTUIManager.instance.HidePanel("GameRunPanel", false);
        //加载场景
        LTUIInterface.instance.LoadGameScene();
        StartManager.self.StartAnimation();
        MusicManager.self.PlayGame();

        UILoopMusicManager.self.PauseUIBackMusic();//音乐的停止

        //记录游戏时间
        AldeniaManager.instance.aldeniaSDK.startTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

    }
    //点击角色界面
    public void onClickToRoleUpdate(GameObject obj)
    {

        // Opens the role upgrade panel for an unlocked hero; a locked hero gets tips panel 0.
        if (IsAnotherPanelShow())
        {
            return;
        }

        if (!LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            Debug.Log("当前主角未解锁，点击无效***");

                MusicManager.self.playButtonClick();
                LTUIManager.instance.ShowPanel("TipsShowPanel", 1010); //显示下一层
                UITipShow tips = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
                tips.showIndex = 0;
                tips.FlushAll(tips.showIndex);
            return;
        }
        MusicManager.self.PlayDialogOut_In();

        rolegantanhao.SetActive(false); //加载角色提升界面，取消升级箭头的显示

        // Records the current level as baseline so a level-up made in the role panel triggers
        // CheckSkill_effect on the next FlushAll.
        setShengjiLevel(LTUIInterface.instance.getHeroLevel(curRoleId));

        LTUIManager.instance.ShowPanel("RoleupdatePanel", 1000); //显示下一层
        GameObject RoleUpdate = LTUIManager.instance.GetPanel("RoleupdatePanel");
        UIUpdateRoleProperty updateRP = RoleUpdate.GetComponent<UIUpdateRoleProperty>();
        if (updateRP != null)
        {
            TweenPosition tp = updateRP.tp;
            //反光效果清零
            updateRP.LeftWheel1.GetComponent<RotateObj>().upTime = 0f;

            updateRP.LeftWheel2.GetComponent<RotateObj>().upTime = 0f;

            updateRP.RightWheel1.GetComponent<RotateObj>().upTime = 0f;

            updateRP.RightWheel2.GetComponent<RotateObj>().upTime = 0f;

            updateRP.leftplane.GetComponent<MoveUV>().upTime = 0f;
            updateRP.rightplane.GetComponent<MoveUV>().upTime = 0f;

            // The panel is flushed with zeroed upTime values before its entry tween starts.
            updateRP.FlushAll();


            if (tp != null)
            {
                tp.PlayForward();
            }
        }
    }
    //点击item界面
    public void onClickToItemPanel(GameObject obj)
    {
        // Another piece clicked while the item panel shows switches it; any other open panel
        // blocks the click, as in the other handlers.
        if (IsAnotherPanelShow() && !(UIItemDescription.instance != null && UIItemDescription.instance.gameObject.activeSelf))
        {
            return;
        }
        // Same locked-hero tips panel as onClickToRoleUpdate.
        if (!LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            Debug.Log("当前主角未解锁，点击无效***");
            MusicManager.self.playButtonClick();
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1010); //显示下一层
            UITipShow tips = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tips.showIndex = 0;
            tips.FlushAll(tips.showIndex);

            return;
        }
        MusicManager.self.PlayDialogOut_In();
        LTUIManager.instance.ShowPanel("ItemClickToPanel", 1000); //显示下一层
        GameObject item = LTUIManager.instance.GetPanel("ItemClickToPanel");
        UIItemDescription itemup = item.GetComponent<UIItemDescription>();
        //角色item界面的切换
        if (itemup != null)
        {
            //反光效果清零
            itemup.LeftWheel1.GetComponent<RotateObj>().upTime = 0f;
            itemup.LeftWheel2.GetComponent<RotateObj>().upTime = 0f;

            itemup.RightWheel1.GetComponent<RotateObj>().upTime = 0f;
            itemup.RightWheel2.GetComponent<RotateObj>().upTime = 0f;


            itemup.leftplane.GetComponent<MoveUV>().upTime = 0f;
            itemup.rightplane.GetComponent<MoveUV>().upTime = 0f;

            TweenPosition tp = itemup.tp;
            //播放入场动画
            if (tp != null)
            {
                tp.PlayForward();
                Debug.Log("ToItemPanelClick:::\ttp.Reset");
            }

            // The slot is taken from the clicked button's name: the first digit 1 to 6 it
            // contains, so "Item3" gives ItemId 2. It must be set before FlushAll below.
            for (int id = 0; id < 6; id++)
            {
                if ((obj.gameObject.name).Contains("" + (id + 1)))
                {
                    itemup.ItemId = id;

                    break;
                }
            }
            itemup.FlushAll();
        }
    }
    //切换英雄
    #region switch the iterate hero
    void PreRole()
    {
        // PreRole and NextRole only forward to the arrow handlers, which play the click and check
        // the state themselves.
        onClickPlayLeft();

    }

    void NextRole()
    {
        onClickPlayRight();
    }


    /// <summary>
    /// Steps one hero left and wraps from hero 0 to the last hero. The click sound plays even when
    /// the state check then stops the move.
    /// </summary>
    void onClickPlayLeft()
    {
        MusicManager.self.playButtonClick();
        if (LTUIInterface.instance.getState() != UIconfig.GS_GAME_UPDATE_HERO)
        {
            return;
        }
        // For curRoleId 2 the voice id is 2 and hero 1 is selected: the voice id is the 1-based
        // number of the new hero.
        if (curRoleId > 0)
        {
			if(!lockitemClickplay){
				StartCoroutine(waitForMusic(curRoleId ));
			}

            StartCoroutine("SwitchToNextGroup", -1);
            updateItemClick(heroHeadsbtn[curRoleId - 1], curRoleId - 1);
        }
        else
        {
            // Wrap: curRoleId becomes RoleMax so that curRoleId - 1 selects the last hero and
            // voice RoleMax plays.
            curRoleId = UIconfig.RoleMax;
			if(!lockitemClickplay){
				StartCoroutine(waitForMusic(curRoleId ));
			}
            StartCoroutine("SwitchToNextGroup", -1);
            updateItemClick(heroHeadsbtn[curRoleId - 1], curRoleId - 1);
        }
    }
    void onClickPlayRight()
    {
        MusicManager.self.playButtonClick();
        if (LTUIInterface.instance.getState() != UIconfig.GS_GAME_UPDATE_HERO)
        {
            return;
        }
        // Steps one hero right: curRoleId + 2 is the 1-based number of the next hero, so hero 1
        // plays voice 3 and selects hero 2.
        if (curRoleId < UIconfig.RoleMax - 1)
        {
			if(!lockitemClickplay){
				StartCoroutine(waitForMusic(curRoleId + 2));
			}
            StartCoroutine("SwitchToNextGroup", 1);
            updateItemClick(heroHeadsbtn[curRoleId + 1], curRoleId + 1);
        }
        else
        {
            // Wrap: -1 makes curRoleId + 1 select hero 0 and curRoleId + 2 play voice 1.
            curRoleId = -1;
			if(!lockitemClickplay){
				StartCoroutine(waitForMusic(curRoleId + 2));
			}
            StartCoroutine("SwitchToNextGroup", 1);
            updateItemClick(heroHeadsbtn[curRoleId + 1], curRoleId + 1);
        }

    }

    /// <summary>
    /// Moves the grid by addnum groups, clamping at 0 and MaxGroup. At a bound curGroupId is
    /// clamped and the grid stays; otherwise SwitchToSetGroup runs with the target group.
    /// </summary>
    public IEnumerator SwitchToNextGroup(int addnum)
    {
        // Only a step that points past a bound is stopped; addnum 0 always falls through to the
        // else branch and re-applies the current group.
        if ((curGroupId >= MaxGroup && addnum > 0) || (curGroupId <= 0 && addnum < 0))
        {
            if (curGroupId >= MaxGroup) { curGroupId = MaxGroup; }
            else { curGroupId = 0; }
            yield return new WaitForSeconds(0.001f);
        }
        else
        {
            // Started by name, so the target group is passed as its single argument.
            StartCoroutine("SwitchToSetGroup", addnum + curGroupId);
        }
        // islock is cleared in both branches.
        islock = false;
    }

    /// <summary>
    /// Sets curGroupId first, then tweens the grid left by one cell width per group from its
    /// starting position.
    /// </summary>
    public IEnumerator SwitchToSetGroup(int setnum)
    {
        curGroupId = setnum;
        // For example origin x of 0, cellWidth 100 and group 2 gives a target x of -200.
        float ToPX = gridReginalPosition.x - setnum * ItemGrid.cellWidth;
        float Py = gridReginalPosition.y;
        float Pz = gridReginalPosition.z;

        // A 0.03 s tween; the coroutine then waits 0.05 s, a little longer than the tween.
        TweenPosition.Begin(ItemGrid.gameObject, 0.03f,new Vector3(ToPX, Py, Pz));
        yield return new WaitForSeconds(0.05f);
    }
    #endregion

    /// <summary>
    /// Central selection path used by Start, the arrows and the head buttons. It sets curRoleId,
    /// stores it with LTUIInterface, updates the icon, lock, price and level panel, then calls
    /// FlushAll.
    /// </summary>
    public void updateItemClick(GameObject obj, int roleId)
    {

        // A null obj is only logged; the method carries on.
        if (obj == null)
        {
            Debug.Log("CurrentOBJ is null!!");
        }
        curRoleId = roleId;
        LTUIInterface.instance.setHeroId(curRoleId);

        UpdateItemProperty();
        roleIcon.spriteName = UIconfig.IconName[roleId];

        if (StartManager.self != null)
        {
            StartManager.self.ChangePlayer();
        }
        // Locked hero: lock icon and its own price shown, level panel hidden and all markers
        // cleared through setGantanhao(-1, -1).
        if (!LTUIInterface.instance.isCurHeroUnlock(roleId))
        {
            if (obj.name != "Item0")
            {
                obj.transform.FindChild("lock").gameObject.SetActive(true);
            }

            //========================================================================================

            start_buyhero.spriteName = "open_hero";
            for (int i = 0; i < UIconfig.RoleMax; i++)
            {
                if (i == roleId)
                {
                        heroPrice[i].SetActive(true);
                }
                else
                {
                        heroPrice[i].SetActive(false);
                }
            }
            //========================================================================================
            if (levelMore.gameObject.activeSelf)
            {
                levelMore.gameObject.SetActive(false);
            }

            // Indexes levelMoreTextrue by level without the level limit used in
            // UpdateRoleProP_dataLeftBottom.
            int level = LTUIInterface.instance.getHeroLevel(roleId);
            levelMore.renderer.material.mainTexture = levelMoreTextrue[level];

            roleLock.gameObject.SetActive(true);
            roleAdd.gameObject.SetActive(false);
            setGantanhao(-1, -1);
        }
        else
        {
            start_buyhero.spriteName = "game_start";
            if (obj.name != "Item0")
            {
                obj.transform.FindChild("lock").gameObject.SetActive(false);
            }

            for (int i = 0; i < UIconfig.RoleMax; i++)
            {
                    heroPrice[i].SetActive(false);
            }

            if (!levelMore.gameObject.activeSelf)
            {
                levelMore.gameObject.SetActive(true);
            }

            roleLock.gameObject.SetActive(false);
            roleAdd.gameObject.SetActive(true);
        }
        // FlushAll repeats most of the lock and price state set above and adds items, stats,
        // skills and effects.
        FlushAll();
    }

    //点击item的切换
	IEnumerator waitForMusic(int musicID){
		// Plays the hero voice, then after 2.3 s clears both click locks so the next voice can
		// play.
		MusicManager.self.PlayPlayerChoose(musicID);

		yield return new WaitForSeconds(2.3f);
        lockitemClickplay = false;
		lockitemClick = false;
	}

    /// <summary>
    /// Each head button selects a fixed hero index. The voice plays when no voice lock is set;
    /// clicking a hero with a different voice id clears the lock first, so switching heroes always
    /// replays a voice. The selection itself runs on every click.
    /// </summary>
    public void onItem1Click(GameObject obj)
    {

        if (IsAnotherPanelShow())
        {
            return;
        }
        // heromusicid remembers the last voice id, so a repeat click on the same hero within 2.3 s
        // selects it again without replaying the voice.
        if (heromusicid != 1)
        {
            heromusicid = 1;
            lockitemClick = false;
        }
		if(!lockitemClick)
        {
            lockitemClick = true;  //播放完声音之后，才可以继续点击
			StartCoroutine(waitForMusic(1));
		}
        updateItemClick(obj, 0);

    }
    public void onItem2Click(GameObject obj)
    {
        if (IsAnotherPanelShow())
        {
            return;
        }
        if (heromusicid != 2)
        {
            heromusicid = 2;
            lockitemClick = false;
        }
        if (!lockitemClick)
        {
            lockitemClick = true;  //播放完声音之后，才可以继续点击
			StartCoroutine(waitForMusic(2));
		}
        updateItemClick(obj, 1);

    }
    public void onItem3Click(GameObject obj)
    {
        if (IsAnotherPanelShow())
        {
            return;
        }
        if(heromusicid != 3)
        {
            heromusicid = 3;
            lockitemClick = false;
        }
        if (!lockitemClick)
        {
            lockitemClick = true;  //播放完声音之后，才可以继续点击
			StartCoroutine(waitForMusic(3));
		}
        updateItemClick(obj, 2);

    }
    public void onItem4Click(GameObject obj)
    {
        if (IsAnotherPanelShow())
        {
            return;
        }
        if (heromusicid != 4)
        {
            heromusicid = 4;
            lockitemClick = false;
        }
        if (!lockitemClick)
        {
            lockitemClick = true;  //播放完声音之后，才可以继续点击
			StartCoroutine(waitForMusic(4));
		}
        updateItemClick(obj, 3);

    }
    public void onItem5Click(GameObject obj)
    {
        if (IsAnotherPanelShow())
        {
            return;
        }
        // This handler uses voice id 1 for hero index 4, the same id as onItem1Click, so switching
        // between the two does not clear the lock.
        if (heromusicid != 1)
        {
            heromusicid = 1;
            lockitemClick = false;
        }
        if (!lockitemClick)
        {
            lockitemClick = true;  //播放完声音之后，才可以继续点击
			StartCoroutine(waitForMusic(1));
		}
        updateItemClick(obj, 4);

    }

    /// <summary>
    /// Empty; updateItemClick calls it before anything else is redrawn.
    /// </summary>
    private void UpdateItemProperty()
    {

    }
    #endregion

    #region Add Coins
    /// <summary>
    /// Each click adds a fixed 500 coins; onClickAddDiamont adds 500 diamonds the same way.
    /// </summary>
    public void onClickAddMoney()
    {
        LTUIInterface.instance.addHeroCoins(500);
        Debug.Log("onClickAddCoins_" + 500);
    }

    public void onClickAddDiamont()
    {
        LTUIInterface.instance.addHeroDiamonts(500);
        Debug.Log("onClickAddDiamont_" + 500);
    }
    /// <summary>
    /// Opens the shop panel and marks the hero screen as its origin before playing the entry tween.
    /// </summary>
    public void onClickShop()
    {
        if (IsAnotherPanelShow())
        {
            return;
        }
        MusicManager.self.PlayDialogOut_In();
        LTUIManager.instance.ShowPanel("GameRunShopPanel", 1000); //显示下一层
        GameObject shopPanle = LTUIManager.instance.GetPanel("GameRunShopPanel");
        UIGameRunShop drs = shopPanle.GetComponent<UIGameRunShop>();
        // comefromWhere is written before the null check on drs.
        drs.comefromWhere = "heropanel";
        if (drs != null)
        {
            TweenPosition tp = drs.tp;
            tp.PlayForward();
        }
    }
    #endregion

    #region Skill Icon
    /// <summary>
    /// Skill slot 0: a locked hero gets tips panel 0, an empty slot gets tips panel 6, otherwise
    /// the slot's marker is hidden and ConditionDecide picks the panel from the slot's background
    /// sprite.
    /// </summary>
    public void onSkill1(GameObject obj)
    {
        if (IsAnotherPanelShow())
        {
            return;
        }

        // Same locked-hero tips panel as the other click handlers.
        if (!LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            Debug.Log("当前主角未解锁，点击无效***");
            MusicManager.self.playButtonClick();
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1010); //显示下一层
            UITipShow tips = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tips.showIndex = 0;
            tips.FlushAll(tips.showIndex);

            return;
        }

        if (LTUIInterface.instance.getHeroSkillType(curRoleId, 0) == UISkillType.Skill_null)
        {
            MusicManager.self.playButtonClick();
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1010); //显示下一层
            UITipShow tips = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tips.showIndex = 6;
            tips.FlushAll(tips.showIndex);

            return;
        }

        MusicManager.self.PlayDialogOut_In();
        GameObject SkillBG = obj.transform.FindChild("Background").gameObject;
        UISprite uisp = SkillBG.GetComponent<UISprite>();
        skillgantanhao[0].gameObject.SetActive(false);//===============获取scprit

        ConditionDecide(uisp, 0);
    }

    /// <summary>
    /// Same as onSkill1 for slot 1, except that a locked hero only gets the click sound and no tips
    /// panel.
    /// </summary>
    public void onSkill2(GameObject obj)
    {
        if (IsAnotherPanelShow())
        {
            return;
        }
        if (!LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            Debug.Log("当前主角未解锁，点击无效***");
            MusicManager.self.playButtonClick();
            return;
        }
        if (LTUIInterface.instance.getHeroSkillType(curRoleId, 1) == UISkillType.Skill_null)
        {
            MusicManager.self.playButtonClick();
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1010); //显示下一层
            UITipShow tips = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tips.showIndex = 6;
            tips.FlushAll(tips.showIndex);

            return;
        }
        MusicManager.self.PlayDialogOut_In();
        GameObject SkillBG = obj.transform.FindChild("Background").gameObject;
        UISprite uisp = SkillBG.GetComponent<UISprite>();
        skillgantanhao[1].gameObject.SetActive(false);//===============获取scprit
        ConditionDecide(uisp, 1);
    }
    /// <summary>
    /// A sprite that is neither of the current hero's two own skill icons opens the description
    /// panel, choosing index 2 or 3 for "skillall" sprites and 4 or 5 otherwise by the last
    /// character. The hero's own icons open the upgrade panel.
    /// </summary>
    void ConditionDecide(UISprite bg, int clickToIndex)
    {
        // For example a sprite named "skillall1" gives index 2, and any other non-own name ending
        // in "1" gives index 4.
        if (!bg.spriteName.Equals(UIconfig.skillIcon[curRoleId, 0]) && !bg.spriteName.Equals(UIconfig.skillIcon[curRoleId, 1]))
        {
            if (bg.spriteName.StartsWith("skillall"))
            {
                if (bg.spriteName.EndsWith("1"))
                {
                    onClicktoSkillPanel(2);
                }
                else
                {
                    onClicktoSkillPanel(3);
                }
            }
            else
            {
                if (bg.spriteName.EndsWith("1"))
                {
                    onClicktoSkillPanel(4);
                }
                else
                {
                    onClicktoSkillPanel(5);
                }
            }
            // onClicktoSkillPanel has already flushed this panel, so these fields are set
            // afterwards and the FlushAll at the end redraws with them.
            UISkillItemDescription uisid = LTUIManager.instance.GetPanel("SkillClickToPanel").GetComponent<UISkillItemDescription>();
            uisid.clicktoskillIndex = clickToIndex;
            uisid.Icon_heroid = -1;//-1加默认值
            // Icon_heroid is the first hero whose 1-based number begins the slot's sprite name;
            // with no match it falls back to curRoleId.
            for (int i = 0; i < UIconfig.RoleMax; i++)
            {
                if (skillbtn[clickToIndex].transform.FindChild("Background").GetComponent<UISprite>().spriteName.StartsWith("" + (i + 1)))
                {
                    uisid.Icon_heroid = i;
                    break;
                }
            }
            if (uisid.Icon_heroid == -1)
            {
                uisid.Icon_heroid = curRoleId;
            }


            uisid.FlushAll();
        }
        else
        {
            // Called first with the clicked slot, then again with 0 or 1 for the icon that
            // matched.
            onClicktoSkillPanel(clickToIndex);
            if (bg.spriteName.Equals(UIconfig.skillIcon[curRoleId, 0]))
            {
                onClicktoSkillPanel(0);
            }
            else
            {
                onClicktoSkillPanel(1);
            }
        }
    }

    /// <summary>
    /// Indices 2 and up open the skill description panel, 0 and 1 the skill upgrade panel. Nothing
    /// opens while another panel is active.
    /// </summary>
    public void onClicktoSkillPanel(int skillIndex)
    {
        if (IsAnotherPanelShow())
        {
            return;
        }

        Debug.Log("onClicktoSkillPanel");
        // skillId mapping: 2 stays 2, 3 stays 3, 4 becomes 0 and 5 becomes 1.
        if (skillIndex >= 2) //跳到技能描述面板，4 5技能描述
        {
            LTUIManager.instance.ShowPanel("SkillClickToPanel", 1000); //显示下一层
            GameObject skillClickToPanel = LTUIManager.instance.GetPanel("SkillClickToPanel");
            UISkillItemDescription skillItemDescription = skillClickToPanel.GetComponent<UISkillItemDescription>();

            // skillId is assigned before the null check on skillItemDescription.
            if (skillIndex >= 4)
            {
                skillItemDescription.skillId = skillIndex - 4;
            }
            else
            {
                skillItemDescription.skillId = skillIndex;
            }
            if (skillItemDescription != null)
            {
                skillItemDescription.FlushAll();
                TweenPosition tp = skillItemDescription.tp;
                //反光效果清零
                skillItemDescription.LeftWheel1.GetComponent<RotateObj>().upTime = 0f;
                skillItemDescription.LeftWheel2.GetComponent<RotateObj>().upTime = 0f;
                skillItemDescription.RightWheel1.GetComponent<RotateObj>().upTime = 0f;
                skillItemDescription.RightWheel2.GetComponent<RotateObj>().upTime = 0f;

                skillItemDescription.leftplane.GetComponent<MoveUV>().upTime = 0f;
                skillItemDescription.rightplane.GetComponent<MoveUV>().upTime = 0f;
                Debug.Log("onClicktoSkillPanel:::reset!!!");
                if (tp != null)
                {
                    tp.PlayForward();
                    Debug.Log("onClicktoSkillPanel:::\ttp.Reset");
                }
            }
        }
        else       //否则跳到技能升级面板，0 1技能
        {
            // The upgrade panel is told which slot, 0 or 1, to upgrade before it is flushed.
            LTUIManager.instance.ShowPanel("SkillUpdatePanel", 1000); //显示下一层

            GameObject skillupdatePanel = LTUIManager.instance.GetPanel("SkillUpdatePanel");
            UISkillUpdateProperty skillupdate = skillupdatePanel.GetComponent<UISkillUpdateProperty>();
            skillupdate.skillUpdateIndex = skillIndex;
            if (skillupdate != null)
            {
                skillupdate.FlushAll();
                TweenPosition tp = skillupdate.tp;
                //反光效果清零
                skillupdate.LeftWheel1.GetComponent<RotateObj>().upTime = 0f;
                skillupdate.LeftWheel2.GetComponent<RotateObj>().upTime = 0f;
                skillupdate.RightWheel1.GetComponent<RotateObj>().upTime = 0f;
                skillupdate.RightWheel2.GetComponent<RotateObj>().upTime = 0f;

                skillupdate.leftplane.GetComponent<MoveUV>().upTime = 0f;
                skillupdate.rightplane.GetComponent<MoveUV>().upTime = 0f;

                if (tp != null)
                {
                    tp.PlayForward();
                }
            }
        }
    }
    //设置干摊号
    public void ConditionToGantanhao()
    {

        // Picks one marker: none for a locked hero; the role marker below level 4; otherwise skill
        // slot 0 when its level is 0 or 1, else slot 1 under the same rule. If no rule applies,
        // setGantanhao is not called and the markers keep their previous state.
        if (!LTUIInterface.instance.isCurHeroUnlock(curRoleId))
        {
            setGantanhao(-1, -1);
            return;
        }
        int index = -1;

        if (index == -1)
        {
            if (LTUIInterface.instance.getHeroLevel(curRoleId) < 4)
            {
                setGantanhao(1, 0);
            }
            else
            {
                // The range check means levels from 2 on, and -1, give no skill marker.
                if (LTUIInterface.instance.getHeroSkillLevel(curRoleId, 0) > -1 && LTUIInterface.instance.getHeroSkillLevel(curRoleId, 0) < 2)
                {

                    setGantanhao(2, 0);
                }
                else
                {
                    if (LTUIInterface.instance.getHeroSkillLevel(curRoleId, 1) > -1 && LTUIInterface.instance.getHeroSkillLevel(curRoleId, 1) < 2)
                    {
                        setGantanhao(2, 1);
                    }
                }
            }
        }
    }
    //设置干摊号，第一个参数确定属于血槽府主角还是技能部分,第二个参数确定是哪个技能还是item的编号
    private void setGantanhao(int type, int index)
    {
        // Type 1 shows the role marker and its effect and hides all skill and item markers. Type 2
        // shows one skill marker, clamping index 2 or more to 1. Types 3 and -1 hide skill and
        // role markers but leave the six item markers as they are.
        gantanhaoIndex = type;
        switch (type)
        {
            case 1:
                {

                    rolegantanhao.SetActive(true);
                    Roleguangxiao.gameObject.SetActive(true);
                    for (int i = 0; i < 2; i++)
                    {
                        skillgantanhao[i].gameObject.SetActive(false);
                    }
                    for (int i = 0; i < 6; i++)
                    {
                        gantanhao[i].gameObject.SetActive(false);
                    }
                    break;
                }
            case 2:
                // For example setGantanhao(2, 5) shows skillgantanhao[1].
                if (index >= 2)
                    index = 1;

                for (int i = 0; i < 2; i++)
                {
                    if (i == index)
                    {
                        skillgantanhao[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        skillgantanhao[i].gameObject.SetActive(false);
                    }

                }

                rolegantanhao.SetActive(false);
                Roleguangxiao.gameObject.SetActive(false);
                break;
            // Types 3 and -1 do the same thing; only type 1 touches the item markers.
            case 3:
                for (int i = 0; i < 2; i++)
                {
                    skillgantanhao[i].gameObject.SetActive(false);
                }
                rolegantanhao.SetActive(false);
                Roleguangxiao.gameObject.SetActive(false);
                break;
            case -1:
                for (int i = 0; i < 2; i++)
                {
                    skillgantanhao[i].gameObject.SetActive(false);
                }
                rolegantanhao.SetActive(false);
                Roleguangxiao.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
    #endregion
    //解锁英雄时，接口调用
    public void FlushHeroUNlock()
    {
        // Redraws the price tags and the six mission slots after a hero is unlocked, by the same
        // steps as UpdateMiddleItemData, including opening the next mission after a completed one.
        int level = LTUIInterface.instance.getHeroLevel(curRoleId);

        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
                heroPrice[i].SetActive(false);
        }
        // Same mission loop, sprite names and award-flag check as UpdateMiddleItemData.
        for (int i = 0; i < 6; i++)
        {
            UIStateSet temp_state = LTUIInterface.instance.getMissionState(curRoleId, i);
            string text = null;
            if (temp_state == UIStateSet.Complete)
            {
                if (i != 5)
                {
                    if (LTUIInterface.instance.getMissionState(curRoleId, (i + 1)) == UIStateSet.Init)
                    {
                        LTUIInterface.instance.setcurMission(curRoleId, (i + 1), 0, 0);
                        LTUIInterface.instance.setcurMission(curRoleId, (i + 1), 1, 0);

                        LTUIInterface.instance.setMissionState(curRoleId, (i + 1), UIStateSet.Open);
                    }
                }

                text = curRoleId + "item" + (i + 1);
            }
            else
            {
                text = curRoleId + "item" + (i + 1) + "_close";
            }
            UISprite uisp = ItemAll[i].transform.FindChild("Background").GetComponent<UISprite>();
            if (!uisp.spriteName.Equals(text))
            {
                uisp.spriteName = text;
            }

            GameObject tipsObj = ItemAll[i].transform.FindChild("tips").gameObject;

            if (temp_state == UIStateSet.Complete)
            {
                int hasgetAward = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("hasgetAward" + curRoleId + "_" + i), MD5Code.Encode("" + 0))));
                if (hasgetAward == 1)
                {
                    tipsObj.SetActive(false);

                }
                else
                {
                    tipsObj.SetActive(true);
                }
            }
            else
            {
                tipsObj.SetActive(false);
            }
        }

    }

    //返回该角色的音效是否已加载
    private int getRoleSoundsIsLoaded()
    {
        // Reads the hero's sound flag from PlayerPrefs; a missing key counts as 0. int.Parse
        // throws if the decoded text is not a number.
        return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("rolesounds_" + curRoleId), MD5Code.Encode("" + 0))));
    }

    //设置该角色音效的加载状态
    public void setRoleSoundsLoaded(int roleID, int loaded)
    {
        // Writes the flag in the same encoded form that getRoleSoundsIsLoaded reads.
        PlayerPrefs.SetString(MD5Code.Encode("rolesounds_" + roleID), MD5Code.Encode("" + loaded));
    }

    //下载音效资源
    public void DownLoad()
    {

        // A flag of 1 means the sounds are already there and nothing is downloaded.
        int bool_loaded = getRoleSoundsIsLoaded();

        if (bool_loaded == 1)
        {
            Debug.Log("the current role Sounds has already been loaded!!!");
            return;
        }

        // The new GameObject only carries the NetLoader for this request; the loaded data goes to
        // HeroSoundsControls.self.SoundsLoadCallback.
        GameObject obj = new GameObject();
        NetLoader loader = obj.AddComponent<NetLoader>();

        // The bundle name contains the role and the current flag, for example "RoleSounds2_0" for
        // role 2 when the flag is 0.
        loader.getModel("RoleSounds" + curRoleId + "_" + bool_loaded,modleVersion,HeroSoundsControls.self.SoundsLoadCallback);

    }


    /// <summary>
    /// True while any of the five sub-panels exists and is active. The click handlers use it so
    /// that only one panel opens at a time.
    /// </summary>
    public bool IsAnotherPanelShow()
    {
        if (UIItemDescription.instance != null && UIItemDescription.instance.gameObject.activeSelf
            || UIUpdateRoleProperty.instance != null && UIUpdateRoleProperty.instance.gameObject.activeSelf
            || UISkillItemDescription.instance != null && UISkillItemDescription.instance.gameObject.activeSelf
            || UISkillUpdateProperty.instance != null && UISkillUpdateProperty.instance.gameObject.activeSelf
            || UIGameRunShop.instance != null && UIGameRunShop.instance.gameObject.activeSelf)
        {
            return true;
        }

        return false;
    }
}
