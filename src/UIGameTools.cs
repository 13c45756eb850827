/*
 * Drives the in-game HUD by polling LTUIInterface every frame. While the state is GS_GAME_RUN, it
 * updates the cooldown fill of four tool icons and two skill icons. In the same state it shows the
 * tutorial tip picked by getTipsShowIndex and flashes a red overlay when the role is hurt. In
 * pause it hides every tip. In every state it shows the combo counter built from digit sprites and
 * hides it once the count stops growing for comboShowtime seconds. The hurt and combo flags are
 * cleared back through LTUIInterface once handled.
 */
using UnityEngine;
using System.Collections;

public class UIGameTools : MonoBehaviour
{
    /// <summary>
    /// These indices match the order of gameTools and the cases in updateBackFillAmount.
    /// </summary>
    public const int INDEX_PROTECT = 0;//保护
    public const int INDEX_DOUBLEATTACK = 1;//双倍伤害
    public const int INDEX_HPRECOVERY = 2;//生命恢复

	public const int INDEX_YIJIBISHA = 3;//一键必杀

    public static UIGameTools self;
    public UISprite[] gameTools;
    public UISprite[] gameSkills;

    public GameObject wenbenDesc;
    public TweenPosition[] tips;
    public TweenPosition[] attacktips;
    public GameObject comboNum;
    public Animation anim;

    public TweenAlpha hurtEffect;
    private int hurtalphaTime;

    /// <summary>
    /// Indexed by hero id; each name is a child object under every attack tip.
    /// </summary>
    private string[] particleName = {"Scratch","bingtrail","lanmaotuowei2","yilidan"};

    /// <summary>
    /// -1 means no tip is shown.
    /// </summary>
    private int tipsIndex = -1;
    public GameObject combo;
    /// <summary>
    /// Seconds the combo counter stays visible without the count increasing.
    /// </summary>
    public float comboShowtime = 1.2f;
	/// <summary>
	/// One trail object per hero, indexed by hero id.
	/// </summary>
	public GameObject[] effection;

    void Start()
    {
        self = this;
        tipsIndex = -1;
        // gameTools must have at least four entries; every tool icon starts empty.
        for (int i = 0; i < 4; i++)
        {
            gameTools[i].fillAmount = 0;
        }
		resetPlayerTuowei (LTUIInterface.instance.getHeroId ());
        hurtEffect.gameObject.SetActive(false);
        hurtalphaTime = 0;
        Debug.Log("GameTools");
    }
	
	/// <summary>
	/// Turns off every trail effect and hands the current hero's object to the interface. heroId
	/// must be a valid index into effection.
	/// </summary>
	public void resetPlayerTuowei(int heroId){
		for (int i = 0; i < effection.Length;i++) {
			effection[i].SetActive(false);
		}
		LTUIInterface.instance.setoperateEffectionObj(effection[heroId]);
	}
	
	// Update is called once per frame
	void Update()
	{
		int state = LTUIInterface.instance.getState();
		int heroid = LTUIInterface.instance.getHeroId();
        if (state == UIconfig.GS_GAME_RUN)
        {
            updateBackFillAmount(0);
            updateBackFillAmount(1);
            updateBackFillAmount(2);
            updateBackFillAmount(3);

            updateSkillFillAmount(heroid, 0);
            updateSkillFillAmount(heroid, 1);
            // The flag is cleared right after the skill fills are computed, so skill icons update
            // only on frames where something called setSkillRefreshTime(true) since the last
            // Update.
            self.setSkillRefreshTime(false);
			
			tipsIndex = LTUIInterface.instance.getTipsShowIndex();
			// Tip index mapping: 0 to 3 show the tool tip with that index, 4 hides every tip, 5 to
			// 7 show attack tips, and anything else hides them all.
			switch(tipsIndex){
			case 0://道具保护屏障
			case 1://道具双倍伤害
			case 2://道具范围清屏
			case 3:
				TutorialsCheck(1,tipsIndex);
				break;
			case 4://语言提示
				TutorialsCheck(0,tipsIndex);
				break;
			case 5:
			case 6:
			case 7:
				TutorialsCheck(2 , tipsIndex);
				break;
			case -1:
			default:
				TutorialsCheck(-1,tipsIndex);
				break;
			}
			
            hurtRedShineCheck();
            updateBombWenziCheck();
        }
        else if (state == UIconfig.GS_GAME_PAUSE){
			TutorialsCheck(-1,-1);
        }

        // Runs in every state, so a visible combo keeps counting down toward hiding even while
        // paused.
        updateComBoCheck();
	}

    /// <summary>
    /// Type 1 shows only tips[index] and hides the others; any other type hides every tool tip. The
    /// attack section then runs separately.
    /// </summary>
    private void TutorialsCheck(int tutorialType ,int index)
    {//tutorialType 1 tools 0 normal tips -1 none 2 attck tips
		if(tutorialType == 1){//道具教学
			for (int i = 0; i < tips.Length; i++)
			{
				if (index == i)
				{
					tips[i].gameObject.SetActive(true);
				}
				else if(tips[i].gameObject.activeSelf){
					tips[i].gameObject.SetActive(false);
				}
			}
		}
		else {
			for (int i = 0; i < tips.Length; i++)
			{
				if(tips[i].gameObject.activeSelf){
					tips[i].gameObject.SetActive(false);
				}
			}
		}
		
		if(tutorialType == 2){//攻击教学
			// Attack tip i matches the tipsIndex field at i + 5, not the index argument; tip 5
			// shows attacktips[0].
			for (int i = 0; i < attacktips.Length; i++)
			{
				if (tipsIndex == i + 5)
				{
					attacktips[i].gameObject.SetActive(true);
					
					wenbenDesc.SetActive(true);
					
					// Each attack tip must have a child named after the current hero's particle,
					// since it is dereferenced before the null check.
					GameObject childObj = attacktips[i].transform.Find(particleName[LTUIInterface.instance.getHeroId()]).gameObject;
					if(childObj != null && !childObj.activeSelf){
						childObj.SetActive(true);
                    }
				}			
				else if (attacktips[i].gameObject.activeSelf)
				{
					attacktips[i].gameObject.SetActive(false);
					// The shared description is hidden together with any attack tip being turned
					// off.
					wenbenDesc.SetActive(false);
					GameObject childObj = attacktips[i].transform.Find(particleName[LTUIInterface.instance.getHeroId()]).gameObject;
					if(childObj != null && childObj.activeSelf){
						childObj.SetActive(false);
                    }
				}
			}
		}
		else{
			for (int i = 0; i < attacktips.Length; i++){
				if(attacktips[i].gameObject.activeSelf){
					attacktips[i].gameObject.SetActive(false);
					wenbenDesc.SetActive(false);
					GameObject childObj = attacktips[i].transform.Find(particleName[LTUIInterface.instance.getHeroId()]).gameObject;
					if(childObj != null && childObj.activeSelf){
						childObj.SetActive(false);
					}
				}
			}
		}
		
    }

    /// <summary>
    /// Each of these three methods restarts the attack tip with its index through Tutorial.
    /// </summary>
    public void TutorialTweenOver()
    {
        Tutorial(0);
    }

    public void TutorialTweenOver1()
    {
        Tutorial(1);
    }
	
	public void TutorialTweenOver2()
    {
        Tutorial(2);
    }

    private bool turialCantReset = false;
    /// <summary>
    /// Hides the hero particle on the tip at once and hands the replay to delay_.
    /// </summary>
    private void Tutorial(int index)
    {
        TweenPosition tp = attacktips[index].GetComponent<TweenPosition>();
        TweenAlpha ap = attacktips[index].GetComponent<TweenAlpha>();

        GameObject childObj = attacktips[index].transform.Find(particleName[LTUIInterface.instance.getHeroId()]).gameObject;
        childObj.SetActive(false);

        turialCantReset = true;

        StartCoroutine(delay_(tp, ap, attacktips[index].gameObject));
    }

    /// <summary>
    /// After 0.5 s, snaps the tip to its tweens' start position and alpha. After another 0.5 s,
    /// replays both tweens forward and turns the particle back on.
    /// </summary>
    IEnumerator delay_(TweenPosition tp, TweenAlpha ap, GameObject obj)
    {
       
         yield return new WaitForSeconds(0.5f);

         obj.transform.localPosition = tp.from;
         obj.gameObject.GetComponent<UIWidget>().alpha = ap.from;

		obj.transform.localPosition = tp.from;
		
        yield return new WaitForSeconds(0.5f);

        tp.Reset();
        tp.PlayForward();
        ap.Reset();
        ap.PlayForward();
        
        GameObject childObj = obj.transform.FindChild(particleName[LTUIInterface.instance.getHeroId()]).gameObject;
        childObj.SetActive(true);

        turialCantReset = false;

        yield break;
    }

    private void hurtRedShineCheck()
    {
        // The hurt flag is one-shot: each hit restarts the fade at full alpha and clears the flag,
        // so later frames don't restart it; TweenOver hides the overlay.
        if (LTUIInterface.instance.isRoleHurt())
        {
            hurtEffect.gameObject.SetActive(true);
            hurtEffect.Reset();
            hurtEffect.gameObject.GetComponent<UISprite>().alpha = 1;
            hurtEffect.PlayForward();
            LTUIInterface.instance.setRoleHurt(false);
        }
    }

    private void updateBombWenziCheck()
    {
    }

    public float getComboShowTime()
    {
        return comboShowtime;
    }

    private int PreCombo = 0;
    private float Combo_curshowTime = 0;
    private int combos = 0;
    private bool skillrefresh = false;

    private void updateComBoCheck(){
        if(LTUIInterface.instance.isComboTime())
        {
            string combostr = LTUIInterface.instance.getComboValue().ToString();

            // Only counts of at least 2 that have not dropped below the shown value are drawn; an
            // equal value changes nothing.
            if (combos <= int.Parse(combostr) && int.Parse(combostr) >= 2 )
            {
                if (combos != int.Parse(combostr)) {
                    anim.Play();

                    combos = int.Parse(combostr);

                    GameObject t3 = comboNum.transform.Find("3").gameObject;
                    GameObject t2 = comboNum.transform.Find("2").gameObject;
                    GameObject t1 = comboNum.transform.Find("1").gameObject;

                    // Splits the count into digits. For example, 123 gives sprites combo_1,
                    // combo_2, combo_3 in the three-digit group. Counts below 10 use group "1",
                    // and 10 to 99 use group "2".
                    int combo300 = combos / 100;
                    int combo30 = (combos / 10 )% 10;
                    int combo3 = (combos) % 10;

                    if (combos >= 100)
                    {
                        UISprite p1 = t3.transform.Find("100").GetComponent<UISprite>();
                        UISprite p2 = t3.transform.Find("10").GetComponent<UISprite>();
                        UISprite p3 = t3.transform.Find("1").GetComponent<UISprite>();

                        p1.spriteName = "combo_" + combo300;
                        p2.spriteName = "combo_" + combo30;
                        p3.spriteName = "combo_" + combo3;

                        if (!t3.activeSelf)
                            t3.SetActive(true);
                        if (t2.activeSelf)
                            t2.SetActive(false);
                        if(t1.activeSelf)
                            t1.SetActive(false);
                    }
                    else if (combos >= 10)
                    {
                        UISprite p1 = t2.transform.Find("10").GetComponent<UISprite>();
                        UISprite p2 = t2.transform.Find("1").GetComponent<UISprite>();

                        p1.spriteName = "combo_" + combo30;
                        p2.spriteName = "combo_" + combo3;


                        if (!t2.activeSelf)
                            t2.SetActive(true);

                        if (t3.activeSelf)
                            t3.SetActive(false);
						if(t1.activeSelf)
                            t1.SetActive(false);
                    }
                    else {
                        UISprite p1 = t1.transform.Find("1").GetComponent<UISprite>();
                        p1.spriteName = "combo_" + combo3;

                        if (!t1.activeSelf)
                            t1.SetActive(true);

                        if (t3.activeSelf)
                            t3.SetActive(false);
						if(t2.activeSelf)
                            t2.SetActive(false);
                    }



                    if(!combo.activeSelf)
                        combo.SetActive(true);
                }
            }
            else
            {
                // A count below 2 or below the shown value hides the counter and ends the combo
                // window.
                combos = -1;
                combo.SetActive(false);
                LTUIInterface.instance.setComboTime(false);
            }
        }

        // Any growth restarts the timer. After comboShowtime seconds without growth (1.2 by
        // default), the counter hides and PreCombo drops to -1, so the next combo restarts the
        // timer.
        if (PreCombo < combos)
        {
            PreCombo = combos;
            Combo_curshowTime = 0.0f;
        }
        else
        {
            Combo_curshowTime +=UnityEngine.Time.deltaTime;

            if (Combo_curshowTime > comboShowtime)
            {
                PreCombo = -1;
                Combo_curshowTime = 0.0f;
                combos = -1;
                combo.SetActive(false);
                LTUIInterface.instance.setComboTime(false); 
            }
        }
    }

    /// <summary>
    /// Index 0 to 3 are mapped in the tool bar's order. Any other index uses the Protect timer.
    /// useTime of -1 means the item is not active.
    /// </summary>
    private void updateBackFillAmount(int index)
    {
        UICurrencyType uci = UICurrencyType.Tools1_Protect;
        switch (index)
        {
            case 0:
                {
                    uci = UICurrencyType.Tools1_Protect;
                    break;
                }
            case 1:
                {
                    uci = UICurrencyType.Tools3_DoubleAttack;
                    break;
                }
            case 2:
                {
                    uci = UICurrencyType.Tools4_HpRecovery;
                    break;
                }
            case 3:
                {
                    uci = UICurrencyType.Tools5_YijiBisha;
                    break;
                }
        }
        // -1 means the tool is inactive. The tool's duration comes from tools_cons row index + 1.
        float useTime = LTUIInterface.instance.getToolsUseTime(uci);
        if (useTime != -1)
        {
            float time = UIReadData.instance.tools_cons[index + 1].toolsUseTime;
            if (useTime >= time)
            {
                useTime = -1;
                gameTools[index].fillAmount = 0;
            }
            else if (useTime > 0)
            {
                // The fill equals useTime / time. For example, a duration of 10 with 4 elapsed
                // gives p 0.6 and a fill of 0.4. The fill rises toward 1 and drops to 0 when the
                // duration expires.
                float p = (time - useTime) / time;
                gameTools[index].fillAmount = 1 - p;
            }
            else
            {
                gameTools[index].fillAmount = 0;
            }
        }
        else
        {
            gameTools[index].fillAmount = 0;
        }
    }

    public void setSkillRefreshTime(bool timeon)
    {
        skillrefresh = timeon;
    }

    private void updateSkillFillAmount(int role, int index)
    {
        float useTime = -1;
        if (skillrefresh)
        {
            int skilllevel = LTUIInterface.instance.getHeroSkillLevel(role, index);
            UISkillType st = LTUIInterface.instance.getHeroSkillType(role, index);
            int type = 0;
            int heroid = 0;
            switch (st)
            {
                case UISkillType.Specific_1://大招
                    {
                        heroid = (role + 1);
                        type = 2 * (role + 1) + (int)(st - UISkillType.Specific_1);
                        break;
                    }
                case UISkillType.Specific_2:
                    {
                        heroid = (role + 1);
                        type = 2 * (role + 1) + (int)(st - UISkillType.Specific_1);
                        break;
                    }
                case UISkillType.Lightning_Storm:
                case UISkillType.Fire_Storm:
                    {//炸弹类型
                        heroid = -1;
                        type = (int)st - (int)UISkillType.Specific_1 - 2;
                        break;
                    }
                default:
                    {
                        heroid = (role + 1);
                        type = (int)st - (int)UISkillType.Specific_1 - 2;
                        break;
                    }
            }
            int needEnegry = 100;
            // The fill depends only on MP: energy is MP.value times 100 against 100 needed. For
            // example, MP 0.4 gives a fill of 0.6, and full MP gives 0.
            float energy = (UIGameRun.instance.MP.value * 100);
            if (needEnegry <= energy)
            {
                gameSkills[index].fillAmount = 0;
            }
            else
            {
                gameSkills[index].fillAmount = 1 - energy / needEnegry;
            }
        }
    }

    public void TweenOver()
    {
        hurtEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the whole combo counter.
    /// </summary>
    public void TweenAlphaOver()
    {
        combo.SetActive(false);
    }

    System.Collections.IEnumerator waitForASecond()
    {
        yield return new WaitForSeconds(0.001f);
    }
}
