/*
 * Runs a hero-upgrade panel that shows current and next-level stats and passes upgrade purchases
 * to LTUIInterface. Each time the panel is enabled it reads the current hero and level, sets the
 * two button sprites, and fills the level, HP, attack, luck and skill labels from UIReadData rows.
 * Buttons and Escape stay locked until onFinishTweenPosition sets TweenPositionOver at the end of
 * the slide-in tween. Closing sets closeCurrentPanel and plays the tween in reverse. When that
 * reverse tween finishes, this panel is hidden and, depending on game state, the pause, account or
 * die-over panel is shown and slid in. Hero level 4 is treated as the cap throughout.
 */
using UnityEngine;

public class UIGameRunUpdateRole : MonoBehaviour {

    /// <summary>
    /// Input gate: false while the panel tween runs, reset on enable and on close, and set true
    /// only by onFinishTweenPosition.
    /// </summary>
    public bool TweenPositionOver = false;

    public UISprite ClicktoTop;
    public UISprite ClicktoAddone;
    /// <summary>
    /// Marks the running tween as the closing one, so onFinishTweenPosition hides the panel instead
    /// of only unlocking input.
    /// </summary>
    public bool closeCurrentPanel = false;

    public TweenPosition tp;
    /// <summary>
    /// updateRoleAllProperty fills index 0 and 1 of these arrays, and for HP, attack and luck a
    /// difference text at index 2, so each array needs at least that many entries.
    /// </summary>
    public UILabel[] currentHP;
    public UILabel[] currentAttack;
    public UILabel[] currentLucky;
    public UILabel[] currentSkills;
    public UILabel[] currentLevels;
    public UILabel driftWords;

	void OnEnable(){
		// Relocks input on every enable, so nothing responds until the slide-in tween calls
		// onFinishTweenPosition.
		TweenPositionOver = false;
		FlushAll ();
	}

	void Update(){
		if(Input.GetKeyDown( KeyCode.Escape)){
			// Escape closes the panel only when the game state names this panel and its tween has
			// finished.
			if(LTUIInterface.instance.getState() == UIconfig.GS_GAME_UPDATE_HERO_ROLE &&
				TweenPositionOver){
				onClose(null);

                 //按钮窗口打开关闭音效
                MusicManager.self.PlayDialogOut_In();
			}
		}
	}
	
	public void FlushAll(){
        int roleID = LTUIInterface.instance.getHeroId();
		int roleLevel = LTUIInterface.instance.getHeroLevel(roleID);

        // At level 4 the top button is greyed out and the add-one sprite shows the top-level
        // image; below that both get their active sprites.
        if (roleLevel >= 4){
			ClicktoTop.spriteName = "button_unclick";
			ClicktoAddone.spriteName = "toplevel";
		}
		else{
			ClicktoTop.spriteName = "button_back";
			ClicktoAddone.spriteName = "upgrade";
		}
	
		int curLevel = LTUIInterface.instance.getHeroLevel(roleID);
		int nextLevel = LTUIInterface.instance.getHeroNextLevel(roleID);

		if(curLevel >= 4){
			ClicktoTop.spriteName = "button_unclick";
			ClicktoAddone.spriteName = "toplevel";
		}
		updateRoleAllProperty(curLevel,nextLevel);
	}
	
	/// <summary>
	/// Ignored while a tween runs or a close is already pending, so repeated taps cannot restart
	/// the reverse tween.
	/// </summary>
	public void onClose(GameObject obj){
        MusicManager.self.PlayDialogOut_In();
        if (!TweenPositionOver || closeCurrentPanel ){
            return;
        }
        if (obj != null){
            Debug.Log("" + obj.gameObject.name);
        }

        TweenPositionOver = false;
        closeCurrentPanel = true;

        if (UIGameDieOver.instance != null)
        {
            UIGameDieOver.instance.FlushAll();
        }
        
        // Reversing the tween ends in onFinishTweenPosition, which performs the actual panel
        // switch.
        tp.PlayReverse();
	}
	
	//onFinishTweenPosition
	public void onFinishTweenPosition(){
		TweenPositionOver = true;

        Debug.Log( "onFinishTweenPosition:true" );
		// The follow-up panel is chosen from the game state; in any state other than these three,
		// only this panel is hidden.
		if(closeCurrentPanel){
			closeCurrentPanel = false;
			
			LTUIManager.instance.HidePanel("GameRunUpdateRolePanel");
			
			if(LTUIInterface.instance.getState() == UIconfig.GS_GAME_PAUSE){
				LTUIManager.instance.ShowPanel ("GamePausePanel", 1000);
				UIGamePause comp = LTUIManager.instance.GetPanel ("GamePausePanel").GetComponent<UIGamePause> ();
				TweenPosition.Begin (comp.tp.gameObject, 0.3f, new Vector3 (0, 0, 0));

                Debug.Log("onGS_GAME_PAUSE");
			}
			else if(LTUIInterface.instance.getState() == UIconfig.GS_GAME_OVER_ACCOUNT){//boss flush
				LTUIManager.instance.ShowPanel ("GameAccountPanel", 1000);
				UIGameAccount comp = LTUIManager.instance.GetPanel ("GameAccountPanel").GetComponent<UIGameAccount> ();
				// The scale tween on the account panel's update button is reset and replayed from
				// its start.
				TweenScale ts = LTUIManager.instance.GetPanel ("GameAccountPanel").transform.FindChild("all/btn/update").
					GetComponent<TweenScale>();
				ts.Reset();
				ts.Play();
				TweenPosition.Begin (comp.tp.gameObject, 0.3f, new Vector3 (0, 0, 0));
                Debug.Log("onGS_GAME_OVER_ACCOUNT");
			}
            else if (LTUIInterface.instance.getState() == UIconfig.GS_GAME_DIEOVER)
            {
                LTUIManager.instance.ShowPanel("GameDieOverPanel", 1000);
                UIGameDieOver comp = LTUIManager.instance.GetPanel("GameDieOverPanel").GetComponent<UIGameDieOver>();
                TweenScale ts = LTUIManager.instance.GetPanel("GameDieOverPanel").transform.FindChild("all/btns/continue").GetComponent<TweenScale>();
                ts.Reset();
                ts.Play();
                TweenPosition.Begin(comp.tp.gameObject, 0.3f, new Vector3(0, 0, 0));
                Debug.Log("DieOver");
            }
		}
	}
	
	/// <summary>
	/// Add-one upgrade. At level 4 it only refreshes the sprites and stops, so no purchase is
	/// requested.
	/// </summary>
	public void updateCurrentPropertyToNext(GameObject obj){

        MusicManager.self.playButtonClick();

		if(!TweenPositionOver)
			return;

        int roleID = LTUIInterface.instance.getHeroId();
        int roleLevel = LTUIInterface.instance.getHeroLevel(roleID);

        if (roleLevel >= 4)	{
			ClicktoTop.spriteName = "button_unclick";
			ClicktoAddone.spriteName = "toplevel";
            Debug.Log("已经满级咯~~~~");
			return;
		}
		
        // Passes the current level plus two as the first argument. For example, a hero at level 1
        // passes 3.
        LTUIInterface.instance.PayBuyHeroUpdate(roleLevel + 1 + 1, roleID, false);
	}
	
	public void updateCurrentPropertyToTop(){

        MusicManager.self.playButtonClick();
		if(!TweenPositionOver)
			return;

        int roleID = LTUIInterface.instance.getHeroId();
        int roleLevel = LTUIInterface.instance.getHeroLevel(roleID);

        if (roleLevel >= 4)	{
			ClicktoTop.spriteName = "button_unclick";
			ClicktoAddone.spriteName = "toplevel";
            Debug.Log("已经满级咯~~~~");
			return;
		}
		
        // Requests level 4, the cap, with the last flag set to true.
        LTUIInterface.instance.PayBuyHeroUpdate(4 , roleID,true);
	}
	
	/// <summary>
	/// Both data rows are read with one added to the hero id and to the level. For example, hero 0
	/// at level 2 reads rows (1, 3) and (1, next + 1).
	/// </summary>
	private void updateRoleAllProperty(int roleLevel,int roleNextLevel){
		
		// The clamp only affects the level label. The stat rows use the level read again from the
		// interface.
		if(roleLevel >= roleNextLevel){
			roleLevel = roleNextLevel;
			Debug.Log ("It's already the toppest!");
		}

        int roleID = LTUIInterface.instance.getHeroId();
		int roleCurLevel = LTUIInterface.instance.getHeroLevel (roleID);
		UIRoleDataConstruct curLevelRoleData = UIReadData.instance.getCurrentRoleData (roleID + 1, roleCurLevel + 1);
		UIRoleDataConstruct nextLevelRoleData = UIReadData.instance.getCurrentRoleData (roleID + 1, roleNextLevel + 1);
		
		int roleMaxHp = curLevelRoleData.RoleMaxHp;
		int roleMaxHpNext = nextLevelRoleData.RoleMaxHp;
		
		//role level
		currentLevels [0].text = "LV" + (roleLevel + 1);
		currentLevels [1].text = "LV" + (roleNextLevel + 1);	

		// Drift texts are pushed under keys "0" to "4". ReMoveAll runs only at this first push,
		// which clears the previous set.
		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "等级+1";	
			UtilsDfriftingWord.self.ReMoveAll ();
			UtilsDfriftingWord.self.pushLabel (0 + "", CloneLabel (driftWords));
		}

		//role hp
		int hpc = curLevelRoleData.RoleMaxHp;
		int hpn = nextLevelRoleData.RoleMaxHp;
		currentHP [0].text = "" + hpc;
		currentHP [1].text = "" + hpc;
		// The difference appears only when the values differ. For example, 100 now and 120 next
		// shows "+20".
		if (hpc == hpn)
			currentHP [2].text = "";
		else
			currentHP [2].text = "+" + (hpn - hpc);

		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "最大血值:" + hpc;	
			UtilsDfriftingWord.self.pushLabel (1 + "", CloneLabel (driftWords));
		}
		
		//role attack
		int ac = curLevelRoleData.RoleAttack;
		int an = nextLevelRoleData.RoleAttack;
		currentAttack [0].text =  "" + ac;
		currentAttack [1].text = "" + ac;
		if (ac == an)
			currentAttack [2].text = "";
		else
			currentAttack [2].text = "+" + (an - ac);

		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "攻击:" + ac;	
			UtilsDfriftingWord.self.pushLabel (2 + "", CloneLabel (driftWords));
		}
		
		//role lucky
		int lc = curLevelRoleData.RoleLucky;
		int ln = nextLevelRoleData.RoleLucky;
		currentLucky [0].text =  lc + "%";
		currentLucky [1].text = lc + "%";
		if (lc == ln)
			currentLucky [2].text = "";
		else
			currentLucky [2].text = "+" + (ln - lc) + "%";

		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "幸运值:" + lc;	
			UtilsDfriftingWord.self.pushLabel (3 + "", CloneLabel (driftWords));
		}
		
		//role Open skill
		string[] skillC = curLevelRoleData.Open_Skill.Split (',');
		string[] skillN = nextLevelRoleData.Open_Skill.Split (',');

        // An empty first skill name in the current row is replaced with placeholder text; the next
        // row is shown as is.
        if(skillC[0] == string.Empty )
            skillC[0] = "无";

		if(skillC[1] == string.Empty)
			currentSkills [0].text = skillC [0];
		else
			currentSkills [0].text = skillC [0] + "\n" + skillC [1];

        if(skillN[1] == string.Empty)
            currentSkills[1].text = skillN[0];
        else
            currentSkills[1].text = skillN[0] + "\n" + skillN[1];

		if (LTUIInterface.instance.CheckNeedDriftWords ()) {
			driftWords.text = "技能:" + skillC [0] + skillC [1];		
			UtilsDfriftingWord.self.pushLabel (4 + "", CloneLabel (driftWords));
		}
	}
	
	
	public void GroupSetActive(GameObject hero,string spriteName,int trueLow,int trueHigh,int falseLow,int falseHigh){
	}

	/// <summary>
	/// Clones the label under the same parent and copies its local transform, so the drift copy
	/// starts exactly where the template sits while the template is reused for the next text.
	/// </summary>
	private UILabel CloneLabel(UILabel template)
	{
		UILabel ui = Instantiate (template) as UILabel;
		ui.transform.parent = template.transform.parent;
		ui.transform.localScale = template.transform.localScale;
		ui.transform.localPosition = template.transform.localPosition;
		ui.transform.localRotation = template.transform.localRotation;
		return ui;
	}
}
