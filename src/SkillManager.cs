/*
 * Runs one player skill at a time, either a character skill from modelControl.characterSkill or a
 * common skill from player.commonSkill. CharacterSkillEvent or CommonSkillEvent checks
 * CanPlaySkill, fills curSkill through ResetAndOpenSkill and then calls a per-skill OpenSkill
 * method that sets timers and effects. The game loop then calls ApplySkill each frame, which
 * advances skillTime and calls CloseSkillEvent once the skill's time or effect ends. Meanwhile
 * PlaySkillAnimation plays the clip chosen by curSkillAniIndex. SetPlayer must run before any
 * skill opens: until then modelControl stays null and CanPlaySkill refuses every skill.
 */
using UnityEngine;

public class SkillManager{
	public enum CharacterSkill{
		CHARACTER_SKILL_WHIRLWIND = 0,		//旋风斩
		CHARACTER_SKILL_SNOWBALL,			//雪球
		CHARACTER_SKILL_SHAPECHANGED,		//变形
		
	}
	public enum CommonSkill{
		COMMON_SKILL_THUNDER = 0, //雷劈
		COMMON_SKILL_INVISIBLE, //隐身
		COMMON_SKILL_FIRERAIN, //火焰陨石
		COMMON_SKILL_FORZEN, //冰冻
		COMMON_SKILL_PROTECT, //护盾
		COMMON_SKILL_BLOOD, //血量技能
	}
	/// <summary>
	/// characterType and commonType keep the last opened skill of each kind, and
	/// curSkill.isCharacter tells which of the two is current.
	/// </summary>
	private CharacterSkill characterType;
	private CommonSkill commonType;
	private Player player;
	private ModelControl modelControl;
	private int skillIndex; //技能编号
	private int curSkillAniIndex; //当前技能播放编号
	public bool playSkill; //技能释放中
	private bool isChangeAnimation; //是否为切换动画技能
	private float skillTime;
	private float skillTotalTime; //技能播放计时
	public SkillInfo curSkill;
	
	ThunderManager thunderManager;
	FireRainManager fireRainManager;
	ForzenManager forzenManager;
	PlayerBloodManager bloodManager;
	
	/// <summary>
	/// Value passed to the event methods, read differently by each skill: a duration in seconds, a
	/// freeze distance or a blood amount.
	/// </summary>
	private float skillValue;
	
	public void SetPlayer(Player player){
		this.player = player;
		modelControl = player.modelControl;
	}
	
	public void Reset(){
		CloseSkillEvent();
	}

	//打开指定技能 切换状态
	private void ResetAndOpenSkill(int index, SkillInfo[] skillInfo, bool isCharacter){
		modelControl.StopParticles();
		modelControl.StopSkillSound();
		skillIndex = index;
		playSkill = true;
		skillTime = 0f;
		curSkillAniIndex = 0;
		player.downLastTime = -1f;
		curSkill = skillInfo[index];
		if(curSkill.model != null)
			curSkill.model.SetActive(true);
		if(curSkill.effect != null)
			curSkill.effect.SetActive(true);
		curSkill.isCharacter = isCharacter;
		isChangeAnimation = false;
		smoothfollow.self.skillPosition = curSkill.cameraMove;
	}

	// 旋风斩
	private void OpenSkillWhirlwind(){
		isChangeAnimation = true;
		skillTotalTime = modelControl.ani[curSkill.skillName[0]].length;
		if(curSkill.skillName.Length == 1){
			if(curSkill.effect != null){
				modelControl.PlayParticles(curSkill.effect, true);
			}
			modelControl.SkillSound();
			
		}
		// ApplySkillWhirlwind counts this duration from the skill's start, since skillTime is not
		// reset between phases 0 and 1.
		curSkill.duration = skillValue;
		modelControl.GetParticleManager().PlayWeapon();//旋风斩播放武器动画连续旋转技能
	}
	
	//雪球
	private void OpenSkillSnowBall(){
	// Hides the player model and carried items and blocks touch input for skillValue seconds.
	// CloseSkillEvent undoes each of these.
	Scoll.isGameTouchClosed = true;
		ScreenShake.self.StartEffect();
		RoadManager.self.ShowAllRoadsSafe();
		Player.self.itemModels.SetActive(false);
		modelControl.ani.gameObject.SetActive(false);
		curSkill.duration = skillValue;
		skillTotalTime = curSkill.duration;
		Player.self.ResetHandShift();
		Player.self.roadIndex = 1; //当前路为中间路
		// The skill model's position is read before the player is moved back to the middle road
		// and written back afterwards, so the model stays where it was. Example: a naviShift of 2
		// moves the player 2 units against its right axis and leaves naviShift at 0.
		Vector3 pos = curSkill.model.transform.position;
		Player.self.transform.position -= Player.self.transform.right * Player.self.naviShift;
		Player.self.naviShift = 0f;
		curSkill.model.transform.position = pos;
	}
	//变形
	private void OpenSkillShapeChanged(){
		
		// Scales the model by 1.5 for skillValue seconds; CloseSkillEvent sets the scale back to
		// one.
		Player.self.modelControl.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
		
		curSkill.duration = skillValue;
		skillTotalTime = curSkill.duration;
		Player.self.modelControl.ResetPlayerHurt();
	}

	// 雷劈
	private void OpenSkillThunder(){
		
		isChangeAnimation = true;
		// Characters 1 and 3 use attack1Name, the others attack2Name. Slot 1 gets the current run
		// clip, so once the attack clip's length has passed, ApplySkillThunder sets phase 1 and
		// PlaySkillAnimation, which reads this same entry through player.commonSkill[skillIndex],
		// returns to running.
		curSkill.skillName[0] = (Player.self.CharacterIndex == 1 || Player.self.CharacterIndex == 3) ? modelControl.attack1Name : modelControl.attack2Name;
		curSkill.skillName[1] = modelControl.runName[modelControl.RunIndex];
		modelControl.ani.Play(curSkill.skillName[0]);
		skillTotalTime = modelControl.ani[curSkill.skillName[0]].length;
		// The skill ends when this manager reports playEffectEnd, not when the timer runs out.
		thunderManager = curSkill.effect.GetComponent<ThunderManager>();
		thunderManager.OnStart();
	}
	//隐身
	private void OpenSkillInvisible(){
		// Swaps to invisible clothes for skillValue seconds. This is the only common skill that
		// CheckSkillCanAttack lets attack.
		modelControl.InvisibleClothes();
		curSkill.duration = skillValue;
		skillTotalTime = curSkill.duration;
	}
	//火焰陨石
	private void OpenSkillFireRain(){
		isChangeAnimation = true;
		curSkill.skillName[0] = (Player.self.CharacterIndex == 1 || Player.self.CharacterIndex == 3) ? modelControl.attack1Name : modelControl.attack2Name;
		curSkill.skillName[1] = modelControl.runName[modelControl.RunIndex];
		modelControl.ani.Play(curSkill.skillName[0]);
		skillTotalTime = modelControl.ani[curSkill.skillName[0]].length;
		fireRainManager = curSkill.effect.GetComponent<FireRainManager>();
		fireRainManager.OnStart();
	}
	//冰冻
	private void OpenSkillForzen(){
		isChangeAnimation = true;
		curSkill.skillName[0] = (Player.self.CharacterIndex == 1 || Player.self.CharacterIndex == 3) ? modelControl.attack1Name : modelControl.attack2Name;
		curSkill.skillName[1] = modelControl.runName[modelControl.RunIndex];
		modelControl.ani.Play(curSkill.skillName[0]);
		skillTotalTime = modelControl.ani[curSkill.skillName[0]].length;
		forzenManager = curSkill.effect.GetComponent<ForzenManager>();
		// For freezing, skillValue is passed on as the distance.
		forzenManager.distance = skillValue;
		forzenManager.OnStart();
	}
	//护盾
	private void OpenSkillProtect(){
		isChangeAnimation = true;
		curSkill.skillName[0] = (Player.self.CharacterIndex == 1 || Player.self.CharacterIndex == 3) ? modelControl.attack1Name : modelControl.attack2Name;
		curSkill.skillName[1] = modelControl.runName[modelControl.RunIndex];
		modelControl.ani.Play(curSkill.skillName[0]);
		skillTotalTime = modelControl.ani[curSkill.skillName[0]].length;
		// ITEM_PROTECT gets skillValue as its value, while the skill itself closes as soon as the
		// attack clip ends.
		curSkill.duration = skillValue;
		ItemsFactory.factory.SetItemValue(ItemType.ITEM_PROTECT, curSkill.duration);
	}
	//血量技能
	private void OpenSkillBlood(){
		bloodManager = curSkill.effect.GetComponent<PlayerBloodManager>();
		// skillValue is truncated for the blood amount, so 25.8 adds 25. Clearing playSkill right
		// away means blood never holds the skill slot.
		bloodManager.addBlood = (int)skillValue;
		bloodManager.OnStart();
		playSkill = false;	//血量技能
	}

	//释放特殊技能
	public bool CharacterSkillEvent(CharacterSkill character, float value){
		if(!CanPlaySkill())
			return false;
		characterType = character;

		skillValue = value;
		ResetAndOpenSkill(0, modelControl.characterSkill, true);
		switch (character){
		case CharacterSkill.CHARACTER_SKILL_WHIRLWIND :
			OpenSkillWhirlwind();
			break;
		case CharacterSkill.CHARACTER_SKILL_SNOWBALL :
			OpenSkillSnowBall();
			break;
		case CharacterSkill.CHARACTER_SKILL_SHAPECHANGED :
			OpenSkillShapeChanged();
			break;
		default:
			break;
		}
		return true;
	}
		//释放公共技能
	public bool CommonSkillEvent(CommonSkill common, float value){
		// Blood skips the CanPlaySkill gate, so it can start while another skill runs. It then
		// replaces curSkill, so the running skill is closed first.
		if(!CanPlaySkill() && common != CommonSkill.COMMON_SKILL_BLOOD)
			return false;
		
		// Common skills are looked up by enum value, so player.commonSkill must list them in enum
		// order, and a shorter array refuses the later ones. Example: 4 entries allow thunder
		// through freeze but refuse protect (4) and blood (5).
		int index = (int)common;
		if(player.commonSkill.Length <= index)
			return false;
		
		if(playSkill)
			CloseSkillEvent();
		commonType = common;

		skillValue = value;
		ResetAndOpenSkill(index, player.commonSkill, false);
		switch (common){
		case CommonSkill.COMMON_SKILL_THUNDER :
			OpenSkillThunder();
			break;
		case CommonSkill.COMMON_SKILL_INVISIBLE :
			OpenSkillInvisible();
			break;
		case CommonSkill.COMMON_SKILL_FIRERAIN :
			OpenSkillFireRain();
			break;
		case CommonSkill.COMMON_SKILL_FORZEN :
			OpenSkillForzen();
			break;
		case CommonSkill.COMMON_SKILL_PROTECT :
			OpenSkillProtect();
			break;
		case CommonSkill.COMMON_SKILL_BLOOD :
			OpenSkillBlood();
			break;
		default:
			break;
		}
		return true;
	}
	//检测是否可以释放下一个技能（正在释放技能不能进行选择技能），但是血量技能可以
	private bool CanPlaySkill(){
		return (!playSkill && modelControl != null
				    && !Player.self.CheckGamePause() // 暂停游戏后技能失效
				    && !ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_SHAPECHANGED) // 变形后技能失效
				    && !Player.self.hasFlyEnemy //有小龙人时技能冻结
				    );
	}

	//检测技能是否切换动作（暂时无用）
	public bool CheckSkillNotChangeAnimation(){
		if(playSkill && curSkill != null){
			if(curSkill.isCharacter){
				return characterType == CharacterSkill.CHARACTER_SKILL_WHIRLWIND;
			}else{
				return isChangeAnimation;
			}
		}
		return false;
	}
	//检测技能是否可以攻击
	public bool CheckSkillCanAttack(){
		if(playSkill && curSkill != null){
			if(!curSkill.isCharacter){
				return commonType == CommonSkill.COMMON_SKILL_INVISIBLE;
			}
			return false;
		}
		return true;
	}
	//检测技能是否切换模型
	public bool CheckSkillShapeChanged(){
		if(playSkill && curSkill != null){
			if(curSkill.isCharacter){
				return characterType == CharacterSkill.CHARACTER_SKILL_SHAPECHANGED;
			}
		}
		return false;
	}
	//打断可以切换动作的技能（暂时无用）技能有可以打断的和不可以打断的
	public void BreakSkillChangeAnimation(){
		// Only a running common skill that switches animation can be broken, and clearing the flag
		// is the whole effect.
		if(playSkill && curSkill != null && !curSkill.isCharacter && isChangeAnimation){//可以打断
			isChangeAnimation = false;
		}
	}
	//关闭技能（所有技能关闭都这个）
	private void CloseSkillEvent(){
		if(CheckCharacterSkill(CharacterSkill.CHARACTER_SKILL_WHIRLWIND)){
			modelControl.GetParticleManager().StopWeapon();
			modelControl.StopSkillSound();
			ItemsFactory.factory.SetItemValue(ItemType.ITEM_PROTECT, 2f);	//技能驱魔 6
		}else if(CheckCharacterSkill(CharacterSkill.CHARACTER_SKILL_SNOWBALL)){
			Scoll.isGameTouchClosed = false;
			ScreenShake.self.Reset();
			Player.self.itemModels.SetActive(true);
			modelControl.ani.gameObject.SetActive(true);
			ItemsFactory.factory.SetItemValue(ItemType.ITEM_PROTECT, 2);	//技能驱魔 6	
			Player.self.SafeTime = 2f;
			RoadManager.self.ShowAllRoadsSafe();
			} else if(CheckCharacterSkill(CharacterSkill.CHARACTER_SKILL_SHAPECHANGED)){
			Player.self.modelControl.transform.localScale = Vector3.one;//变身技能
		} else if(CheckCommonSkill(CommonSkill.COMMON_SKILL_INVISIBLE)){
			modelControl.VisibleClothes(); //隐身技能
		} else if(CheckCommonSkill(CommonSkill.COMMON_SKILL_THUNDER)){
			thunderManager.Stop();  //雷劈停止 
			thunderManager = null;
		} else if(CheckCommonSkill(CommonSkill.COMMON_SKILL_FIRERAIN)){
			fireRainManager.Stop();
			fireRainManager = null;//火焰陨石停止
		}
		// bloodManager is stopped whatever the current skill is, because blood can start over
		// another skill.
		if(bloodManager != null){
			bloodManager.Stop();
			bloodManager = null;
		}
		playSkill = false;		
		isChangeAnimation = false;  
	
		// The effect and the model are each hidden if active.
		if(curSkill != null && curSkill.effect != null && curSkill.effect.activeSelf)
			curSkill.effect.SetActive(false);
		if(curSkill != null && curSkill.model != null && curSkill.model.activeSelf)
			curSkill.model.SetActive(false);

	}

	//是否技能类型（角色技能/公共技能）
	public bool IsCharacterSkill(bool isCharacter){
		if(playSkill && curSkill != null){
			return (curSkill.isCharacter == isCharacter);
		}
		return false;
	}
	//是指定角色技能
	public bool CheckCharacterSkill(CharacterSkill character){
		return IsCharacterSkill(true) && characterType == character;
	}
	//是制定公用技能
	public bool CheckCommonSkill(CommonSkill common){
		return IsCharacterSkill(false) && commonType == common;
	}
	//检测隐身技能
	public bool CheckInvisible(){
			return CheckCommonSkill(CommonSkill.COMMON_SKILL_INVISIBLE);
	}
	//检测保护技能（用作被攻击）
	public bool CheckSkillProtected(){
		// Every running character skill counts as protection, shape change included.
		if(IsCharacterSkill(true)){//角色技能  变身也在其中
			return true;
		}
		return false;
	}

	//主应用程序释放技能 是在主游戏里叫的函数 技能在此生效
	public void ApplySkill(){
		if(playSkill && curSkill != null){
			if(curSkill.isCharacter){//角色技能分类释放
				switch (characterType){
				case CharacterSkill.CHARACTER_SKILL_WHIRLWIND :
					ApplySkillWhirlwind();
					break;
				case CharacterSkill.CHARACTER_SKILL_SNOWBALL :
					ApplySkillSnowBall();
					break;
				case CharacterSkill.CHARACTER_SKILL_SHAPECHANGED :
					ApplySkillShapeChanged();
					break;
				default:
					break;
				}
			}else{  //公共技能销毁
				switch (commonType){
				case CommonSkill.COMMON_SKILL_THUNDER :
					ApplySkillThunder();
					break;
				case CommonSkill.COMMON_SKILL_INVISIBLE :
					ApplySkillInvisible();
					break;
				case CommonSkill.COMMON_SKILL_FIRERAIN :
					ApplySkillFireRain();
					break;
				case CommonSkill.COMMON_SKILL_FORZEN :
					ApplySkillForzen();
					break;
				case CommonSkill.COMMON_SKILL_PROTECT :
					ApplySkillProtect();
					break;
				case CommonSkill.COMMON_SKILL_BLOOD :
					ApplySkillBlood();
					break;
				default:
					break;
				}
			}
		}
	}
	//旋风斩
	private void ApplySkillWhirlwind(){
		// Three phases. Phase 0 waits out the opening clip and then starts particles, weapon and
		// sound. Phase 1 lasts until skillTime reaches duration and player.CheckSkillStop()
		// agrees. Phase 2 waits out the wind-down clip and closes. Example: a 0.5 s opening clip
		// and a skillValue of 3 spin from 0.5 s to at least 3 s.
		skillTime += Time.deltaTime;
		if(curSkillAniIndex == 0 && skillTime >= skillTotalTime){
			curSkillAniIndex ++;
			if(curSkill.effect != null){
				modelControl.PlayParticles(curSkill.effect, true);
			}
			modelControl.GetParticleManager().PlayWeapon();
			modelControl.SkillSound();
		}else if(curSkillAniIndex == 1 && skillTime >= curSkill.duration && player.CheckSkillStop()){
			modelControl.StopParticles();
			modelControl.StopSkillSound();
			curSkillAniIndex ++;
			skillTime = 0f;
			// skillName[2] is the wind-down clip; a config without it closes at once.
			skillTotalTime = curSkill.skillName.Length > curSkillAniIndex ? modelControl.ani[curSkill.skillName[curSkillAniIndex]].length : 0f;
		}else if(curSkillAniIndex == 2 && skillTime >= skillTotalTime){
			CloseSkillEvent();
			modelControl.GetParticleManager().StopWeapon();
		}
	}
	//雪球
	private void ApplySkillSnowBall(){
		// Snowball, shape change and invisibility simply close after skillTotalTime, which each of
		// them set to skillValue.
		skillTime += Time.deltaTime;
		if(skillTime >= skillTotalTime){
			CloseSkillEvent();
		}
	}
	//变形
	private void ApplySkillShapeChanged(){
		skillTime += Time.deltaTime;
		if(skillTime >= skillTotalTime){
			CloseSkillEvent();
		}
	}
	
	//雷劈
	private void ApplySkillThunder(){
		// skillTime stops growing at the clip length, so phase 1 is set again on each later frame
		// until the effect ends.
		if(skillTime < skillTotalTime){
			skillTime += Time.deltaTime;
		}else{
			curSkillAniIndex = 1; //根据这个编号代表动画播放实现技能
		}
		if(thunderManager.playEffectEnd){
			CloseSkillEvent();
		}
	}
	//隐身
	private void ApplySkillInvisible(){
		skillTime += Time.deltaTime;
		if(skillTime >= skillTotalTime){
			CloseSkillEvent();
		}
	}
	//火焰陨石
	private void ApplySkillFireRain(){
		if(skillTime < skillTotalTime){
			skillTime += Time.deltaTime;
		}else{
			curSkillAniIndex = 1;
		}
		if(fireRainManager.playEffectEnd){
			CloseSkillEvent();
		}
	}
	//冰冻
	private void ApplySkillForzen(){
		if(skillTime < skillTotalTime){
			skillTime += Time.deltaTime;
		}else{
			curSkillAniIndex = 1;
		}
		if(forzenManager.playEffectEnd){
			CloseSkillEvent();
		}
	}
	//护盾
	private void ApplySkillProtect(){
		// Protect closes in the first frame after the attack clip's length has passed.
		if(skillTime < skillTotalTime){
			skillTime += Time.deltaTime;
		}else{
			curSkillAniIndex = 1;
			CloseSkillEvent();
		}
	}
	//血量
	private void ApplySkillBlood(){
		if(forzenManager.playEffectEnd){
			CloseSkillEvent();
		}
	}
	//角色播放技能动画
	public void PlaySkillAnimation(){
		// Character skills hand slot and phase to modelControl. Common skills play
		// skillName[curSkillAniIndex] only if it is not already playing, so calling this each
		// frame does not restart the clip.
		if(curSkill.isCharacter){
			modelControl.PlaySkill(skillIndex, curSkillAniIndex);
		}else{
			if(!modelControl.ani.IsPlaying(player.commonSkill[skillIndex].skillName[curSkillAniIndex]))
				modelControl.ani.Play(player.commonSkill[skillIndex].skillName[curSkillAniIndex]);
		}
	}
	
	public bool PlaySkillMustKill(float distance) {
		// Returns true only when SuperSkill reports a super skill in use, after starting its
		// rotation with the given distance.
		if (SuperSkill.self.CheckUseSuperSkill()) {
			SuperSkill.self.RotateIn(distance);
			return true;
		}
		return false;
	}
	
}
