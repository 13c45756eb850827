/*
 * Serves as the shared hub between UI panels, gameplay objects (Player.self, ItemsFactory,
 * SkillManager) and saved progress. Currencies, hero levels, unlocks, skill slots, mission states
 * and stat overrides live in PlayerPrefs. Both the key and the decimal value pass through
 * MD5Code.Encode and are read back with Decode and int.Parse, and each getter supplies its own
 * default. Purchases first try CostCurrency with saved coins or diamonds, else start a
 * PaymentManager charge whose result returns through OnPaymentSuccess or OnPaymentFailed. Most
 * other fields are unsaved per-run flags and positions that gameplay sets and UI polls. Awake must
 * run first: it sets instance and loads saved overrides into UIconfig tables.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// A second copy in a loaded scene would take over instance when its Awake runs. Every caller of
/// LTUIInterface.instance would then reach the newer object and its separate in-memory fields.
/// </summary>
public class LTUIInterface : MonoBehaviour {

    /// <summary>
    /// Null until Awake runs. Other scripts reach the hub only through this static, and code inside
    /// this class also goes through it, as in instance.getState().
    /// </summary>
    public static LTUIInterface instance;
    /// <summary>
    /// Aliases for UIconfig state codes. StartGame and NewGame hold the same value, so they cannot
    /// appear as separate case labels in one switch, and a state check cannot tell them apart.
    /// </summary>
    public static class UIState
    {
        public const int Item = UIconfig.GS_GAME_UPDATE_HERO_ITEM;
        public const int UpdateHero = UIconfig.GS_GAME_UPDATE_HERO;
        public const int About = UIconfig.GS_GAME_ABOUT;
        public const int Help = UIconfig.GS_GAME_HELP;
        public const int StartGame = UIconfig.GS_GAME_MAINMENU;
        public const int NewGame = UIconfig.GS_GAME_MAINMENU;
    }
    /// <summary>
    /// Every member resolves to GS_GAME_RUN, so the level names are aliases for a single value.
    /// Comparing or switching on them cannot distinguish one level from another.
    /// </summary>
    public enum InventoryState
    {
        trainingChallenge = UIconfig.GS_GAME_RUN,
        firstLevel = trainingChallenge,
        secondLevel = trainingChallenge,
        Endless = trainingChallenge,
        DragonLevel = trainingChallenge,
        TroolLevel = trainingChallenge,
        BatLevel = trainingChallenge
    }

    //当前货币类型
    [HideInInspector]
    public UICurrencyType curItemType;

    // 货币变量
    private int distance;
    /// <summary>
    /// Per-run values kept only in memory by setDistance, setScore and setKillNumber. Nothing here
    /// writes them to PlayerPrefs, so they start over whenever this object is recreated.
    /// </summary>
    private float score;
    private int coin;
    private int EnemykillValue;

    // 检测静音变量
    public bool IsSoundOn;

    // 游戏武将变量
    public const int MaxLevel = 4;
    /// <summary>
    /// Hero levels are clamped to 0 through MaxLevel (4). Skill levels run from -1, the default
    /// that means no level saved, up to MaxSkillLevel (2).
    /// </summary>
    public const int MaxSkillLevel = 2;
    /// <summary>
    /// Scratch fields overwritten by the level and skill getters and setters below. Each holds only
    /// the last value read or written, for whichever hero and slot that call used.
    /// </summary>
    private int heroLevel;
    private int heroskillLevel;
    private int heroskillType;
    /// <summary>
    /// A skill slot is saved as its position in this array: SetHeroSkillType stores the index and
    /// getHeroSkillType reads skilltype[index]. Reordering or inserting entries changes what
    /// existing saves load as. Index 0 is Skill_null, which a never-saved slot also maps to.
    /// </summary>
    [HideInInspector]
    public UISkillType[] skilltype = new UISkillType[]{UISkillType.Skill_null ,UISkillType.Lightning_Storm,UISkillType.Fire_Storm
                                                    ,UISkillType.Whirl_Wind,UISkillType.Shadow_Step,UISkillType.Frost_Nova
                                                    ,UISkillType.Magic_Shield, UISkillType.Snow_Ball,UISkillType.Nature_help
                                                    ,UISkillType.Evil_change, UISkillType.Evil_skill,UISkillType.Specific_1, UISkillType.Specific_2};

    //游戏状态值，游戏之前的状态值
    private int GameState;
    /// <summary>
    /// setState copies GameState here before overwriting it, so getPreState returns the state that
    /// was active just before the latest setState call.
    /// </summary>
    private int GamePreState;

    //游戏是否暂停值
    private bool isGamePause;

    // 释放资源锁
    private AsyncOperation async = null;

    public int payRoleId;

    // 检测是否开始付费或者付费成功
    private bool paymentstartOrOnresult = false;

    //  需要飘字变量
    private bool needDriftWords = false;

    // 连击变量---出现指向combotimes脚本
    private bool combonow = false;
    /// <summary>
    /// The combo count and effect object are mirrored here so UI code outside the run can read them
    /// through getComboValue and operateEffectionObj.
    /// </summary>
    private int comboValue =  0;
    private GameObject effection;

    //检测角色是否受伤死亡
    private bool ishurt;

    private bool boomtime;
    
    // 是否是爆炸时间
    private bool isBombCoinTime = false;
    /// <summary>
    /// Each timed popup uses a flag plus a world position. Gameplay sets both and UI reads both;
    /// the position keeps its last value after the flag is cleared.
    /// </summary>
    private Vector3 coinposition = Vector3.zero; 
     
    // 判断是否是镖血时间
    private bool isBiaoXueTime = false;
    private Vector3 biaoxueposition = Vector3.zero;
    
    // 判断是不是技能视频卡顿显示---
    private bool isSkillshowtime = false;
    private Vector3 skillzhakai = Vector3.zero;
    /// <summary>
    /// Stored inverted: setSkillNone(true) makes this false and setSkillNone(false) makes it true.
    /// getSkillNone returns the field as is, so after setSkillNone(false) it answers true.
    /// </summary>
    private bool isSkillthere = false;

    // 判断是否是宝箱时间
    private bool isBaoxiangTime = false;
    private Vector3 Baoxiang_position = Vector3.zero;

    //检测死亡掉血值
    private int DropHpValue;

    //检测死亡掉血动画应该出现的位置
    private Vector3 HpDropP;

    // 检测敌人死亡事件----
    private int DiedAddValue;

    // 判断是否显示小地图
    private UILittleMapState showLittleMap;

    // 装备加血值
    private int[] EquipOnAddroleHp = new int[4];

    // 是否一击必杀模式
    private bool YiJiBiSha = false;
    /// <summary>
    /// Flag and position for the one-hit-kill popup, written through SetYiJiBiSha and
    /// SetYJBSPosition and read back unchanged.
    /// </summary>
    private Vector3 YJBS_P = Vector3.zero;

    //一击必杀弹起的picture选中状态
    private int xialaKuangIndex = -1;
    /// <summary>
    /// These UI index markers start at -1 and change only through their setters. setXiaLaKuang
    /// stores an enum value minus one.
    /// </summary>
    private int LeftButtonIndex = -1;
    //出现tips 的情况
    private int tipsIndex = -1;
    //出现游戏教学的情况
    private int GameInstructIndex = -1;

    //追击模式的距离
    private int ChaseAfterdistance = 100;

    //天杀将至的出现时间
    private float ReadyTime = 2.0f;

    /// <summary>
    /// Warning and ready-attack flags are plain switches toggled by other scripts. ReadyTime (2
    /// seconds) is only stored and returned by this class.
    /// </summary>
    private bool warningTime = false;
    private bool ReadyAttackTime = false;

    //报错提醒
    private bool LevelUpWarning = false;
    /// <summary>
    /// Duration for the level warning, returned by getWarningTime. This class stores the value but
    /// never counts it down.
    /// </summary>
    private float LevelUpWarningTime = 2.0f;

    //记录武将检测加血成就完成
    private int addHp;

    //获得系统提示的记录值
    private int SystemIndex = -1;

    // 记录道具的index
    private int[] toolsIndex = new int[5]{-1,-1,-1,-1,-1};

    //检测加血值出现的位置
    private Vector3 HpShowPosition = Vector3.zero;

    // ----------------任务Start-------------
    private int[,,] heromission = new int[,,]{
        {{1000,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1}},{{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1}},{{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1}},
        {{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1},{-1,-1}}};

    // 任务完成值的判断
    private int MissionID = 1;
    /// <summary>
    /// Mission end and failure flags for the current run, set by other scripts and read back
    /// unchanged.
    /// </summary>
    private bool isEnd = false;
    private bool isFailed = false;
    //任务种类对应相应的值
	public const int GameMission_Enemies = 1;
    /// <summary>
    /// Public mission kind codes 1 to 5 for other scripts. They are separate from the missionType
    /// enum that getCurrentMissionTypeValue switches on.
    /// </summary>
    public const int GameMission_Enemies_Wolfes = 2;
    public const int GameMission_Enemies_Ghosts = 3;
    public const int GameMission_EnemiesTree = 4;
    public const int GameMission_Distance = 5;

    // 记录当前任务的完成数
    private int currentMissonValue = 0;
    // ----------------END-------------

    // 最大追击距离
    public static int MaxChaseAfterdistance = 100;

    /// <summary>
    /// Must run before any other code uses instance. The order matters: the unlock check writes
    /// PlayerPrefs before the Refresh calls read their overrides.
    /// </summary>
    void Awake()
    {
        // Set first so that setHeroUnlock, the Refresh methods called below and anything they
        // reach can already use instance.
        instance = this;

        // On every platform other than Android, all PlayerPrefs keys are deleted at start. Each
        // launch there begins from the getter defaults, for example 1000 coins and 10 diamonds.
        if (Application.platform != RuntimePlatform.Android)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }

        // A missing herolevel0 key reads as 0. On a fresh store hero 0 is therefore unlocked,
        // which writes its unlock flag and sets its saved level to 0.
        if (getHeroLevel(0) <= 0)
        {
            setHeroUnlock(0);
        }
        // Each Refresh call loads saved overrides into the static UIconfig tables. It uses the
        // current table value as the default for keys never written, so configured values survive.
        RefreshRoleAttack();
        RefreshRoleMaxHP();
        RefreshRoleSkillCost();
        RefreshRoleToolsTime();
    }

    //移动平台关于游戏按钮
    public string GetAboutInfo()
    {

        // Platform text is chosen by SDK checks in order and the first match returns. A build
        // matching none of the three gets the shared default text at the end.
        if (AldeniaManager.instance.aldeniaSDK.IsCM() || AldeniaManager.instance.aldeniaSDK.IsCMMM())
        {
            return "游戏名称：刀塔跑酷" +
                                 "\n游戏类型：动作跑酷"+
                                 "\n发行商：示例游戏工作室"+
                                 "\n\n客服电话：000-00000000" +
                                 "\nE-mail：service@studio.example";
        }
        else if (AldeniaManager.instance.aldeniaSDK.IsCU())
        {
            return "游戏名称：刀塔跑酷" +
                               "\n游戏类型：动作跑酷" +
                               "\n发行商：示例游戏工作室" +
                               "\n\n客服电话：000-00000000" +
                               "\nE-mail：service@studio.example" +
                               "\n\n免责声明：本游戏的版权归示例游戏工作室所有，游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，中国联通对此不承担任何法律责任。";
        }else if (AldeniaManager.instance.aldeniaSDK.IsCX())
        {
            return "游戏名称：刀塔跑酷" +
                               "\n游戏类型：动作跑酷" +
                               "\n发行商：示例游戏工作室" +
                               "\n\n客服电话：000-00000000" +
                               "\nE-mail：service@studio.example" +
                               "\n\n免责声明：本游戏的版权归示例游戏工作室所有,游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，炫彩公司对此不承担任何法律责任。";
        }

        // Fallback text returned when none of the three SDK checks matched.
        return "游戏名称：刀塔跑酷" +
                               "\n游戏类型：动作跑酷" +
                               "\n发行商：示例游戏工作室" +
                               "\n\n客服电话：000-00000000" +
                              "\nE-mail：service@studio.example";
    }

    //移动平台的帮助
    public string GetHelpInfo()
    {
        // Fixed help text for the mobile help screen; it is built in code, not read from data.
        return "    1.在障碍关卡，向左滑动屏幕，操控角色向左移动，向右滑动屏幕，操控角色向右移动。向上滑动，角色跳起，向下滑动，角色下滑；" +
              "\n\n    2.怪物关卡，在敌人身上滑动可攻击敌人，当敌人被击飞时，快速滑动敌人可获得更高的连击分数；" +
              "\n\n    3.请尽可能的跑得更远，击败更多的敌人，以获得更高的分数奖励；" +
              "\n\n    4.每个英雄均有自己的专属技能和专属装备，请尽一切努力获得它们。";
    }

    //------------------------------------------游戏数据读写------------------------------

    //--------------MissionState：任务状态值获得
    public UIStateSet getMissionState(int role, int EquipID)
    {
        // Reads the saved state of one hero's equipment mission: 0 when never written, 1 for open,
        // 2 for complete. A decoded value that is not an integer makes int.Parse throw a
        // FormatException.
        int state = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("MissionState_" + role + "_" + EquipID), MD5Code.Encode("" + 0 + ""))));
        // Hero 0's first equipment mission counts as open even when nothing was saved.
        if (role == 0 && EquipID == 0 && state == 0)
        {
            state = 1;
        }
        // Only 2 maps to Complete. A stored 0, 1 or any other number returns Open, so a state
        // saved as Close reads back as Open.
        switch (state)
        {
            case 1:
                return UIStateSet.Open;
            case 2:
                return UIStateSet.Complete;
        }
        return UIStateSet.Open;
    }

    //--------------MissionState：任务状态的设置
    public void setMissionState(int role, int EquipID, UIStateSet Completestate)
    {
        // Inverse of getMissionState's mapping: Open is 1, Complete is 2 and Close is 0. Any other
        // enum value keeps the initial 0.
        int state = 0;
        switch (Completestate)
        {
            case UIStateSet.Open:
                state = 1;
                break;
            case UIStateSet.Complete:
                state = 2;
                break;
            case UIStateSet.Close:
                state = 0;
                break;
        }

        PlayerPrefs.SetString(MD5Code.Encode("MissionState_" + role + "_" + EquipID), MD5Code.Encode("" + state + ""));
    }

    //  -----------------Change--------获得一个任务的根本方法
    public int getCurrentMissionNum(int heroID, int ItemId, string missionTypeName, int conditionIndex)
    {
        // Returns 0 for a locked hero. For an unlocked hero the value comes from the saved or live
        // source that getCurrentMissionTypeValue uses for the named mission type.
        int missionValue = 0;
        if (instance.isCurHeroUnlock(heroID))
        {
            // Looks up the missionType that UIMissionSystem associates with missionTypeName, so
            // this path needs UIMissionSystem.instance to exist.
            missionType type = UIMissionSystem.instance.getCurrentMissionType(missionTypeName);
            missionValue = getCurrentMissionTypeValue(heroID, type);
        }
        return missionValue;

    }
    //------------------------游戏界面更新相应的数据
    //------Euro :任务数据逐条添加---------
    public void addcurMission(int heroID, int ItemId, int conditionIndex,string missionTypeName)
    {
        // heromission is sized [4,6,2], so heroID must be 0 to 3, ItemId 0 to 5 and conditionIndex
        // 0 or 1, or the indexing throws. The slot is refreshed from the current mission value and
        // then saved one higher: a current value of 7 stores 8.
        heromission[heroID, ItemId, conditionIndex] = getCurrentMissionNum(heroID, ItemId, missionTypeName, conditionIndex);
        setcurMission(heroID, ItemId, conditionIndex, heromission[heroID, ItemId, conditionIndex] + 1);
    }
    public void setcurMission(int heroID, int ItemId, int conditionIndex, int missionvalue)
    {
        // Keeps the in-memory table and the saved key in step. The key joins the three indices
        // with underscores, for example heromission1_2_0.
        heromission[heroID, ItemId, conditionIndex] = missionvalue;
        PlayerPrefs.SetString(MD5Code.Encode("heromission" + heroID + "_" + ItemId + "_" + conditionIndex), MD5Code.Encode("" + missionvalue));

        Debug.Log("setcurMission:" + heroID + "_" + ItemId + "_" + conditionIndex + "Value:" + missionvalue);
    }
    // -----------------Chang-------获得任务需求的总数，---任务都是一条的-------------
    public int getMissionTotalNum(int mission_index)
    {
        // Reads the target from the mission table loaded by UIReadData. mission_index must be a
        // valid index into mission_cons.
        return UIReadData.instance.mission_cons[mission_index].mission_value;
    }

    //----------获得一个任务是否完成
    public bool isMissionComplete(int heroID, int ItemId, string missionTypeName, int conditionIndex)
    {
        // conditionIndex also indexes mission_cons for the target. A mission counts as complete
        // once its current value reaches that entry: 300 against a target of 300 is complete.
        return getCurrentMissionNum(heroID, ItemId, missionTypeName, conditionIndex) >= getMissionTotalNum(conditionIndex);
    }

    // 设置冒险者角色---------1,主角
    public void setHeroId(int roleID)
    {
        // Saves which hero is selected. getHeroId reads it back with 0 as the default, and the
        // purchase and level methods act on that hero.
        PlayerPrefs.SetString(MD5Code.Encode("HeroId"), MD5Code.Encode("" + roleID));
    }

   //--------------记录距离
    public void setDistance(int disvalue)
    {
        distance = disvalue;
    }

    //-------------记录分数的变动----
    public void setScore(float scorevalue)
    {
        score = scorevalue;
    }

    // 记录杀敌数------被PlayerAttribute调用
    public void setKillNumber(int killvalue)
    {
        EnemykillValue = killvalue;
    }

    // 设置得到钻石的值
    public void setHeroDiamonts(int diamonts)
    {
        // Turns an absolute target into a delta against the saved balance: with 30 saved,
        // setHeroDiamonts(50) adds 20. Because AddPlayerCurrency clamps at zero, a negative target
        // saves 0.
        AddPlayerCurrency(UICurrencyType.Diamond, diamonts - getHeroDiamonts());
    }

    // 获得英雄钻石
    public void addHeroDiamonts(int delta)
    {
        // Positive deltas add and negative ones spend, never going below zero; see
        // AddPlayerCurrency.
        AddPlayerCurrency(UICurrencyType.Diamond, delta);
    }


    // 设置武将的角色金钱
    public void setHeroCoins(int number)
    {
        // Uses the same delta approach as setHeroDiamonts. getHeroCoins may first create the coin
        // key, and that happens before the delta is worked out.
        AddPlayerCurrency(UICurrencyType.Coin, number - getHeroCoins());
    }

    // ------------增加英雄金币-----------
    public void addHeroCoins(int delta)
    {
        AddPlayerCurrency(UICurrencyType.Coin, delta);
    }

    //  ------------------获得英雄/技能的下一等级
    public int getHeroNextLevel(int heroId)
    {
        // A missing key reads as 0. The next level is the saved level plus one, capped at
        // MaxLevel: saved 0 gives 1, saved 3 gives 4, saved 4 stays 4. The read also overwrites
        // the heroLevel field.
        heroLevel = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("herolevel" + heroId), MD5Code.Encode("" + 0 + ""))));
        if (heroLevel == MaxLevel)
        {
            return MaxLevel;
        }
        return heroLevel + 1;
    }

    // ---------------------更改英雄/技能的升级
    public void addHeroLevel(int heroId, int delta)
    {
        // Reads, adds, clamps the top and saves. Saved 3 plus a delta of 4 gives 7, clamped to 4.
        // Only the upper end is clamped; a negative delta is saved as computed.
        heroLevel = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("herolevel" + heroId), MD5Code.Encode("" + 0 + ""))));
        heroLevel = heroLevel + delta;
        if (heroLevel >= MaxLevel)
        {
            heroLevel = MaxLevel;
        }
        PlayerPrefs.SetString(MD5Code.Encode("herolevel" + heroId), MD5Code.Encode("" + heroLevel));
    }

    // 直接用参数替换武将的等级
    public void setHeroLevel(int heroId, int level)
    {
        // Overwrites instead of adding; values above MaxLevel are saved as MaxLevel. setHeroUnlock
        // uses this to put a newly unlocked hero at level 0.
        heroLevel = level;
        if (heroLevel >= MaxLevel)
        {
            heroLevel = MaxLevel;
        }
        PlayerPrefs.SetString(MD5Code.Encode("herolevel" + heroId), MD5Code.Encode(heroLevel + ""));
    }

    // -----------------获得技能选择的下一阶级
    public int getHeroNextSkillLevel(int heroId, int skillIndex)
    {
        // Skill levels default to -1 when never saved, so an untouched slot's next level is 0. A
        // saved 1 gives 2, and a saved 2 stays at MaxSkillLevel.
        heroskillLevel = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroskillLevel" + heroId + "_" + skillIndex), MD5Code.Encode("" + -1 + ""))));
        if (MaxSkillLevel <= heroskillLevel)
        {
            return MaxSkillLevel;
        }
        return heroskillLevel + 1;
    }

    // 更改英雄技能的升级
    public void addHeroSkillLevel(int heroId, int delta, int skillIndex)
    {
        // Starts from getHeroSkillLevel, so a never-saved slot begins at -1. From -1, a delta of 1
        // saves 0 and a delta of 2 saves 1; from 1, any delta of 1 or more saves 2.
        heroskillLevel = getHeroSkillLevel(heroId, skillIndex);
        if (MaxSkillLevel <= heroskillLevel + delta)
        {
            heroskillLevel = MaxSkillLevel;

        }
        else
        {
            heroskillLevel += delta;
        }
        PlayerPrefs.SetString(MD5Code.Encode("heroskillLevel" + heroId + "_" + skillIndex), MD5Code.Encode("" + heroskillLevel + ""));
    }

    // 武将技能的改变
    public void SetHeroSkillLevel(int heroId, int skilllevel, int skillIndex)
    {
        // Overwrites directly, with only an upper clamp at MaxSkillLevel. The slot key combines
        // hero and skill index, as in heroskillLevel2_1.
        heroskillLevel = skilllevel;
        if (heroskillLevel >= MaxSkillLevel)
        {
            heroskillLevel = MaxSkillLevel;
        }
        PlayerPrefs.SetString(MD5Code.Encode("heroskillLevel" + heroId + "_" + skillIndex), MD5Code.Encode(heroskillLevel + ""));
    }

    // 更改英雄技能的封印---------------范围： 1~11
    public void SetHeroSkillType(int heroId, UISkillType type, int skillIndex)
    {
        // Finds the position of type in skilltype and saves that position rather than the enum
        // value, so the saved number follows the array order.
        for (int q = 0; q < skilltype.Length; q++)
        {
            if (type.Equals(skilltype[q]))
            {
                heroskillType = q;
                break;
            }
        }
        PlayerPrefs.SetString(MD5Code.Encode("heroskillType" + heroId + "_" + skillIndex), MD5Code.Encode(heroskillType + ""));
    }

//  ----------------------获得技能更新页面的刷新权---------
    public int getRefreshTime()
    {
        // Global skill refresh count, defaulting to 1 when never saved.
        return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("RefreshTime"), MD5Code.Encode("" + 1 + ""))));
    }
    
    //更改刷新技能的权限
    public void setRefreshTime(int times)
    {
        PlayerPrefs.SetString(MD5Code.Encode("RefreshTime"), MD5Code.Encode("" + times));
    }

//------------------------------刷新技能的权限------------------
    public int getHeroRefreshTime(int hero, int skillindex)
    {
        // Refresh count per hero and slot, defaulting to 0. Its key differs from the global one
        // only by the _hero_slot suffix.
        return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("RefreshTime_" + hero + "_" + skillindex), MD5Code.Encode("" + 0 + ""))));
    }
    public void setHeroRefreshTime(int hero, int skillindex, int times)
    {
        PlayerPrefs.SetString(MD5Code.Encode("RefreshTime_" + hero + "_" + skillindex), MD5Code.Encode("" + times));
    }

    // -------是否解锁
    public bool isCurHeroUnlock(int heroId)
    {
        // Hero 0 is always unlocked: each call rewrites its unlock flag and returns true without
        // reading it.
        if (heroId == 0)//初始角色，默认解锁
        {
            PlayerPrefs.SetString(MD5Code.Encode("heroUnlock" + heroId), MD5Code.Encode("" + 1 + ""));
            return true;
        }       
        // Other heroes count as unlocked only when the decoded flag is exactly the string "1".
        return MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroUnlock" + heroId), MD5Code.Encode("" + 0 + ""))).Equals("1");
    }

    // 解锁当前武将
    public void setHeroUnlock(int heroId)
    {
        // Unlocking also resets the hero's saved level to 0, replacing any level saved earlier.
        // Only heroes other than 0 trigger the item state refresh on the die-over screen.
        PlayerPrefs.SetString(MD5Code.Encode("heroUnlock" + heroId), MD5Code.Encode("" + 1 + ""));
        setHeroLevel(heroId, 0);
        if (heroId > 0)
        {
            UIGameDieOver.RefreshItemState();
        }
    }

    //-------------设置游戏的状态
    public void setState(int gamestate)
    {
        // Calling this twice with the same value leaves GamePreState equal to GameState, so the
        // earlier state is no longer available.
        GamePreState = GameState;
        GameState = gamestate;
    }
    // ----------获得之前的游戏状态值
    public int getPreState()
    {
        return GamePreState;
    }


    // 设置游戏暂停
    public void setGameRunPause(bool pauseGame)
    {
        // Only stored here. The payment handlers clear it once a tool gift or chase payment
        // resolves.
        isGamePause = pauseGame;
    }
    //  获得游戏暂停
    public bool getGamePauseState()
    {
        return isGamePause;
    }

    public bool isGameOver()
    {
        // Delegates to Player.self, so a player must exist in the scene.
        return Player.self.ShowFailDialog();
    }

    public void LoadGameScene()
    {
    }

    public void GotoMenuScene(String towhere)
    {
        // Runs as a coroutine on this object. The loading panel is shown before the scene load
        // starts, so it is visible while GetLevelLoadProgress is polled.
        StartCoroutine(LoadMenuScene(towhere));
    }

    IEnumerator LoadMenuScene(String towhere)
    {
        LTUIManager.instance.ShowPanel("LoadingGameResourcePanel", 0);
        // Keeps the AsyncOperation in async so GetLevelLoadProgress can report on it; the
        // coroutine resumes only after the load completes.
        async = Application.LoadLevelAsync("mainmenu");
        yield return async;
    }

    public float GetLevelLoadProgress()
    {
        // Valid only after GotoMenuScene has started a load; async is null until then.
        return async.progress;
    }


//=========================购买界面====================

    //----------------------叠加
    public void PayAddCurrency(UICurrencyType type, int values)
    {
        // Routes a purchase by currency type. Diamond and coin packs always go to real payment,
        // and only for the listed amounts. Tool purchases spend saved coins or diamonds first and
        // fall back to a currency pack charge when the balance is short.
        switch (type)
        {
            case UICurrencyType.Diamond:

                // Diamond amounts other than 20, 80, 120 and 240, and coin amounts other than 2000
                // and 6000, match no case and start no payment.
                switch (values)//key
                {
                    case 20:
                        PaymentManager.instance.StartPayment(ChargeID.AddDiamond20);
                        break; 
                    case 80:
                        PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                        break;
                    case 120:
                        PaymentManager.instance.StartPayment(ChargeID.AddDiamond120);
                        break;
                    case 240:
                        PaymentManager.instance.StartPayment(ChargeID.AddDiamond240);
                        break;
                }
                break;
            case UICurrencyType.Coin:
                switch (values)
                {
                    case 2000:

                        PaymentManager.instance.StartPayment(ChargeID.AddCoin2000);
                        break;
                    case 6000:
                        PaymentManager.instance.StartPayment(ChargeID.AddCoin6000);
                        break;
                }
                break;
            // The tool bundle is always a real charge; the tools are granted in OnPaymentSuccess
            // under Tools_Gifts.
            case UICurrencyType.Tools_all:
                PaymentManager.instance.StartPayment(ChargeID.Tools_Gifts);
                break;
            //购金币
            case UICurrencyType.Tools1_Protect:
                // 3000 coins buy one protect tool. When the balance is short, the 6000-coin pack
                // charge starts instead and no tool is granted now.
                if (CostCurrency(UICurrencyType.Coin, 3000))
                {
                     AldeniaManager.instance.channelSDK.sendCoinCostLog("1");
                     AddPlayerCurrency(UICurrencyType.Tools1_Protect, 1);
                }
                else
                {
                    PaymentManager.instance.StartPayment(ChargeID.AddCoin6000);
                }
                break;
            case UICurrencyType.Tools2_WudiChange:
                break;
            // -----购钻石
            case UICurrencyType.Tools3_DoubleAttack:
                // Double attack, HP recovery and one-hit-kill tools cost 10, 10 and 20 diamonds,
                // and a short balance opens the 80-diamond pack charge. The string passed to
                // sendCoinCostLog identifies the purchase in the channel log.
                if (CostCurrency(UICurrencyType.Diamond, 10))
                {
                    AldeniaManager.instance.channelSDK.sendCoinCostLog("2");
                    AddPlayerCurrency(UICurrencyType.Tools3_DoubleAttack, 1);
                }
                else
                {
                    PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
            // -----购钻石
            case UICurrencyType.Tools4_HpRecovery:
                if (CostCurrency(UICurrencyType.Diamond, 10))
                {
                    AldeniaManager.instance.channelSDK.sendCoinCostLog("3");
                    AddPlayerCurrency(UICurrencyType.Tools4_HpRecovery, 1);
                }
                else
                {
                    PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
            // -----购钻石
            case UICurrencyType.Tools5_YijiBisha:
                if (CostCurrency(UICurrencyType.Diamond, 20))
                {
                    AldeniaManager.instance.channelSDK.sendCoinCostLog("4");
                    AddPlayerCurrency(UICurrencyType.Tools5_YijiBisha, 1);
                }
                else
                {
                    PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
        }
    }
    
    //---------------------------角色解锁
    public void PayUnlockRole(int roleId)
    {
        // Role 1 costs 60 diamonds and role 2 costs 60000 coins, each unlocked at once when
        // affordable. Role 3 is sold only through a real charge, and any other role id does
        // nothing.
        switch (roleId)
        {
            //--钻
            case 1:
                // After paying, the hero is unlocked, then its first equipment mission is opened,
                // then the hero screen is redrawn. This order lets the redraw see both changes.
                if (CostCurrency(UICurrencyType.Diamond, 60))
                {
                    AldeniaManager.instance.channelSDK.sendCoinCostLog("51");
                    setHeroUnlock(roleId);
                    setMissionState(roleId, 0, UIStateSet.Open);
                    UIUpdateHero.instance.FlushAll();
                }
                else
                {
                    //  自动付款
                    PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;          
            //--金币
            case 2:
                // When coins are short this opens the UnlockRole3 charge, whose success handler
                // unlocks hero index 2, the same hero.
                if (CostCurrency(UICurrencyType.Coin, 60000))
                {
                    AldeniaManager.instance.channelSDK.sendCoinCostLog("52");
                    setHeroUnlock(roleId);
                    setMissionState(roleId, 0, UIStateSet.Open);
                    UIUpdateHero.instance.FlushAll();
                }
                else
                {
                    // 没钱的话直接真实付费，弹支付列表
                    PaymentManager.instance.StartPayment(ChargeID.UnlockRole3);
                }
                break;
            // UnlockRole4 is granted in OnPaymentSuccess, which unlocks hero index 3.
            case 3:
                PaymentManager.instance.StartPayment(ChargeID.UnlockRole4);
                break;

        }
    }

   //---------------------------购买钻石
    public void PayBuyDiamond(int diamondreturn)
    {
        // Maps menu slots 1 to 4 onto the 20, 80, 120 and 240 diamond charges; other slots do
        // nothing.
        switch (diamondreturn)
        {
            //----20-
            case 1:
                PaymentManager.instance.StartPayment(ChargeID.AddDiamond20);
                break;
            //--80
            case 2:
                PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                break;
            //--120
            case 3:
                PaymentManager.instance.StartPayment(ChargeID.AddDiamond120);
                break;
            //240
            case 4:
                PaymentManager.instance.StartPayment(ChargeID.AddDiamond240);
                break;
        }
    }
//----------------------------------武将升级
    public void PayBuyHeroUpdate(int tolevel, int hero, bool ismax)
    {
        // ismax skips the level check and sells the max-level charge. It is granted as
        // PlayerUpdateLevel(4), which addHeroLevel clamps to MaxLevel.
        if (ismax)
        {
            PaymentManager.instance.StartPayment(ChargeID.RoleLevelUpdate_Max);
        }
        else
        {
            switch (tolevel)
            {
                // tolevel names the target level: 2 costs 5000 coins, 3 costs 20 diamonds, and 4
                // and 5 are real charges. Each path adds one level to the hero from getHeroId.
                case 2:
                    if (CostCurrency(UICurrencyType.Coin, 5000))
                    {
                        // The log code is built by string concatenation: for hero 1 reaching level
                        // 2 it is "912".
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("9" + getHeroId() + 2);
                        PlayerUpdateLevel(1);
                    }
                    else
                    {
                        PaymentManager.instance.StartPayment(ChargeID.AddCoin6000);
                    }
                    break;
                case 3:
                    if (CostCurrency(UICurrencyType.Diamond, 20))
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("9" + getHeroId() + 3 );
                        PlayerUpdateLevel(1);
                    }
                    else
                    {
                        PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                    }
                    break;
                case 4:
                    //付费点
                    PaymentManager.instance.StartPayment(ChargeID.RoleLevelUpdate3_4);
                    break;
                case 5:
                    //付费点
                    PaymentManager.instance.StartPayment(ChargeID.RoleLevelUpdate4_5);
                    break;
            }
        }
    }
    // 所有装备全购买  ------------一键购买
    public void PayAllEquip()
    {
        // Equip-all is sold only as a real charge. OnPaymentSuccess equips the items on the panel
        // that matches the current state.
        PaymentManager.instance.StartPayment(ChargeID.BuyAllEquips);
    }

    
//-------------------------技能刷新购买
    public void PayBuySkillRefresh()
    {
        // 条用购买道具
        if (CostCurrency(UICurrencyType.Diamond, 20))
        {
            // Costs 20 diamonds, after which PlayerRefreshSkill asks the skill panel for the
            // current state to redraw. A short balance opens the 80-diamond pack instead.
            AldeniaManager.instance.channelSDK.sendCoinCostLog("200");
            PlayerRefreshSkill();
        }
        else
        {
            //  自动付款
            PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
        }
    }

    //前提是你已经点击购买好了相应的技能，可以进行升级或者提升，让付费点捆绑一个方法----

    //---------------------------技能升级
    public void PayBuyHeroSkillUpdate(int addlevel,int hero)
    {
        // addlevel 1 and 2 map to the one-step and max skill charges, later granted as
        // PlayerUpdateSkillLevel(1) and PlayerUpdateSkillLevel(2). Other values do nothing.
        switch (addlevel)
        {
            case 1:
                PaymentManager.instance.StartPayment(ChargeID.SkillLevelUpdate_1);
                break;

            case 2:
                //付费点
                PaymentManager.instance.StartPayment(ChargeID.SkillLevelUpdate_Max);
                break;
        }
    }

 //-------------------------------购买金币界面
    public void PayBuyCoins(UICurrencyType type, int coinIndex)
    {
        // coinIndex 1 and 2 select the 2000-coin and 6000-coin charges; other indices start
        // nothing.
        switch (coinIndex)
        {
            case 1:

                PaymentManager.instance.StartPayment(ChargeID.AddCoin2000);
                break;

            case 2:
                PaymentManager.instance.StartPayment(ChargeID.AddCoin6000);
                break;

        }
    }

//-----------------------------死亡判定
     
    //游戏结束复活按钮（付费点）
    public void PayPlayerResurrection()
    {
       
        // 条用购买道具
        if (CostCurrency(UICurrencyType.Diamond, 10))
        {
            // 10 diamonds buy the revive directly. Without them the RoleRevive charge starts, and
            // its success handler calls OnReviveSuccess on the die-over panel.
            AldeniaManager.instance.channelSDK.sendCoinCostLog("800");
            PlayerResurvation();

        }
        else
        {
            //  自动付款
            PaymentManager.instance.StartPayment(ChargeID.RoleRevive);
        }
    }

//- --------------游戏结束追击一击必杀------------------------------
    public void PayPlayerCheckAfter()
    {
        // 条用购买道具
        if (CostCurrency(UICurrencyType.Diamond,10))
        {
            // Same pattern for the chase one-hit-kill: 10 diamonds, or else the 80-diamond pack
            // charge.
            AldeniaManager.instance.channelSDK.sendCoinCostLog("201");
            PlayerCheckAfter();
        }
        else
        {
            PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
        }
    }



//------------------------------游戏内部任务完成（若成功）------------

    //----------成功修改时不用管任务序号是第几关
    public void PlayerEquipQuickAchieve(int heroID, int ItemID)
    {
        // Marks the mission complete first, then redraws the panels that belong to the current
        // state. needDriftWords is true only while these redraws run, so panels that call
        // CheckNeedDriftWords while flushing can show their floating text.
        setMissionState(heroID, ItemID, UIStateSet.Complete);

        needDriftWords = true;
        // Only the item screen and the two end-of-run screens are refreshed. In any other state
        // only the saved mission state changes.
        if (instance.getState() == UIconfig.GS_GAME_UPDATE_HERO_ITEM)
        {
            UIItemDescription.instance.TimeToGetAllReward();
            UIItemDescription.instance.FlushAll();
        }
        else if (instance.getState() == UIconfig.GS_GAME_OVER_ACCOUNT || instance.getState() == UIconfig.GS_GAME_DIEOVER)
        {
            UIUpdateHero.instance.FlushAll();
            UIGameRun.instance.FlushAll();

            UIGameRunUpdateItem.instance.TimeToGetAllReward();
            UIGameRunUpdateItem.instance.FlushAll();
        }
        needDriftWords = false;
    }

//-----------------------------任务解锁付费点
    public void PayPlayerQuickAchieve(int roleID,int itemiD)
    {

        // Items 1 to 6 cost 10, 10, 20, 20, 20 and 30 diamonds and complete equipment missions 0
        // to 5 respectively. A short balance opens the 80-diamond pack, and any other item id does
        // nothing.
        switch (itemiD)
        {
            //金龙鞭
            case 1:
                // 条用购买道具
                if (CostCurrency(UICurrencyType.Diamond, 10))
                {
                    // roleID only selects the log code, formed as 1, then the role plus one, then
                    // the item number. Role 0 with item 1 logs "111"; role 3 with item 1 logs
                    // "141".
                    if (roleID == 0)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("111");
                    }
                    else if (roleID == 1)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("121");
                    }
                    else if (roleID == 2)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("131");
                    }
                    else if (roleID == 3)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("141");
                    }
                    // The mission completed belongs to the hero from getHeroId, whichever roleID
                    // was passed.
                    PlayerEquipQuickAchieve(getHeroId(), 0);
                }
                else
                {  
                	PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
            //召唤书
            case 2:
                // 条用购买道具
                if (CostCurrency(UICurrencyType.Diamond, 10))
                {
                    if (roleID == 0)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("112");
                    }
                    else if (roleID == 1)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("122");
                    }
                    else if (roleID == 2)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("132");
                    }
                    else if (roleID == 3)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("142");
                    }
                    PlayerEquipQuickAchieve(getHeroId(), 1);
                }
                else
                {   //  自动付款
                	PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
            //通灵玉
            case 3:
                // 条用购买道具
                if (CostCurrency(UICurrencyType.Diamond, 20))
                {
                    if (roleID == 0)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("113");
                    }
                    else if (roleID == 1)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("123");
                    }
                    else if (roleID == 2)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("133");
                    }
                    else if (roleID == 3)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("143");
                    }
                    PlayerEquipQuickAchieve(getHeroId(), 2);
                }
                else
                {   //  自动付款
                	PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
            //食人花
            case 4:
                // 条用购买道具
                if (CostCurrency(UICurrencyType.Diamond, 20))
                {
                    if (roleID == 0)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("114");
                    }
                    else if (roleID == 1)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("124");
                    }
                    else if (roleID == 2)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("134");
                    }
                    else if (roleID == 3)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("144");
                    }
                    PlayerEquipQuickAchieve(getHeroId(), 3);
                }
                else
                {   //  自动付款
                	PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
            //邪魂树根
            case 5:
                // 条用购买道具
                if (CostCurrency(UICurrencyType.Diamond, 20))
                {
                    if (roleID == 0)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("115");
                    }
                    else if (roleID == 1)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("125");
                    }
                    else if (roleID == 2)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("135");
                    }
                    else if (roleID == 3)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("145");
                    }
                    PlayerEquipQuickAchieve(getHeroId(), 4);
                }
                else
                {   //  自动付款
                	PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
            //黑暗水晶
            case 6:
                // 条用购买道具
                if (CostCurrency(UICurrencyType.Diamond, 30))
                {
                    if (roleID == 0)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("116");
                    }
                    else if (roleID == 1)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("126");
                    }
                    else if (roleID == 2)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("136");
                    }
                    else if (roleID == 3)
                    {
                        AldeniaManager.instance.channelSDK.sendCoinCostLog("146");
                    }
                    // The highest-priced item, at 30 diamonds, completes mission slot 5, the last
                    // of the six equipment slots in heromission's second dimension.
                    PlayerEquipQuickAchieve(getHeroId(), 5);

                }
                else
                {   //  自动付款
                	PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
                }
                break;
        }
    }

//---------------------------------------武将升级----------------------
    
    public void PlayerUpdateLevel(int addlevel)
    {
        Debug.Log("开始升级咯~~~~");
        // Levels the selected hero, then refreshes item states on the die-over screen before the
        // panels redraw, so they read the new level.
        int roleID = getHeroId();
        addHeroLevel(roleID, addlevel);  //升级

        UIGameDieOver.RefreshItemState();

        // As in PlayerEquipQuickAchieve, floating text is enabled only while the panels below
        // redraw.
        needDriftWords = true;



        // The role upgrade screen redraws its own panel and the hero screen. The die-over, account
        // and pause states redraw the in-run panels, and the last one is reached by SendMessage
        // because no typed reference is held.
        if (instance.getState() == UIconfig.GS_GAME_UPDATE_HERO_ROLE)
        {
            UIUpdateRoleProperty.instance.FlushAll();
            UIUpdateHero.instance.FlushAll();
        }
        else if (instance.getState() == UIconfig.GS_GAME_DIEOVER || instance.getState() == UIconfig.GS_GAME_OVER_ACCOUNT || instance.getState() == UIconfig.GS_GAME_PAUSE)
        {
            UIUpdateHero.instance.FlushAll();
            UIGameRun.instance.FlushAll();
            LTUIManager.instance.GetPanel("GameRunUpdateRolePanel").SendMessage("FlushAll");
        }
        needDriftWords = false;
        // setSkillNone(false) makes getSkillNone report true from now on.
        setSkillNone(false);
    }

    // --------------------------------------技能升级--------------------------
    public void PlayerUpdateSkillLevel(int addSkilllevel)
    {
        Debug.Log("开始升级咯~~~~");
        // 武将 + 技能序号
        int roleID = getHeroId();
        // The skill slot that gets the level comes from the skill update panel's current
        // selection, so that panel must exist when a skill charge succeeds.
        int skillIndex = UISkillUpdateProperty.instance.skillUpdateIndex;
        addHeroSkillLevel(roleID, addSkilllevel, skillIndex);

        needDriftWords = true;

        // Outside the two skill update states the level is still saved, but nothing is redrawn.
        if (instance.getState() == UIconfig.GS_GAME_UPDATE_HERO_SKILL_UPDATE)
        {
            UISkillUpdateProperty.instance.FlushAll();
            UIUpdateHero.instance.FlushAll();
        }
        else if (instance.getState() == UIconfig.GS_GAME_RUN_SKILL_UPDATE)
        {
            UISkillUpdateProperty.instance.FlushAll();
        }

        needDriftWords = false;
    }

    // ----------------------------------技能的改变--------------------------
    public void PlayerRefreshSkill()
    {
        // Sends PaymentFlush to the skill panel that matches the state. In any other state,
        // nothing here acts on the refresh.
        if (instance.getState() == UIconfig.GS_GAME_UPDATE_HERO_SKILL)
        {
            LTUIManager.instance.GetPanel("SkillClickToPanel").SendMessage("PaymentFlush");
        }
        else if (instance.getState() == UIconfig.GS_GAME_RUN_SKILL)
        {
            LTUIManager.instance.GetPanel("GameRunUpdateSkillPanel").SendMessage("PaymentFlush");
        }
    }

    //--------------------------------购买道具-----------------------
    public void PlayerAddTools(UICurrencyType type, int num)
    {
        // Tools_all spreads num over the four stocked tools: protect, double attack, HP recovery
        // and one-hit-kill. A negative num removes that many, clamped at zero per tool.
        if (type == UICurrencyType.Tools_all)
        {
            AddPlayerCurrency(UICurrencyType.Tools1_Protect, num);
            AddPlayerCurrency(UICurrencyType.Tools3_DoubleAttack, num);
            AddPlayerCurrency(UICurrencyType.Tools4_HpRecovery, num);
            AddPlayerCurrency(UICurrencyType.Tools5_YijiBisha, num);
        }
        else
        {
            AddPlayerCurrency(type, num);
        }
        // The tool shop may be absent or lack its component, so both are checked before redrawing;
        // the in-run panel is redrawn in every case.
        GameObject toolsShopPanel = LTUIManager.instance.GetPanel("GameRunToolsShopPanel");
        if (toolsShopPanel != null)
        {
            UIGameRunToolsShop toolsShop = toolsShopPanel.GetComponent<UIGameRunToolsShop>();
            if (toolsShop != null)
            {
                toolsShop.FlushAll();
            }
        }
        
        UIGameRun.instance.FlushAll();
    }

    //  -----------* 直接把英雄解锁 在开发模式时遇到问题可以用到 *-------------
    public void UnlockHeroAtonce(int heroID)
    {
        // Unlocks without any payment. It does the same two saves as a paid unlock but does not
        // redraw the hero screen.
        setHeroUnlock(heroID);
        setMissionState(heroID, 0, UIStateSet.Open);
    }

    // 解锁武将
    public void OnUnlockHero(int heroID)
    {
        PayUnlockRole(heroID);
    }

    //---------------------任务检测------------
    public bool CheckNeedDriftWords()
    {
        return this.needDriftWords;
    }


    // ------------------------------付费成功检测------------------
    public void OnPaymentSuccess(ChargeID chargeId)
    {
        // Cleared at the start and again at the end, so floating text is off whatever the handler
        // does in between.
        needDriftWords = false;

        //服务器log记录
        AldeniaManager.instance.channelSDK.sendPayLog((int)chargeId);

        // Currency packs add their fixed amount, and other charges grant their goods directly. A
        // charge id without a case here is only logged.
        switch (chargeId)
        {
            case ChargeID.AddDiamond20:
                AddPlayerCurrency(UICurrencyType.Diamond, 20);
                break;

            case ChargeID.AddDiamond80:
                
                AddPlayerCurrency(UICurrencyType.Diamond, 80);
                break;

            case ChargeID.AddDiamond120:
                AddPlayerCurrency(UICurrencyType.Diamond, 120);
                break;

            case ChargeID.AddDiamond240:
                AddPlayerCurrency(UICurrencyType.Diamond, 240);
                break;
            case ChargeID.AddCoin2000:
                AddPlayerCurrency(UICurrencyType.Coin, 2000);
                break;

            case ChargeID.AddCoin6000:
                AddPlayerCurrency(UICurrencyType.Coin, 6000);
                break;

        //------------------------------购买一键装备-------------
            case ChargeID.BuyAllEquips:
                // The raw state numbers pick which item panel performs the equip. In any other
                // state nothing is equipped.
                if (instance.getState() == 8)
                {
                    UIItemDescription.instance.EquipAllItems();
                }
                else if (instance.getState() == 17 || instance.getState() == 2)
                {
                    UIGameRunUpdateItem.instance.EquipAllItems();
                }
                break;

            //解锁角色
            case ChargeID.UnlockRole3:
                // UnlockRole3 unlocks hero index 2 and UnlockRole4 unlocks hero index 3, each also
                // opening that hero's first equipment mission.
                setHeroUnlock(2);
                setMissionState(2, 0, UIStateSet.Open);
                UIUpdateHero.instance.FlushAll();
                break;

            case ChargeID.UnlockRole4:
                setHeroUnlock(3);
                setMissionState(3, 0, UIStateSet.Open);
                UIUpdateHero.instance.FlushAll();
                break;

           
            // Both paid level steps add one level to the selected hero. The max pack adds 4, which
            // addHeroLevel clamps.
            case ChargeID.RoleLevelUpdate3_4:
            case ChargeID.RoleLevelUpdate4_5:
                PlayerUpdateLevel(1);
                break;

            case ChargeID.RoleLevelUpdate_Max://付费点--直接升满级
                PlayerUpdateLevel(4);
                break;

            //买技能
            case ChargeID.SkillLevelUpdate_1:
                // Skill packs add 1 or 2 levels to the slot selected on the skill update panel,
                // clamped at MaxSkillLevel.
                PlayerUpdateSkillLevel(1);
                break;

            case ChargeID.SkillLevelUpdate_Max:
                PlayerUpdateSkillLevel(2);
                break;

            //道具礼包：给所有道具加量，若是因某个道具发起的购买则直接使用该道具并取消暂停
            case ChargeID.Tools_Gifts:
                
                // curItemType, set before the charge and not cleared here, names the tool that
                // prompted the gift. That tool is used at once: every tool gets 2 and the wanted
                // one gives back 1, so a protect count of 0 ends at 1 while the others end at 2.
                // Its tool index is then cleared and play resumes. With no tool pending, all four
                // just gain 2.
                if (curItemType == UICurrencyType.Tools1_Protect)
                {
                    PlayerAddTools(UICurrencyType.Tools_all, 2);
                    PlayerAddTools(UICurrencyType.Tools1_Protect, -1);
                    OnClickTools_Protect();
                    setToolsIndex(UICurrencyType.Tools1_Protect, -1);
                    setGameRunPause(false);
                }
                else if (curItemType == UICurrencyType.Tools3_DoubleAttack)
                {
                    PlayerAddTools(UICurrencyType.Tools_all, 2);
                    PlayerAddTools(UICurrencyType.Tools3_DoubleAttack, -1);
                    OnClickTools_Double_Attack();
                    setToolsIndex(UICurrencyType.Tools3_DoubleAttack, -1);
                    setGameRunPause(false);
                }
                else if (curItemType == UICurrencyType.Tools4_HpRecovery)
                {
                    PlayerAddTools(UICurrencyType.Tools_all, 2);
                    PlayerAddTools(UICurrencyType.Tools4_HpRecovery, -1);
                    OnClickTools_HpRecovery();
                    setToolsIndex(UICurrencyType.Tools4_HpRecovery, -1);
                    setGameRunPause(false);
                }
                else if (curItemType == UICurrencyType.Tools5_YijiBisha)
                {
                    PlayerAddTools(UICurrencyType.Tools_all, 2);
                    PlayerAddTools(UICurrencyType.Tools5_YijiBisha, -1);
                    RunClickLeft_YiJiBiSha();
                    setToolsIndex(UICurrencyType.Tools5_YijiBisha, -1);
                    setGameRunPause(false);
                }
                else
                {
                    PlayerAddTools(UICurrencyType.Tools_all, 2);
                }
                break;
            // Revives through the die-over panel and also credits 10 diamonds.
            case ChargeID.RoleRevive:
                LTUIManager.instance.GetPanel("GameDieOverPanel").GetComponent<UIGameDieOver>().OnReviveSuccess();
                AddPlayerCurrency(UICurrencyType.Diamond, 10);
                break;
            // Starts the chase with a null argument, credits 10 diamonds and resumes play.
            case ChargeID.CheckAfterKill:
                UIgameEffect.instance.ChaseAfterRun(null);
                AddPlayerCurrency(UICurrencyType.Diamond, 10);
                instance.setGameRunPause(false);
                break;
        }
		needDriftWords = false;
    }

    /// <summary>
    /// Currency packs need no rollback. For the tool gift, play resumes unless the tool shop panel
    /// is still open; a failed chase payment always resumes play.
    /// </summary>
    public void OnPaymentFailed(ChargeID chargeId)
    {
        //服务器log记录支付失败
        AldeniaManager.instance.logSender.sendPaymentFailLog((int)chargeId);
        switch (chargeId)
        {
            case ChargeID.AddCoin2000:
            case ChargeID.AddCoin6000:
            case ChargeID.AddDiamond20:
            case ChargeID.AddDiamond80:
            case ChargeID.AddDiamond120:
            case ChargeID.AddDiamond240:
                break;
            case ChargeID.Tools_Gifts:
                if (LTUIManager.instance.GetPanel("GameRunToolsShopPanel") == null || !LTUIManager.instance.GetPanel("GameRunToolsShopPanel").activeSelf)
                {
                    setGameRunPause(false);

                }
                break;
            case ChargeID.CheckAfterKill:
                setGameRunPause(false);
                break;
        }
    }

    //--------------------------------死亡后复活
    public void PlayerResurvation()
    {

    }

    //--------------------------游戏中追击一击必杀
    public void PlayerCheckAfter()
    {

    }
    // 加货币
    public void AddPlayerCurrency(UICurrencyType type, int num)
    {
        // Clamps at zero: with 30 saved, adding -50 becomes -30 and saves 0. Positive amounts have
        // no upper bound, and a sum past int range wraps under default unchecked arithmetic.
        int playerCurrency = GetPlayerCurrency(type);
        
        //-------判断小于0时的处理问题--------
        if (playerCurrency < -num)
        {
            num = -playerCurrency;
        }
        
        // The key is "Currency" followed by the enum member's name, so renaming a member changes
        // which saved value it reads.
        PlayerPrefs.SetString(MD5Code.Encode("Currency" + type), MD5Code.Encode("" + (playerCurrency + num)));
    }
    // 获得玩家货币值
    public int GetPlayerCurrency(UICurrencyType type)
    {
        // Defaults when never saved are 1000 coins, 10 diamonds and 1 of each of the four stocked
        // tools. In the Windows editor the red, yellow, cyan-blue and green runes start at 6.
        // Every other type starts at 0.
        if (type == UICurrencyType.Coin)
        {
            return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("Currency" + type), MD5Code.Encode(1000 + ""))));
        }
        else
        {
                if (type == UICurrencyType.Diamond)
                {
                    return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("Currency" + type), MD5Code.Encode(10 + ""))));
                }
                else
                   if (type == UICurrencyType.Tools1_Protect
                    || type == UICurrencyType.Tools3_DoubleAttack
                    || type == UICurrencyType.Tools4_HpRecovery
                    || type == UICurrencyType.Tools5_YijiBisha)
                    {
                        return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("Currency" + type), MD5Code.Encode(1 + ""))));
                    }
                    else
                       if (Application.platform == RuntimePlatform.WindowsEditor)
                       {

                           if (type == UICurrencyType.Red_Rune
                           || type == UICurrencyType.Yellow_Rune
                           || type == UICurrencyType.Cyan_Blue_Rune
                           || type == UICurrencyType.Green_Rune
                             )
                           {
                               return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("Currency" + type), MD5Code.Encode(6 + ""))));
                           }
                       }
                // Both remaining branches read with a default of 0.
                if (Application.platform == RuntimePlatform.WindowsEditor &&
                    type == UICurrencyType.Blue_Rune
                    
                    )
                {
                    return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("Currency" + type), MD5Code.Encode(0 + ""))));
                }
                else
                    return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("Currency" + type), MD5Code.Encode(0 + ""))));
        }
    }
    // 消费货币
    public bool CostCurrency(UICurrencyType type, int num)
    {
        // Checks and then spends. On a short balance nothing changes and the caller picks the
        // fallback, which in this class is a real charge.
        if (GetPlayerCurrency(type) >= num)
        {
            AddPlayerCurrency(type, -num);
            return true;
        }
        return false;
    }

    //--------------------显示界面 获得英雄Id
    public int getHeroId()
    {
        // Selected hero id, 0 when none was saved.
        return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("HeroId"), MD5Code.Encode("" + 0 + ""))));
    }
    // 获得本次跑的距离
    public int getDistance(int disvalue)
    {
        return distance;
       }

    // 获得本次的分数
    public float getScore()
    {
        return score;
    }

    // 获得本次的杀敌数
    public int getKillNumber()
    {
        // Reads the live player attributes, so Player.self must exist.
        return Player.self.attribute.KillEnemysCount;
    }

    //显示界面 获得钻石数
    public int getHeroDiamonts()
    {
        return GetPlayerCurrency(UICurrencyType.Diamond);
    }

    // 获得玩家的金币
    public int getHeroCoins()
    {
        // Writes the coin key on first access, so later HasKey checks succeed and the balance is
        // stored explicitly.
        if (!PlayerPrefs.HasKey(MD5Code.Encode("Currency" + UICurrencyType.Coin)))
        {
            AddPlayerCurrency(UICurrencyType.Coin, 1000);
        }
        return GetPlayerCurrency(UICurrencyType.Coin);
    }

    // 获得英雄剩下的血量
    public int getHeroLeftLife()
    {
        // Remaining life is the player's Armor attribute.
        return Player.self.attribute.Armor;
    }

    // 获得英雄总共血量
    public int getHeroLife(int roleID, int rolelevel)
    {
        // Looks up the config table by hero and level; indices out of range throw.
        return UIconfig.LifeAdd[roleID,rolelevel];
    }

    // 显示界面  获得武将当前等级
    public int getHeroLevel(int heroId)
    {
        heroLevel = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("herolevel" + heroId), MD5Code.Encode("" + 0 + ""))));
        return heroLevel;
    }

    // 获得当前技能的等级
    public int getHeroSkillLevel(int heroId,int skillIndex)
    {
        // Returns -1 for a slot that was never levelled.
        heroskillLevel = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroskillLevel" + heroId + "_" + skillIndex), MD5Code.Encode("" + -1 + ""))));
        return heroskillLevel;
    }

    // 获得当前技能的名称
    public UISkillType getHeroSkillType(int heroId, int skillIndex)
    {
        // A saved index is looked up in skilltype, and -1 (never set) becomes Skill_null.
        heroskillType = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroskillType" + heroId + "_" + skillIndex), MD5Code.Encode("" + -1 + ""))));
        if (heroskillType != -1)
        {
            return skilltype[heroskillType];
        }
        return UISkillType.Skill_null ;
    }

    // 获得当次武将游戏的结果值----游戏界面上显示
    public int GetShowCoin()
    {
        // Per-run results come straight from the live player attributes; distance is truncated to
        // an int.
        return Player.self.attribute.CurCoin;
    }
    public int GetShowEnemykill()
    {
        return Player.self.attribute.KillEnemysCount;
    }
    public int GetShowMaxCombo()
    {
        return Player.self.attribute.MaxComboCount;
    }
    public int GetShowDistance()
    {
        return (int)Player.self.attribute.CurDistance;
    }

    // 获得游戏状态
    public int getState()
    {
        return GameState;
    }

    // 获得游戏暂停后是以何种方式修改，或者只是先返回
    public int getPauseUpdateGoto(int herolevel)
    {
        return 1;
    }

    //------------------------------------------终场跑动任务判断值
    // 降低任务条件值
    public void reduceCurrentMissionTypeValue(int heroID, missionType type, int reducevalue)
    {

        // Only currency-backed mission types actually spend: the coin and rune cases subtract
        // through AddPlayerCurrency, clamped at zero. Every progress-type mission is left
        // unchanged.
        switch (type)
        {
            case missionType.Mission_CoinNum:
                AddPlayerCurrency(UICurrencyType.Coin, -reducevalue);
                break;
            case missionType.Mission_Rune_Red:
                AddPlayerCurrency(UICurrencyType.Red_Rune, -reducevalue);
                break;
            case missionType.Mission_Rune_Yellow:
                AddPlayerCurrency(UICurrencyType.Yellow_Rune, -reducevalue);
                break;
            case missionType.Mission_Rune_Blue:
                AddPlayerCurrency(UICurrencyType.Blue_Rune, -reducevalue);
                break;
            case missionType.Mission_Rune_Green:
                AddPlayerCurrency(UICurrencyType.Green_Rune, -reducevalue);
                break;
            case missionType.Mission_Rune_Cyan_blue:
                AddPlayerCurrency(UICurrencyType.Cyan_Blue_Rune, -reducevalue);
                break;
            case missionType.Mission_RunDistance:
                break;
            case missionType.Mission_MaxKillEnemy:
                break;
            case missionType.Mission_MaxKillEnemy_Wolf:
                break;
            case missionType.Mission_MaxKillEnemy_Ghoul:
                break;
            case missionType.Mission_MaxKillEnemy_Tree:
                break;
            case missionType.Mission_MaxScore:
                break;
            case missionType.Mission_MaxCombo:
                break;
            case missionType.Mission_RoleLevel:
                break;
            case missionType.Mission_GetOwnSkillNum:
                break;
            case missionType.Mission_OwnSkillLevel_To2:
                break;
            case missionType.Mission_EitherskillOpen:
                break;
        }
    }
    // 获得当前条件值
    public int getCurrentMissionTypeValue(int heroID, missionType type)
    {
        // -1 marks a type with no case here, such as max score or max combo.
        int result = -1;
        switch (type)
        {
            // Currency types read the saved balance, and level and skill types read saved hero
            // data. Run types read the live player and so need Player.self.
            case missionType.Mission_CoinNum:
                result = GetPlayerCurrency(UICurrencyType.Coin);
                break;
            case missionType.Mission_Rune_Red:
                result = GetPlayerCurrency(UICurrencyType.Red_Rune);
                break;
            case missionType.Mission_Rune_Yellow:
                result = GetPlayerCurrency(UICurrencyType.Yellow_Rune);
                break;
            case missionType.Mission_Rune_Blue:
                result = GetPlayerCurrency(UICurrencyType.Blue_Rune);
                break;
            case missionType.Mission_Rune_Green:
                result = GetPlayerCurrency(UICurrencyType.Green_Rune);
                break;
            case missionType.Mission_Rune_Cyan_blue:
                result = GetPlayerCurrency(UICurrencyType.Cyan_Blue_Rune);
                break;
            case missionType.Mission_RoleLevel:
                result = instance.getHeroLevel(heroID);
                break;
            case missionType.Mission_GetOwnSkillNum:
                int ownSkillNum = 0;
                // Each hero has two skill slots, 0 and 1. Only slots holding Specific_1 or
                // Specific_2 count, so the result is 0 to 2.
                for (int i = 0; i < 2; i++)
                {
                    UISkillType skillType = instance.getHeroSkillType(heroID, i);
                    if (skillType == UISkillType.Specific_1 || skillType == UISkillType.Specific_2)
                    {
                        ownSkillNum++;
                    }
                }
                result = ownSkillNum;
                break;
            case missionType.Mission_OwnSkillLevel_To2:
                int ownSkillOver2 = 0;
                for (int i = 0; i < 2; i++)
                {
                    UISkillType skillType = instance.getHeroSkillType(heroID, i);
                    if (skillType == UISkillType.Specific_1 || skillType == UISkillType.Specific_2)
                    {
                        // A specific skill counts once its saved level is at least 1; a slot at
                        // the default -1 or at 0 does not.
                        if (instance.getHeroSkillLevel(heroID, i) >= 1)
                        {
                            ownSkillOver2++;
                        }
                    }
                }
                result = ownSkillOver2;
                break;
            case missionType.Mission_EitherskillOpen:
                int ownAnySkillNum = 0;
                for (int i = 0; i < 2; i++)
                {
                    UISkillType skillType = instance.getHeroSkillType(heroID, i);
                    // Any non-empty slot counts, common or specific; an unsaved slot reads as
                    // Skill_null and is skipped.
                    if (!skillType.Equals(UISkillType.Skill_null))
                    {
                        ownAnySkillNum++;
                    }
                }
                result = ownAnySkillNum;
                break;
            case missionType.Mission_RunDistance:
                result = (int)Player.self.attribute.CurDistance;
                break;
            case missionType.Mission_MaxKillEnemy:
                result = Player.self.attribute.KillEnemysCount;
                break;
            case missionType.Mission_MaxKillEnemy_Wolf:
                result = Player.self.attribute.WolfCount;
                break;
            case missionType.Mission_MaxKillEnemy_Ghoul:
                result = Player.self.attribute.ShiguiCount;
                break;
            case missionType.Mission_MaxKillEnemy_Tree:
                result = Player.self.attribute.ShuguaiCount;
                break;
        }
        return result;
    }

    public void ContinueGame()
    {
        // Revives through Player.self; nothing is charged here.
        Player.self.Revive();
    }

//=============================获得工具使用时间================
    public float getToolsUseTime(UICurrencyType Toolindex)
    {
        // Returns the factory's value for the matching item, and -1 for any type without a case,
        // such as coins or runes.
        float value = -1;
        switch (Toolindex)
        {
            case UICurrencyType.Tools2_WudiChange:
                value = ItemsFactory.factory.GetItemValue(ItemType.ITEM_SHAPECHANGED);
                break;
            case UICurrencyType.Tools3_DoubleAttack:
                value = ItemsFactory.factory.GetItemValue(ItemType.ITEM_DOUBLEATTACK);
                break;
            case UICurrencyType.Tools1_Protect:
                value = ItemsFactory.factory.GetItemValue(ItemType.ITEM_PROTECT);
                break;
            case UICurrencyType.Tools4_HpRecovery:
                value = ItemsFactory.factory.GetItemValue(ItemType.ITEM_ADDBLOOD);
                break;
            case UICurrencyType.Tools5_YijiBisha:
                value = ItemsFactory.factory.GetItemValue(ItemType.ITEM_MUSTKILL);
                break;
        }
        return value;
    }

    //---------------道具购买成功后就直接用了----------
    public void OnClickTools_Double_Attack() //双倍积分
    {
        // Each tool button uses its item immediately through the factory. OnPaymentSuccess calls
        // these right after a tool gift.
        ItemsFactory.factory.UseItem(ItemType.ITEM_DOUBLEATTACK, true);
    }
    public void OnClickTools_Wudi()//变身
    {
        ItemsFactory.factory.UseItem(ItemType.ITEM_SHAPECHANGED, true);
    }
    public void OnClickTools_Protect()// 护盾
    {
        ItemsFactory.factory.UseItem(ItemType.ITEM_PROTECT, true);
    }
    public void OnClickTools_HpRecovery()//加血
    {
        ItemsFactory.factory.UseItem(ItemType.ITEM_ADDBLOOD, true);
    }
    
// 得到用技能使用时间值
    public float getSkillsUseTime(int heroID, int index)
    {
        float value = -1;

        switch (index)
        {
            case 0:
                break;
            case 1:

                break;
        }
        return value;
    }
//-----------------------------------得到出现Tips的index-----------
    public int getTipsShowIndex()
    {
        // Tips and instruction indices start at -1 and change only through their setters.
        return tipsIndex;
    }
    public void setTipsShowIndex(int index)
    {
        tipsIndex = index;
    }

//--------------非游戏中的Combo复制给LTUIInterface之游戏run-----
    // 获得连击时间
    public bool isComboTime()
    {
        // Combo state is written by the in-run combo logic and read back unchanged; nothing in
        // this class resets it between runs.
        return combonow;
    }
    public void setComboTime(bool Istime)
    {
        combonow = Istime;
    }
    public int getComboValue()
    {
        return comboValue;
    }
    public void setComboValue(int valuec)
    {
        comboValue = valuec;
    }
    public void setoperateEffectionObj(GameObject obj)
    {
        effection = obj;

    }
    public GameObject operateEffectionObj()
    {
        return effection;

    }

    // 获得游戏理论何时教学出现
    public int isTimeToInstructGame()
    {
        return GameInstructIndex;
    }
    public void setInstructGame(int index)
    {
        GameInstructIndex = index;
    }

    // 获得角色是否受伤
    public bool isRoleHurt()
    {
        return ishurt;
    }

    
    // 设置角色是否受伤
    public void setRoleHurt(bool hurtornot)
    {
        ishurt = hurtornot;
    }


    // 获得固定的屏幕尺寸
    public int[] getResoureWH()
    {
        // Each call allocates a new two-element array holding width then height.
        return new int[] { UIconfig.UI_WIDTH, UIconfig.UI_HEIGHT };
    }

    //获得炸弹的出现时间状态
    public bool getIsBombCoin()
    {
        // Bomb-coin flag and position; the position keeps its last value after the flag is
        // cleared.
        return isBombCoinTime;
    }
    public void setBombCoin(bool bombtime)
    {
        isBombCoinTime = bombtime;
    }
    public Vector3 GetBombCoinPosition()
    {
        return coinposition;
    }
    public void setBombCoinPosition(Vector3 position)
    {
        coinposition = position;
    }

    //------------------镖血状态的获得判定-------------
    public bool getBiaoXue()
    {
        return isBiaoXueTime;
    }
    public void setBiaoXue(bool biaoxue)
    {
        isBiaoXueTime = biaoxue;
    }
    public Vector3 GetBiaoXuePosition()
    {
        return biaoxueposition;
    }
    public void setBiaoXuenPosition(Vector3 position)
    {
        biaoxueposition = position;
    }
    

    //-----------------技能飘字判定--------
    public bool getIsSkillAddTime()
    {
        return isSkillshowtime;
    }
    public void SetSkillAddTime(bool showtime)
    {
        isSkillshowtime = showtime;
    }
    public void setSkillAddPosition(Vector3 newposition)
    {
        skillzhakai = newposition;

    }
    public Vector3 getSkillAddPosition()
    {
        return skillzhakai;
    }

    public void setSkillNone(bool isskillNone)
    {
        isSkillthere = !isskillNone;
    }
    public bool getSkillNone()
    {
        return isSkillthere;
    }

    //-------------------------金币宝箱判定----------
    public int getBaoxiangNum()
    {
        // Saved chest count, 0 by default.
        return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("RoleBaoxiang"), MD5Code.Encode("" + 0 + ""))));
    }

    public void setBaoxiangNum(int addnum)
    {
        // addnum is a delta added to the saved count. With 3 saved, -5 is clamped to -3 and 0 is
        // saved.
        int baoxiangNum = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("RoleBaoxiang"), MD5Code.Encode("" + 0 + ""))));
        
        //-------判断小于0时的处理问题--------
        if (baoxiangNum < -addnum)
        {
            addnum = -baoxiangNum;
        }
        
        PlayerPrefs.SetString(MD5Code.Encode("RoleBaoxiang"), MD5Code.Encode("" + (addnum + baoxiangNum)));
    }

    public bool getBaoxiangTime()
    {
        return isBaoxiangTime;
    }
    public void setBaoxiangTime(bool timeShow)
    {
        isBaoxiangTime = timeShow;
    }
    public Vector3 GetBaoXiangPosition()
    {
        return Baoxiang_position;
    }
    public void SetBaoXiangPosition(Vector3 position)
    {
        Baoxiang_position = position;
    }

    // ----------掉血动画完成值
    public int getHpdropValue()
    {
        return DropHpValue;
    }
    public void setHpdropValue(int Hpvalue)
    {
        DropHpValue = Hpvalue;
    }
    public Vector3 GetHpDropPosition()
    {
        return HpDropP;
    }
    public void SetHpDropPosition(Vector3 DropPosition)
    {
        HpDropP = DropPosition;
    }
    
    //------------------------一切和攻击设置相关的数值更改获取方法----------------
    //--------------------设置当前基础武力
    public void setRoleAttack(int roleID, int[] curattackValue)
    {
        // Only the roleID entry of curattackValue is saved, so the array needs at least roleID+1
        // entries. Role ids outside 0 to RoleMax-1 save nothing.
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            if (roleID == i)
            {
                PlayerPrefs.SetString(MD5Code.Encode("heroAttackAdd_" + i), MD5Code.Encode("" + curattackValue[i]));
                break;
            }
        }
    }

    //------------强行重置为0---
    public void ResetRoleAddAttack(int roleID)
    {
        // Clears both the static table and the saved value, so getRoleAttack afterwards adds no
        // equipment attack.
        UIconfig.EquipAttackAdd[roleID] = 0;
        PlayerPrefs.SetString(MD5Code.Encode("heroAttackAdd_" + roleID), MD5Code.Encode("" + UIconfig.EquipAttackAdd[roleID]));
    }

    //-------------获得当前角色的总武力值根据roleID
    public int getRoleAttack(int roleID, int level)
    {
        // Total attack is the base AttackAdd[role, level] plus the saved equipment bonus, which is
        // also copied into EquipAttackAdd. A base of 50 with a bonus of 12 returns 62. A role
        // outside 0 to RoleMax-1 or a level outside 0 to MaxLevel returns 0.
        int AllAttack = 0;
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            if (i == roleID)
            {
                UIconfig.EquipAttackAdd[i] = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroAttackAdd_" + i), MD5Code.Encode("" + 0 + ""))));
                for (int j = 0; j <= MaxLevel; j++)
                {
                    if (j == level)
                    {
                        AllAttack += UIconfig.AttackAdd[i, j] + UIconfig.EquipAttackAdd[i];
                        break;
                    }
                }
                break;
            }
        }
        return AllAttack;
    }

    //刷新武力
    public void RefreshRoleAttack()
    {
        // Loads each role's saved equipment attack bonus into EquipAttackAdd, using 0 for roles
        // never saved.
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            UIconfig.EquipAttackAdd[i] = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroAttackAdd_" + i), MD5Code.Encode("" + 0 + ""))));
        }
    }

    //----------------------------一切和血量设置相关的数值更改
    // 设置血量最大值（武将在升级的时候调用）
    public void setRoleMaxHp(int roleID, int[] curMaxHPValue)
    {
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            if (roleID == i)
            {
                // The key includes the hero's current saved level, so after a level change the
                // value is stored under a new key.
                PlayerPrefs.SetString(MD5Code.Encode("heroMaxHp_" + i + "_" + getHeroLevel(i)), MD5Code.Encode("" + curMaxHPValue[i]));
                break;
            }
        }
    }

    //血量
    public int getRoleMaxHp(int roleID, int level)
    {
        // Reads the saved max HP for a role and a level from 0 to 4, defaulting to the UIconfig
        // value, and caches the result back into MaxHP. Arguments out of range return 0.
        int hp = 0;
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            if (i == roleID)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (j == level)
                    {
                        hp = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroMaxHp_" + i + "_" + j), MD5Code.Encode(UIconfig.MaxHP[i, j] + ""))));
                        UIconfig.MaxHP[i, j] = hp;
                        break;
                    }
                }
            }
        }
        return hp;
    }

    // 获得当前的血量值（HP + 装备加血）------非常重要
    public int getCurrentRoleMaxHp(int roleID, int roleLevel)
    {
        // Total is the base HP for role and level plus the equipment bonus: 200 base plus 30 from
        // equipment gives 230.
        int currentMaxHP = getRoleMaxHp(roleID, roleLevel) + GetEquipOnMaxHp(roleID);
        return currentMaxHP;
    }

    //------------强行重置为0----EquipOnAddroleHp
    public void ResetEquipOnMaxHp(int roleID)
    {
        // Clears both the cached and the saved bonus.
        EquipOnAddroleHp[roleID] = 0;
        PlayerPrefs.SetString(MD5Code.Encode("EquipOnMaxHp_" + roleID), MD5Code.Encode("" + EquipOnAddroleHp[roleID]));
    }
    //-------设置新增血量值---必须传入新增血量的值
    public void AddEquipOnMaxHp(int roleID,int addValue)
    {
        // Adds to the saved bonus rather than the cached array and clamps at 0: saved 30 with
        // addValue -50 stores 0.
        int storedHp = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("EquipOnMaxHp_" + roleID), MD5Code.Encode("" + 0 + ""))));
        EquipOnAddroleHp[roleID] = storedHp+addValue;

        if (EquipOnAddroleHp[roleID] < 0)
        {
            EquipOnAddroleHp[roleID] = 0;
        }
        PlayerPrefs.SetString(MD5Code.Encode("EquipOnMaxHp_" + roleID), MD5Code.Encode("" + EquipOnAddroleHp[roleID]));
    }
    //---------获取角色装备穿戴后总加血值
    public int GetEquipOnMaxHp(int roleID)
    {
        // Reads PlayerPrefs on every call and refreshes the cache with the result.
        EquipOnAddroleHp[roleID] = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("EquipOnMaxHp_" + roleID), MD5Code.Encode("" + 0 + ""))));
        return EquipOnAddroleHp[roleID];
    }
    //-------------刷新之前的装备血量加成
    public void RefreshEquipOnMaxHp()
    {
        // Uses the current cached value as the default, so a never-saved role keeps whatever the
        // array already held.
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            EquipOnAddroleHp[i] = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("EquipOnMaxHp_" + i), MD5Code.Encode("" + EquipOnAddroleHp[i] + ""))));
        }
    }

    //------------------------------------------所有武力的值-----------
    //-----技能值skillIndex （-1，0，1）对应检测是否包含 skill1 skill2---
    public int GetRoleCurrentAttack(int skillIndex)
    {
        // skillIndex -1 returns plain role attack. For slot 0 or 1, the skill's row in
        // skillupdateAttack is the enum value minus one. Only specific skills use the saved skill
        // level; every common skill reads level entry 0.
        int roleID = getHeroId();
        int roleLevel = getHeroLevel(roleID);
        int skillLevel = 0;
        int skillAttack = 0;
        //初始武力值改变
        if (skillIndex == -1)
        {
            skillAttack = getRoleAttack(roleID, roleLevel);
        }//武力提升变改变
        else
        {

            UISkillType skilltype = instance.getHeroSkillType(roleID, skillIndex);
            int skillColumn = (int)skilltype - 1;
            if (skilltype.Equals(UISkillType.Specific_1) || skilltype.Equals(UISkillType.Specific_2))
            {
                skillLevel = getHeroSkillLevel(roleID, skillIndex);
            }
            // Worked example: role attack 62 plus a skillupdateAttack entry of 15 returns 77.
            skillAttack = getRoleAttack(roleID, roleLevel) + UIconfig.skillupdateAttack[roleID, skillColumn, skillLevel];
        }
            return skillAttack ;
    }

    // ------------修改杀敌数的获得方式--
    public int getEnemyDiedAddValue()
    {
        return DiedAddValue;
    }
    public void setEnemyDiedAddValue(int addValue)
    {
        DiedAddValue=addValue;
    }

    //-----------小地图判定值修改--
    public void setLittleMapShow(UILittleMapState isshow)
    {
        showLittleMap = isshow;
    }
    public UILittleMapState getLittleMapShow()
    {
        return showLittleMap;
    }

    // 获得武将选择框判定
    public int getXiaLaKuang()
    {
        return xialaKuangIndex;
    }
    public void setXiaLaKuang(UIStoryType index)
    {
        // Stores the enum's integer value minus one, so an enum value of 1 becomes index 0.
        xialaKuangIndex = ((int)index - 1);

    }

    //----------------人物界面下
    public int GetLeftBtnIndex()
    {
        return LeftButtonIndex;
    }
    public void SetLeftBtnIndex(int index)
    { 
        LeftButtonIndex = index;
    }

    //左侧HeroSkillBar的几个按钮回调函数---
    public void RunClickLeft_YiJiBiSha()
    {
        // Starts the one-hit-kill rotation on SuperSkill.self. OnPaymentSuccess also calls this
        // after a tool gift bought for that tool.
        SuperSkill.self.RotateIn(-1);
    }

    public void RunClickLeft_DiJiZhuiSha()
    {
        // Searches the scene by name on each call; when no object named ReverseBoss exists,
        // nothing happens.
        GameObject reverseBoss = GameObject.Find("ReverseBoss");
        if (reverseBoss != null)
        {
            ReverseEnemy reverseEnemy = reverseBoss.GetComponent<ReverseEnemy>();
            reverseEnemy.SetPlayAgain();
        }
    }
    public void RunClickLeft_protect()
    {
        // Delivered by SendMessage, so GetPanel must find GameRunPanel and a script on it must
        // define OnClickTools_Protect.
        LTUIManager.instance.GetPanel("GameRunPanel").SendMessage("OnClickTools_Protect");
    }

    //-----------------获得系统Tips----判定
    public int GetSystemTipsIndex()
    {
        return SystemIndex;
    }
    public void SetSystemTipsIndex(int index)
    {
        SystemIndex = index;
    }

    //------------------------一击必杀----出现判定
    public bool GetYiJiBiSha()
    {
        return YiJiBiSha;
    }
    public void SetYiJiBiSha(bool istrue)
    {
        YiJiBiSha = istrue;
    }
    public Vector3 GetYJBSPosition()
    {
        return YJBS_P;
    }
    public void SetYJBSPosition(Vector3 Position)
    {
        YJBS_P = Position;
    }

    //-------------追击距离-------------------
    public int getChaseAfterDistance()
    {
        return ChaseAfterdistance;
    }
    public void setChaseAfterDistance(int dis)
    {
        ChaseAfterdistance = dis;
    }
    public void setMaxChaseAfterDistance(int dis)
    {
        // Writes the live chase distance on UIgameEffect and the static maximum together, so the
        // two are equal after each call.
        UIgameEffect.instance.chasedistance = dis;
        MaxChaseAfterdistance = dis;
    }

    // 警告判定
    public void setWarning(bool warning)
    {
        warningTime = warning;
    }
    public bool getWarning()
    {
        return warningTime;
    }

    // 天杀将至判定
    public void setReadyAttack(bool attack)
    {
        ReadyAttackTime = attack;
    }
    public bool getReadyAttack()
    {
        return ReadyAttackTime;
    }
    public void setReadyTime(float readytime)
    {
        ReadyTime = readytime;
    }
    public float getReadyTime()
    {
        return ReadyTime;
    }


    //-------------------等级新增提示-------------------
    public void setWarningTimeNow(bool warning)
    {
        LevelUpWarning = warning;
    }
    public bool getWarningTimeNow()
    {
        return LevelUpWarning;
    }
    public void setWarningTime(float seconds)
    {
        LevelUpWarningTime = seconds;
    }
    public float getWarningTime()
    {
        return LevelUpWarningTime;
    }
	
	
   //保持移动平台和电脑端的盾不消失
    public float getShieldTime()
    {
        // Returns the in-run panel's scaleTime, so UIGameRun.instance must exist.
        return UIGameRun.instance.scaleTime;
    }
    // ----------------------------一切和血量设置相关的数值更改
    // 设置血量最大值（武将在升级的时候调用）
    public void setRoleMaxHP(int roleID, int[,] curHPValue)
    {
        // Saves every level from 0 to RoleMaxLevel-1 for roleID under heroMaxHP_ keys, which
        // RefreshRoleMaxHP and getRoleMaxHP read.
        for (int i = 0; i < curHPValue.Length; i++)
        {
            if (roleID == i)
            {
                for (int j = 0; j < UIconfig.RoleMaxLevel; j++)
                {
                    PlayerPrefs.SetString(MD5Code.Encode("heroMaxHP_" + i + "_" + j), MD5Code.Encode("" + curHPValue[i, j]));
                }
                break;
            }
        }
    }

    //被武将升级UI调用
    public int getRoleMaxHP(int roleID, int level)
    {
        // Same lookup shape as getRoleMaxHp, but it reads the heroMaxHP_ keys with a default of 0
        // and levels up to RoleMaxLevel-1. The value read replaces the cached MaxHP entry, even
        // when it is the default 0.
        int hp = 0;
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            if (i == roleID)
            {
                for (int j = 0; j < UIconfig.RoleMaxLevel; j++)
                {
                    if (j == level)
                    {
                        hp = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroMaxHP_" + i + "_" + j), MD5Code.Encode("" + 0 + ""))));
                        UIconfig.MaxHP[i, j] = hp;
                        break;
                    }
                }
            }
        }
        return hp;
    }

    // 强制刷新血量值
    public void RefreshRoleMaxHP()
    {
        // Called from Awake: each cached cell becomes its saved value, or stays as configured when
        // never saved.
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            for (int j = 0; j < UIconfig.RoleMaxLevel; j++)
            {
                UIconfig.MaxHP[i, j] = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroMaxHP_" + i + "_" + j), MD5Code.Encode("" + UIconfig.MaxHP[i, j]))));
            }
        }
        
    }

    // 重置技能的值
    public void setRoleSkillCost(int roleID, int[,] curCostValue)
    {
        // Saves both skill cost slots for roleID.
        for (int i = 0; i < curCostValue.Length; i++)
        {
            if (roleID == i)
            {
                for (int j = 0; j < 2; j++)
                {
                    PlayerPrefs.SetString(MD5Code.Encode("heroSkillCost_" + i + "_" + j), MD5Code.Encode("" + curCostValue[i, j]));
                }
                break;
            }
        }
    }

    //------------强行重置为0
    public void ResetRoleSkillCost(int roleID)
    {
        // Zeroes both cost slots in the cache and in storage.
        for (int i = 0; i < 2; i++)
        {
            UIconfig.SkillCost[roleID,i] = 0 ;
            PlayerPrefs.SetString(MD5Code.Encode("heroSkillCost_" + roleID + "_" + i), MD5Code.Encode("" + UIconfig.SkillCost[roleID, i]));
        }
    }

    //-----------会被调用
    public int getRoleSkillCost(int roleID, int level)
    {
        // The slot must be 0 or 1, otherwise 0 is returned. The saved value, default 0, replaces
        // the cached cost.
        int cost = 0;
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            if (i == roleID)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (j == level)
                    {
                        cost = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroSkillCost_" + i + "_" + j), MD5Code.Encode("" + 0 + ""))));
                        UIconfig.SkillCost[i, j] = cost;
                        break;
                    }
                }
            }
        }
        return cost;
    }


    // 强制刷新技能费用值
    public void RefreshRoleSkillCost()
    {
        // Awake uses this to lay saved skill costs over the configured defaults.
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                UIconfig.SkillCost[i, j] = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroSkillCost_" + i + "_" + j), MD5Code.Encode("" + UIconfig.SkillCost[i, j]))));
            }
        }
    }

    // 设置道具时间值
    public void setRoleToolsTime(int roleID, int[,] curToolsTime)
    {
        // Saves five tool time slots for roleID, so curToolsTime needs at least five columns.
        for (int i = 0; i < curToolsTime.Length; i++)
        {
            if (roleID == i)
            {
                for (int j = 0; j < 5; j++)
                {
                    PlayerPrefs.SetString(MD5Code.Encode("heroToolsTime_" + i + "_" + j), MD5Code.Encode("" + curToolsTime[i, j]));
                }
                break;
            }
        }
    }

    //------------强行重置为0
    public void ResetRoleToolsTime(int roleID)
    {
        for (int i = 0; i < 2; i++)
        {
            UIconfig.ToolsTime[roleID, i] = 0;
            PlayerPrefs.SetString(MD5Code.Encode("heroToolsTime_" + roleID + "_" + i), MD5Code.Encode("" + UIconfig.ToolsTime[roleID, i]));
        }
    }

    //-----------会被调用
    public int getRoleToolsTime(int roleID, int level)
    {
        // Only slots 0 and 1 are read here; any other level returns 0.
        int toolsTime = 0;
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            if (i == roleID)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (j == level)
                    {
                        toolsTime = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroToolsTime_" + i + "_" + j), MD5Code.Encode("" + 0 + ""))));
                        UIconfig.ToolsTime[i, j] = toolsTime;
                        break;
                    }
                }
            }
        }
        return toolsTime;
    }


    // 强制刷新道具时间值
    public void RefreshRoleToolsTime()
    {
        // Awake lays saved tool times for slots 0 and 1 over the configured values.
        for (int i = 0; i < UIconfig.RoleMax; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                UIconfig.ToolsTime[i, j] = int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("heroToolsTime_" + i + "_" + j), MD5Code.Encode("" + UIconfig.ToolsTime[i, j]))));
            }
        }
    }
    //---------------赋值道具序号--Begin
    public void setToolsIndex(UICurrencyType type,int index)
    {
        // The slot is the enum's integer value minus 4. Only types whose value lies from 4 to 8
        // fit the five-entry toolsIndex array; anything else throws IndexOutOfRangeException.
        int slot = (int)type-4;
        toolsIndex[slot] = index;
    }
    public int getToolsIndex(int ToolsIndex)
    {
        // Reads by slot number directly rather than by type; callers apply the same offset of 4
        // when converting.
        return toolsIndex[ToolsIndex];
    } 

    // ----------------------武将可以进行的技能函数实体----

    //玩家通过触屏的方法实现主角使用技能（两个特定技能，7个共有技能）----都为了同一个场景
    public bool SetSkillValue(UISkillType type, int skill_time)
    {
        // Specific_1 and Specific_2 are resolved per selected hero before dispatch; for example,
        // hero 2's Specific_1 becomes Snow_Ball. A hero id outside 0 to 3 leaves the type
        // unresolved, so no case matches and false is returned.
        if (type == UISkillType.Specific_1)
        {
            switch (getHeroId())
            {
                case 0:
                    type = UISkillType.Whirl_Wind;
                    break;

                case 1:
                    type = UISkillType.Frost_Nova;
                    break;
                case 2:
                    type = UISkillType.Snow_Ball;
                    break;
                case 3:
                    type = UISkillType.Evil_change;
                    break;
            }
        }
        else
            if (type == UISkillType.Specific_2)
            {
                switch (getHeroId())
                {
                    case 0:
                        type = UISkillType.Shadow_Step;
                        break;

                    case 1:
                        type = UISkillType.Magic_Shield;
                        break;
                    case 2:
                        type = UISkillType.Nature_help;
                        break;
                    case 3:
                        type = UISkillType.Evil_skill;
                        break;
                }
            }
        // result stays false for Skill_null and any type without a case. Otherwise it is the skill
        // manager's return value.
        bool result = false;
        switch (type)
        {
            
            case UISkillType.Lightning_Storm:
                result =Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_THUNDER, skill_time);              
                break;
            case UISkillType.Fire_Storm:
                result = Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_FIRERAIN, skill_time);
                break;
            case UISkillType.Whirl_Wind:
                result = Player.self.skillManager.CharacterSkillEvent(SkillManager.CharacterSkill.CHARACTER_SKILL_WHIRLWIND, skill_time);
                break;
            case UISkillType.Shadow_Step:
                result = Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_INVISIBLE, skill_time);
                break;
            case UISkillType.Frost_Nova:
                result = Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_FORZEN, skill_time);
                break;
            case UISkillType.Magic_Shield:
                result = Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_PROTECT, skill_time);
                break;
            case UISkillType.Snow_Ball:
                result =Player.self.skillManager.CharacterSkillEvent(SkillManager.CharacterSkill.CHARACTER_SKILL_SNOWBALL, skill_time);
                break;
            case UISkillType.Nature_help:
                result = Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_BLOOD, skill_time);
                break;
            //--一击必杀
            case UISkillType.Evil_skill:
                // The one-hit-kill goes through its own skill manager entry point rather than the
                // common or character skill events.
                result = Player.self.skillManager.PlaySkillMustKill(skill_time);
                break;
            case UISkillType.Evil_change:
                result = Player.self.skillManager.CharacterSkillEvent(SkillManager.CharacterSkill.CHARACTER_SKILL_SHAPECHANGED, skill_time);
                break;
        }
        // Logs the resolved type, not the one passed in.
        Debug.Log(""+ type+"time:" + skill_time);
        return result;
    }

    //--------------记录检测加血蛇装备成就-----
    public void setCheckAddHp(int addValue)
    {
        // Plain in-memory values, never saved.
        addHp = addValue;
    }
    public int getCheckAddHP()
    {
        return addHp;
    }
    //---------------检测加血值位置出现------------
    public void setAddHpPosition(Vector3 HpPosition)
    {
        HpShowPosition = HpPosition;
    }
    public Vector3 getAddHPPosition()
    {
        return HpShowPosition;
    }
    //   ----------------------------------任务Start-----------------

 //   记录当前任务序号
    public int getCurMission()
    {
        // MissionID starts at 1 and changes only through setCurMission.
        return MissionID;
    }

    // 得到任务是否结束值

    // 完成设定值
    public void setIsMissionEnd(bool ending)
    {
        isEnd = ending;
    }
    public bool getIsMissionEndd()
    {
        return isEnd;
    }

    // 完成设定值
    public void setIsMissionFailed(bool ending)
    {
        isFailed = ending;
    }
    public bool getIsMissionFailed()
    {
        return isFailed;
    }

    // 记录当前任务序号
    public void setCurMission(int index)
    {
        MissionID = index;
    }

    // 记录当前任务的完成进度数值
    public int getCurrentMissionValue()
    {
        return currentMissonValue;
    }

    public void setCurrentMissonValue(int Value)
    {
        currentMissonValue = Value;
    }

    // 获得/ 设置任务条件的达成判定
    public bool getMissionConditionComplete(int roleID, int EquipID, int ConditionID)
    {
        // Condition completion is saved as 1 or 0, and a missing key reads as not complete.
        return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("MissionCondition_" + roleID + "_" + EquipID + "_" + ConditionID), MD5Code.Encode("" + 0 + "")))) == 1;
    }

    public void SetMissionConditionComplete(int roleID, int EquipID, int ConditionID, bool isComplete)
    {
        PlayerPrefs.SetString(MD5Code.Encode("MissionCondition_" + roleID + "_" + EquipID + "_" + ConditionID), MD5Code.Encode("" + (isComplete ? 1 : 0)));
    }

    //   ------------------------------------------任务End-----------------
}
