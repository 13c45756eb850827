/*
 * Runs the in-game HUD each frame: it mirrors the kill count, HP and MP into labels and sliders,
 * pulses the skill buttons when MP is full, and opens the game-over or pause panel when
 * LTUIInterface reports it. Four tool buttons move through states kept in LTUIInterface's tool
 * index. State 0 slides a button in and sets 1; ToolsComeOutOver pulses it and sets 2;
 * ToolsComeScaleOver slides it out and sets 3; ToolsGetOutOver returns it to -1. MP is held in
 * MpValue, and using a skill queues a negative add value plus a flag, which the next CheckMPUpdate
 * applies.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIGameRun : MonoBehaviour
{
    [HideInInspector]
    public int heroId;
    public UISprite herohead;
    public UILabel KillEnemyNum;
    public GameObject[] skillbtn;
    public GameObject[] ToolsBtn;
    public GameObject[] ToolsBtn_bgs;
    /// <summary>
    /// Set in Start; other panels, such as the pause panel, call ResetDatas through it.
    /// </summary>
    public static UIGameRun instance;
    public UISlider HP;
    public UISlider MP;
    /// <summary>
    /// Kept within 0 to 100 by addMp. The MP slider shows it divided by 100, and both skill buttons
    /// refuse to fire while it is below 100.
    /// </summary>
    private int MpValue;
    public bool isToolsShow;
    //tools
    public float comeoutTime = 0.15f;
    /// <summary>
    /// Durations in seconds: comeoutTime for a tool button's slide-in, scaleTime for how long it
    /// pulses before retracting, and getoutTime for its slide-out. CheckToolsBtn briefly sets
    /// scaleTime to 0 to retract a button at once.
    /// </summary>
    public float scaleTime = 5.0f;
    public float getoutTime = 0.15f;
    /// <summary>
    /// Sprite names picked by skillBgSet. The first five come from row 0 of UIconfig.skillIcon in
    /// the order 4, 2, 3, 0, 1, then two come from each of rows 1 to 3, eleven in all.
    /// </summary>
    private string[] skilltype = { UIconfig.skillIcon[0, 4], UIconfig.skillIcon[0, 2], UIconfig.skillIcon[0,3], UIconfig.skillIcon[0,0], UIconfig.skillIcon[0,1],
                                   UIconfig.skillIcon[1, 0], UIconfig.skillIcon[1, 1], UIconfig.skillIcon[2, 0], UIconfig.skillIcon[2, 1],
                                   UIconfig.skillIcon[3, 0], UIconfig.skillIcon[3, 1] };
   
    /// <summary>
    /// Registers the static instance and hides the run panel as soon as the component starts.
    /// </summary>
    void Start()
    {
        instance = this;
        LTUIManager.instance.HidePanel("GameRunPanel", false);
        Debug.Log("Gamerun");
    }
    /// <summary>
    /// Toggles the object only when its active state differs from the requested one.
    /// </summary>
    private void SetActive(GameObject obj, bool activeself)
    {
        if (obj.activeSelf != activeself)
        {
            obj.SetActive(activeself);
        }
    }
	
    void Update()
    {

        // Compared as text, so the label is rewritten only when the kill count changes.
        if (!KillEnemyNum.text.Equals(LTUIInterface.instance.getKillNumber().ToString()))
        {
            KillEnemyNum.text = LTUIInterface.instance.getKillNumber().ToString();
        }
        // Order each frame is tool buttons, HP, MP, skill pulse and game over; the Escape check
        // comes last and pauses only in the RUNING state.
        CheckToolsBtn();//工具条的自动寻找
   
        CheckHPUpdate();//检查血量
        CheckMPUpdate();
        CheckSkillReserve();//检查技能
        CheckGameOver();//检查游戏失败

        if(Input.GetKeyDown(KeyCode.Escape) && LTUIInterface.instance.getState() == (int)UIGameRunState.RUNING){
        	onpause();
      		return;
        }
    }

    

    private void CheckGameOver()
    {
        // The pause flag set here makes this check fail on later frames, so the panel is not
        // reopened while the game stays paused.
        if (LTUIInterface.instance.isGameOver() && !LTUIInterface.instance.getGamePauseState())
        {
            LTUIInterface.instance.setGameRunPause(true);
            bool isFirstShow = false;
            if (!LTUIManager.instance.getPools().ContainsKey("GameDieOverPanel"))
            {
                isFirstShow = true;
            }
            LTUIManager.instance.ShowPanel("GameDieOverPanel", 100);
            UIGameDieOver dieOver = LTUIManager.instance.GetPanel("GameDieOverPanel").GetComponent<UIGameDieOver>();

            // The continue button's scale tween is reset and replayed on every show, and the panel
            // starts sliding to the origin over 0.3 s while its contents are refreshed.
            TweenScale ts = LTUIManager.instance.GetPanel("GameDieOverPanel").transform.FindChild("all/btns/continue").GetComponent<TweenScale>();
            ts.Reset();
            ts.Play();
            TweenPosition.Begin(dieOver.tp.gameObject, 0.3f, new Vector3(0, 0, 0));
            dieOver.FlushAll();

        }
    }
    private void CheckHPUpdate()
    {
        // HP is redrawn only on frames where isRoleHurt reports damage; FlushAll redraws it every
        // time it is called.
        if (LTUIInterface.instance.isRoleHurt())//检查血量情况
        {
            int heroLevel = LTUIInterface.instance.getHeroLevel(heroId);//获取当前英雄的等级
            int MaxRollHp = LTUIInterface.instance.getCurrentRoleMaxHp(heroId, heroLevel);
            int curHp = Player.self.attribute.CurHp;
            // Fraction of max HP; e.g. 30 of 120 gives 0.25 and the label "30/120". At zero or
            // below, the child named Sprite is hidden.
            HP.value = curHp * 1.0f / MaxRollHp;
            HP.transform.FindChild("Label").GetComponent<UILabel>().text = "" + curHp + "/" + MaxRollHp;

            if (HP.value <= 0)
            {
                HP.transform.FindChild("Sprite").gameObject.SetActive(false);
            }
            else
            {
                HP.transform.FindChild("Sprite").gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Adds a signed delta and clamps the result to 0..100; e.g. 90 + 25 gives 100 and 20 - 50
    /// gives 0.
    /// </summary>
    public void addMp(int valueeDelta)
    {
        MpValue += valueeDelta;
        if (MpValue > 100)
        {
            MpValue = 100;
        }
        else if (MpValue < 0)
        {
            MpValue = 0;
        }
    }
    public void CheckMPUpdate()
    {
        // The flag is cleared before the add value is applied, so each setting of the flag
        // produces one MP change. The skill handlers set it together with a negative value to pay
        // a skill's cost.
        if (LTUIInterface.instance.getIsSkillAddTime())
        {
            LTUIInterface.instance.SetSkillAddTime(false);
            addMp(LTUIInterface.instance.getEnemyDiedAddValue());
            MP.value = MpValue / 100.0f;
            if (MP.value <= 0)
            {
                MP.transform.FindChild("Sprite").gameObject.SetActive(false);
            }
            else
            {
                MP.transform.FindChild("Sprite").gameObject.SetActive(true);
            }
            MP.transform.FindChild("Label").GetComponent<UILabel>().text = "" + MpValue + "/" + 100;
            UIGameTools.self.setSkillRefreshTime(true);
        }
    }
    private void CheckSkillReserve()
    {
        int curStage = LTUIInterface.instance.getState();
        // With full MP outside the GAME_DIE and GAME_PAUSE states, each visible skill button
        // starts its scale tween once. The enabled flag marks the tween as running, so it is not
        // restarted every frame.
        if (MP.value >= 1.0f && curStage != (int)UIGameRunState.GAME_DIE && curStage != (int)UIGameRunState.GAME_PAUSE)
        {
            for (int i = 0; i < skillbtn.Length; i++)
            {
                TweenScale ts = skillbtn[i].GetComponent<TweenScale>();
                if (skillbtn[i].activeSelf && !ts.enabled)
                {
                    ts.enabled = true;
                    ts.Play();
                }
            }
        }
        else
        {
            // Otherwise the tweens on visible buttons are stopped and their scale is snapped back
            // to one, so no button is left mid-pulse.
            for (int i = 0; i < skillbtn.Length; i++)
            {
                TweenScale ts = skillbtn[i].GetComponent<TweenScale>();
                if (skillbtn[i].activeSelf)
                {
                    ts.enabled = false;
                    skillbtn[i].transform.localScale = Vector3.one;
                }
            }
        }
    }
    private void CheckToolsBtn()
    {
        // Because of the break, only the first slot found in state 0 starts sliding in each frame.
        // Slots in state -1 whose button is not at x 0 are sent to retract.
        for (int i = 0; i < 4; i++)
        {
            int toolsCanShow = LTUIInterface.instance.getToolsIndex(i);
            if (toolsCanShow == 0)
            {
                // The button goes to x 90 and its background to x -60, stacked 115 units apart
                // from y -240; e.g. slot 2 lands at y -470.
                TweenPosition Tp = TweenPosition.Begin(ToolsBtn[i], comeoutTime, new Vector3(90, -240 + -115 * i, 0));
                TweenPosition.Begin(ToolsBtn_bgs[i], comeoutTime, new Vector3(-60, -240 + -115 * i, 0));

                // ToolsComeOutOver is called by name when this slide ends. Slot i is addressed as
                // currency type 4 + i.
                Tp.eventReceiver = this.gameObject;
                Tp.callWhenFinished = "ToolsComeOutOver";

                LTUIInterface.instance.setToolsIndex((UICurrencyType)(4 + i), 1);
                break;
            }
            else if (toolsCanShow == -1)
            {
                if ((i == 3 && ToolsBtn[i].transform.localPosition.x != 0) || i != 3 && ToolsBtn[i].transform.localPosition.x != 0)
                {
                    // StartCoroutine runs the coroutine up to its first yield immediately, so its
                    // wait is built with 0 before scaleTime goes back to 5, and the button
                    // retracts without the pulse delay.
                    scaleTime = 0;
                    StartCoroutine(ToolsComeScaleOver(i));
                    scaleTime = 5;
                }
            }
        }
    }

    /// <summary>
    /// Takes the first slot in state 1 whose button is exactly at x 90, meaning its slide-in has
    /// ended. It makes the button pulse up to 1.2 scale, marks the slot 2 and schedules its
    /// retraction.
    /// </summary>
    public void ToolsComeOutOver()
    {
        for (int i = 0; i < 4; i++)
        {
            int toolsCanShow = LTUIInterface.instance.getToolsIndex(i);
            if (toolsCanShow == 1)
            {

                if (ToolsBtn[i].transform.localPosition.x == 90)
                {
                    TweenScale ts = TweenScale.Begin(ToolsBtn[i], 0.5f, Vector3.one * 1.2f);
                    ts.style = UITweener.Style.PingPong;

                    LTUIInterface.instance.setToolsIndex((UICurrencyType) (4 + i), 2);
                    StartCoroutine(ToolsComeScaleOver(i));
                    break;
                }
            }
        }
    }
    /// <summary>
    /// After scaleTime seconds, retracts the slot only if it is still pulsing (2) or was used or
    /// reset in the meantime (-1); any other state is left alone. The button shrinks to 0.8, the
    /// slot becomes 3, and the button and its background slide to x 0 and x -150.
    /// </summary>
    private IEnumerator ToolsComeScaleOver(int toolsIndex)
    {
        yield return new WaitForSeconds(scaleTime);
        int t = LTUIInterface.instance.getToolsIndex(toolsIndex);
        if (t == 2 || t == -1)
        {
            TweenScale ts = TweenScale.Begin(ToolsBtn[toolsIndex], 0.05f, Vector3.one * 0.8f);
            ts.style = UITweener.Style.Once;

            LTUIInterface.instance.setToolsIndex((UICurrencyType)(toolsIndex + 4), 3);

            float target_x = 0;
            TweenPosition.Begin(ToolsBtn_bgs[toolsIndex], getoutTime, new Vector3(target_x - 150, -240 + -115 * toolsIndex, 0));
            TweenPosition tp = TweenPosition.Begin(ToolsBtn[toolsIndex], getoutTime, new Vector3(target_x, -240 + -115 * toolsIndex, 0));

            tp.eventReceiver = this.gameObject;
            tp.callWhenFinished = "ToolsGetOutOver";
        }
    }

    /// <summary>
    /// Takes the first slot in state 3, which is not necessarily the one whose tween ended, and
    /// sets it to -1.
    /// </summary>
    public void ToolsGetOutOver()
    {
        for (int i = 0; i < 4; i++)
        {
            int toolsCanShow = LTUIInterface.instance.getToolsIndex(i);
            if (toolsCanShow == 3)
            {
                LTUIInterface.instance.setToolsIndex((UICurrencyType)(i + 4), -1);
                break;
            }
        }
    }
	//-----------------flush
    public void FlushAll()
    {
        // Redraws everything from current data: the head sprite, both skill icons, the four tool
        // counts (currency 4 + i), and the MP and HP bars. Unlike CheckMPUpdate and CheckHPUpdate,
        // it does not wait for a flag.
        if (herohead.spriteName != UIconfig.gameRunHead[heroId])
        {
            herohead.spriteName = UIconfig.gameRunHead[heroId];
        }
        skillBgSet(heroId,0);
        skillBgSet(heroId, 1);

        for (int i = 0; i < 4; i++)
        {
            UILabel un =	ToolsBtn[i].transform.FindChild("number").GetComponent<UILabel>();
            un.text = "" + LTUIInterface.instance.GetPlayerCurrency((UICurrencyType)(4+i));
        }

        MP.value = MpValue /100.0f;

        MP.transform.FindChild("Label").GetComponent<UILabel>().text = "" + MpValue + "/" + 100;
        if (MP.value <= 0)
        {
            MP.transform.FindChild("Sprite").gameObject.SetActive(false);
        }
        else
        {
            MP.transform.FindChild("Sprite").gameObject.SetActive(true);
        }

        int heroLevel = LTUIInterface.instance.getHeroLevel(heroId);//获取当前英雄的等级
        int MaxRollHp = LTUIInterface.instance.getCurrentRoleMaxHp(heroId, heroLevel);
        int curHp = Player.self.attribute.CurHp;
        HP.value = curHp * 1.0f / MaxRollHp;
        HP.transform.FindChild("Label").GetComponent<UILabel>().text = "" + curHp + "/" + MaxRollHp;
        if (HP.value <= 0)
        {
            HP.transform.FindChild("Sprite").gameObject.SetActive(false);
        }
        else
        {
            HP.transform.FindChild("Sprite").gameObject.SetActive(true);
        }
    }
  
    //-------------------------
    public void onpause()
    {
        // The sound plays even when the game is already paused. When the pools held no
        // GamePausePanel before this call, the tween setup is skipped. On later shows, a panel
        // left off-centre, e.g. at x -750 after the upgrade path, is first moved to x 750, so it
        // always slides in from the right over 0.5 s.
        MusicManager.self.PlayDialogOut_In();
        if (!LTUIInterface.instance.getGamePauseState())
        {	
            LTUIInterface.instance.setGameRunPause(true);
            bool isFirstShow = false;
            if (!LTUIManager.instance.getPools().ContainsKey("GamePausePanel"))
            {
                isFirstShow = true;
            }
            LTUIManager.instance.ShowPanel("GamePausePanel", 1000);
            LTUIInterface.instance.setState((int)UIGameRunState.GAME_PAUSE);
			
            if (isFirstShow)
            {
                return;
            }
            UIGamePause pause = LTUIManager.instance.GetPanel("GamePausePanel").GetComponent<UIGamePause>();
            // Reset only on later shows, because the first show returns before this line.
            LTUIInterface.instance.setTipsShowIndex(-1);
            if (pause != null)
            {
                TweenPosition tp = pause.tp;
                if (tp != null)
                {
                    if (tp.gameObject.transform.localPosition.x != 0)
                    {
                        tp.gameObject.transform.localPosition = new Vector3(750,tp.gameObject.transform.localPosition.y,tp.gameObject.transform.localPosition.z) ;
                    }
                    TweenPosition.Begin(pause.tp.gameObject, 0.5f, new Vector3(0, 0, 0));
                }
            }
        }
        else
        {
            Debug.Log("current game state is already pause!!!");
        }
    }

    public void onClickToToolsShop(GameObject obj)
    {
        // Ignored while paused. Otherwise it pauses, refreshes the shop, sets its scroll bar size
        // to 0.55 and slides it to (0, 84). The tool handlers call it with null when a retracted
        // tool button is tapped and there is no stock.
        MusicManager.self.playButtonClick();
        if (!LTUIInterface.instance.getGamePauseState())
        {
			LTUIInterface.instance.setGameRunPause(true);
            LTUIManager.instance.ShowPanel("GameRunToolsShopPanel", 100);
            UIGameRunToolsShop toolsShop = LTUIManager.instance.GetPanel("GameRunToolsShopPanel").GetComponent<UIGameRunToolsShop>();
            toolsShop.FlushAll();
            toolsShop.sliderTools.GetComponent<UIScrollBar>().barSize = 0.55f;
            if (toolsShop.tp != null)
            {
                TweenPosition.Begin(toolsShop.tp.gameObject, 0.3f, new Vector3(0, 84, 0));
                MusicManager.self.PlayDialogOut_In();
            }
        }
    }
    /// <summary>
    /// Shares its flow with the other four tool handlers. With stock, one item is spent, its effect
    /// applied, the slot set to -1 so its button retracts, and the counts refreshed. Without stock,
    /// a button that is still out (x not 0) pauses the game, records the item type and calls
    /// PayAddCurrency for Tools_all, while a retracted button opens the tool shop.
    /// </summary>
    public void OnClickTools_DoubleAttack(GameObject obj)
    {
        // CostCurrency is reached only when ItemsFactory allows the tool, so a disallowed tool
        // spends nothing and the click has no effect.
        bool isOpenTool = ItemsFactory.factory != null && ItemsFactory.factory.CheckUseItem(ItemType.ITEM_DOUBLEATTACK);
        if (isOpenTool && LTUIInterface.instance.CostCurrency(UICurrencyType.Tools3_DoubleAttack, 1))
        {
            MusicManager.self.playButtonClick();
            LTUIInterface.instance.OnClickTools_Double_Attack();
            LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools3_DoubleAttack, -1);
            FlushAll();
        }
        else if (isOpenTool)
        {
            if (obj.transform.localPosition.x != 0f)
            {
                MusicManager.self.playButtonClick();
                LTUIInterface.instance.setGameRunPause(true);
                LTUIInterface.instance.curItemType = UICurrencyType.Tools3_DoubleAttack;
                LTUIInterface.instance.PayAddCurrency(UICurrencyType.Tools_all, 1);
            }
            else
            {
                MusicManager.self.PlayDialogOut_In();
                onClickToToolsShop(null);
            }
        }
    }
    /// <summary>
    /// Same flow as OnClickTools_DoubleAttack, for the Tools2_WudiChange item.
    /// </summary>
    public void OnClickTools_Wudi(GameObject obj)
    {
        bool isOpenTool = ItemsFactory.factory != null && ItemsFactory.factory.CheckUseItem(ItemType.ITEM_SHAPECHANGED);
        if (isOpenTool && LTUIInterface.instance.CostCurrency(UICurrencyType.Tools2_WudiChange, 1))
        {
            MusicManager.self.playButtonClick();
            LTUIInterface.instance.OnClickTools_Wudi();
            LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools2_WudiChange, -1);
            FlushAll();
        }
        else if (isOpenTool)
        {
            if (obj.transform.localPosition.x != 0f)
            {
                MusicManager.self.playButtonClick();
                LTUIInterface.instance.setGameRunPause(true);
                LTUIInterface.instance.curItemType = UICurrencyType.Tools2_WudiChange;
                LTUIInterface.instance.PayAddCurrency(UICurrencyType.Tools_all, 1);
            }
            else
            {
                MusicManager.self.PlayDialogOut_In();
                onClickToToolsShop(null);
            }
        }
    }
    /// <summary>
    /// Same flow as OnClickTools_DoubleAttack, for the Tools1_Protect item.
    /// </summary>
    public void OnClickTools_Protect(GameObject obj)
    {
        bool isOpenTool = ItemsFactory.factory != null && ItemsFactory.factory.CheckUseItem(ItemType.ITEM_PROTECT);
        if (isOpenTool && LTUIInterface.instance.CostCurrency(UICurrencyType.Tools1_Protect, 1))
        {
            MusicManager.self.playButtonClick();
            LTUIInterface.instance.OnClickTools_Protect();
            LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools1_Protect, -1);
            FlushAll();
        }
        else if (isOpenTool)
        {
            if (obj.transform.localPosition.x != 0)
            {
                MusicManager.self.playButtonClick();
                LTUIInterface.instance.setGameRunPause(true);
                LTUIInterface.instance.curItemType = UICurrencyType.Tools1_Protect;
                LTUIInterface.instance.PayAddCurrency(UICurrencyType.Tools_all, 1);
            }
            else
            {
                MusicManager.self.PlayDialogOut_In();
                onClickToToolsShop(null);
            }
        }
    }
    /// <summary>
    /// Same flow as OnClickTools_DoubleAttack, for the Tools4_HpRecovery item.
    /// </summary>
    public void OnClickTools_HpRecovery(GameObject obj)
    {
        bool isOpenTool = ItemsFactory.factory != null && ItemsFactory.factory.CheckUseItem(ItemType.ITEM_ADDBLOOD);
        if (isOpenTool && LTUIInterface.instance.CostCurrency(UICurrencyType.Tools4_HpRecovery, 1))//不需要弹出购买Panel
        {
            MusicManager.self.playButtonClick();
            LTUIInterface.instance.OnClickTools_HpRecovery();
            LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools4_HpRecovery, -1);
            FlushAll();
        }
        else if (isOpenTool)
        {
            if (obj.transform.localPosition.x != 0)
            {
                MusicManager.self.playButtonClick();
                LTUIInterface.instance.setGameRunPause(true);
                LTUIInterface.instance.curItemType = UICurrencyType.Tools4_HpRecovery; ;
                LTUIInterface.instance.PayAddCurrency(UICurrencyType.Tools_all, 1);
            }
            else
            {
                MusicManager.self.PlayDialogOut_In();
                onClickToToolsShop(null);
            }
        }
    }
    /// <summary>
    /// Same flow as OnClickTools_DoubleAttack, for Tools5_YijiBisha, whose effect runs through
    /// RunClickLeft_YiJiBiSha.
    /// </summary>
    public void OnClickTools_YiJiBiSha(GameObject obj)
    {
        bool isOpenTool = ItemsFactory.factory != null && ItemsFactory.factory.CheckUseItem(ItemType.ITEM_MUSTKILL);
        if (isOpenTool && LTUIInterface.instance.CostCurrency(UICurrencyType.Tools5_YijiBisha, 1))
        {
            MusicManager.self.playButtonClick();
            LTUIInterface.instance.RunClickLeft_YiJiBiSha();
            LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools5_YijiBisha, -1);
            FlushAll();
        }
        else if (isOpenTool)
        {
            if (obj.transform.localPosition.x != 0)
            {
                MusicManager.self.playButtonClick();
                LTUIInterface.instance.setGameRunPause(true);
                LTUIInterface.instance.curItemType = UICurrencyType.Tools5_YijiBisha;
                LTUIInterface.instance.PayAddCurrency(UICurrencyType.Tools_all, 1);
            }
            else
            {
                MusicManager.self.PlayDialogOut_In();
                onClickToToolsShop(null);
            }
        }
    }
    
    //skill
    private IEnumerator skillFlute(UISprite obj, UISlider slide)
    {
        // Shrinks the sprite's width to 0 over 0.3 s, then zeroes the slider and restores the
        // width saved before the tween.
        int width = obj.width;
        TweenWidth.Begin(obj, 0.3f, 0);
        yield return new WaitForSeconds(0.3f);
        slide.value = 0;
        obj.width = width;
    }
    /// <summary>
    /// Fires the hero's first skill, but only when MpValue is full. The skill level comes from the
    /// button sprite's name and the skill type from slot 0, and the switch turns the type into a
    /// role row and data index for UIReadData. If SetSkillValue accepts the value, the cost is
    /// queued as a negative add value and flagged, so the next CheckMPUpdate subtracts it from MP.
    /// </summary>
    public void onClickItemTool1()
    {
        MusicManager.self.playButtonClick();
        if (MpValue < 100)
        {
            return;
        }
        // A Background sprite name ending in "1" selects level slot 0; any other name selects slot
        // 1.
        int state = skillbtn[0].transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName.EndsWith("1") ? 0 : 1;
        int levelCanUse = LTUIInterface.instance.getHeroSkillLevel(heroId, state);
        UISkillType type = LTUIInterface.instance.getHeroSkillType(heroId, 0);
 
        int indexdata = 0;
        int indexrole = 0;
        switch (type)
        {
            case UISkillType.Specific_1:
            case UISkillType.Specific_2:
                // Hero-specific skills use the hero's own row and keep the hero's level; e.g. hero
                // 1 gives row 2 and index 4 + (type - 1).
                indexdata = 2 * (heroId + 1) + ((int)type - 1);
                indexrole = (heroId + 1);
                break;
            case UISkillType.Lightning_Storm:
            case UISkillType.Fire_Storm:
                indexrole = -1;
                // All other types are indexed by their position after Specific_2 in UISkillType.
                // They are looked up at level 1, because levelCanUse is forced to 0 and 1 is added
                // at the lookup.
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            case UISkillType.Whirl_Wind:
            case UISkillType.Shadow_Step:
                indexrole = 1;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            case UISkillType.Frost_Nova:
            case UISkillType.Magic_Shield:
                indexrole = 2;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            case UISkillType.Snow_Ball:
            case UISkillType.Nature_help:
                indexrole = 3;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            case UISkillType.Evil_change:
            case UISkillType.Evil_skill:
                indexrole = 4;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            default:
			
                indexrole = (heroId + 1);
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
        }


        UISkillDataConstruct skillData = UIReadData.instance.getCurSkillData(indexrole, indexdata, levelCanUse + 1);
        int skillValue = 0;
        // Hero-specific skills read the exclusive property value; all other skills read the
        // unexclusive one.
        if (type == UISkillType.Specific_1 || type == UISkillType.Specific_2)
        {
            skillValue = skillData.property_value_exclusive;
        }
        else
        {
            skillValue = skillData.property_value_Unexclusive;
        }
        if (LTUIInterface.instance.SetSkillValue(type, skillValue))
        {
            LTUIInterface.instance.setEnemyDiedAddValue(-skillData.SkillCost);
            LTUIInterface.instance.SetSkillAddTime(true);
        }
    }
    /// <summary>
    /// Same flow as onClickItemTool1 for the second skill, with the level taken from skillbtn[1]'s
    /// sprite name and the type from slot 1.
    /// </summary>
    public void onClickItemTool2()
    {
        MusicManager.self.playButtonClick();
        if (MpValue < 100)
        {
            return;
        }

		int state = skillbtn[1].transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName.EndsWith("1") ? 0 : 1;
        int levelCanUse = LTUIInterface.instance.getHeroSkillLevel(heroId, state);
        UISkillType type = LTUIInterface.instance.getHeroSkillType(heroId, 1);
        int indexdata = 0;
        int indexrole = 0;
        switch (type)
        {
            case UISkillType.Specific_1:
            case UISkillType.Specific_2:
                indexdata = 2 * (heroId+1) + ((int)type - 1);
                indexrole = (heroId+1);
                break;
            case UISkillType.Lightning_Storm:
            case UISkillType.Fire_Storm:
                indexrole = -1;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            case UISkillType.Whirl_Wind:
            case UISkillType.Shadow_Step:
                indexrole = 1;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            case UISkillType.Frost_Nova:
            case UISkillType.Magic_Shield:
                indexrole = 2;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            case UISkillType.Snow_Ball:
            case UISkillType.Nature_help:
                indexrole = 3;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            case UISkillType.Evil_change:
            case UISkillType.Evil_skill:
                indexrole = 4;
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
            default:
                indexrole = (heroId + 1);
                indexdata = (int)type - ((int)UISkillType.Specific_2 + 1);
                levelCanUse = 0;
                break;
        }
        UISkillDataConstruct skillData = UIReadData.instance.getCurSkillData(indexrole, indexdata, levelCanUse + 1);
        int skillValue = 0;
        if (type == UISkillType.Specific_1 || type == UISkillType.Specific_2)
        {
            skillValue = skillData.property_value_exclusive;
        }
        else
        {
            skillValue = skillData.property_value_Unexclusive;
        }
       
        if (LTUIInterface.instance.SetSkillValue(type, skillValue))
        {
            LTUIInterface.instance.setEnemyDiedAddValue( -skillData.SkillCost);
            LTUIInterface.instance.SetSkillAddTime(true);
        }
    }

    /// <summary>
    /// Shows or hides skill button IconIndex based on the role's skill type and picks its icon. The
    /// type is matched against LTUIInterface.skilltype from index 1 to len + 2. Matches below len
    /// use the local skilltype at the same index, while len, len + 1 and len + 2 map to the role's
    /// entries (role + 1) * 2 plus 0, 1 or 2; e.g. for role 1 they give entries 4, 5 and 6. With no
    /// match, the icon is left unchanged.
    /// </summary>
    public void skillBgSet(int role,int IconIndex)
    {
        UISkillType type = LTUIInterface.instance.getHeroSkillType(role, IconIndex);
        if (!type.Equals(UISkillType.Skill_null))
        {
            if (!skillbtn[IconIndex].activeSelf)
            {
                skillbtn[IconIndex].SetActive(true);
            }
            string typestr = null;
            int len = (UIconfig.RoleMax + 1) * 2;
            for (int i = 1; i < len + 2 + 1; i++)
            {
                if (type.Equals(LTUIInterface.instance.skilltype[i]))
                {
                    if (i >= len)
                    {
                        typestr = skilltype[(role + 1) * 2 + (i - len)];
                    }
                    else
                    {
                        typestr = skilltype[i];
                    }
                    break;
                }
            }
            UISprite showSkill = skillbtn[IconIndex].transform.FindChild("Background").gameObject.GetComponent<UISprite>();
            if (typestr == null)
            {
                if (!skillbtn[IconIndex].activeSelf)
                {
                    skillbtn[IconIndex].SetActive(true);
                }
            }
            else    
            {
                showSkill.spriteName = typestr;
            }
        }
        else
        {
            if (skillbtn[IconIndex].activeSelf)
            {
               
                skillbtn[IconIndex].SetActive(false);
            }
        }
    }

    //游戏内道具及技能属性，die的时候的重置
    public void ResetDatas()
    {
        // Sets these four tool items' slots to -1; a button in state -1 that is not at x 0 is
        // retracted by the next CheckToolsBtn.
        LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools1_Protect, -1);
        LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools3_DoubleAttack, -1);
        LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools4_HpRecovery, -1);
        LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools5_YijiBisha, -1);
    }

    public void SetToolsVisible(bool isVisible)
    {
        // Slots are reset before buttons are shown or hidden. Each button and its background are
        // toggled together, keyed on the button's own active state.
        ResetDatas() ;
        if(isVisible)
        {
            isToolsShow = true;
            for (int i = 0; i < ToolsBtn.Length; i++)
            {
                if (!ToolsBtn[i].gameObject.activeSelf)
                {
                    ToolsBtn[i].gameObject.SetActive(true);
                    ToolsBtn_bgs[i].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            isToolsShow = false;
            for (int i = 0; i < ToolsBtn.Length; i++)
            {
                if (ToolsBtn[i].gameObject.activeSelf)
                {
                    ToolsBtn[i].gameObject.SetActive(false);
                    ToolsBtn_bgs[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
