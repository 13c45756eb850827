/*
 * Tracks which tutorials have run as a bitmask and drives their on-screen hints through
 * LTUIInterface. EnterTutoral starts a tutorial once, or every time if it loops. RunTutoral either
 * shows an instruction and marks it done, or sets isTutorial with a tip and waits for AddTutorial
 * or ResetTipBox to end it. Tip index 5 is the attack tip box, and -1 hides tips.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {
	private int tutorialData;
	private bool isTutorial;
	private Tutorial curTutorial;

	public Tutorial[] tutorials = Tutorial.Initalization();
	
	public void Reset(){
		tutorialData = 0;
		isTutorial = false;
		if(LTUIInterface.instance != null){
			LTUIInterface.instance.setInstructGame(-1);
			LTUIInterface.instance.setTipsShowIndex(-1);
		}
	}
	
	public void AddTutorial(Tutorial tutorial){
		isTutorial = false;
		// Each type sets one bit, so type 3 sets the value 8. The & 31 keeps the shift inside an
		// int.
		tutorialData |= 1 << ((int)tutorial.tutorialType & 31);
		LTUIInterface.instance.setTipsShowIndex(-1);
	}
	public void AddTutorialType(Tutorial.TutorialType tutorialType){
		isTutorial = false;
		tutorialData |= 1 << ((int)tutorialType & 31);
		LTUIInterface.instance.setTipsShowIndex(-1);
	}
	
	/// <summary>
	/// Stores the mask in PlayerPrefs under an encoded key and value, defaulting to an encoded "0".
	/// int.Parse throws if the decoded text is not a number.
	/// </summary>
	private int TutorialData {
		get {
			return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("tutorial_data"), MD5Code.Encode("0"))));
		}
		
		set {
			PlayerPrefs.SetString(MD5Code.Encode("tutorial_data"), MD5Code.Encode(""+value));
		}
	}
	
	public bool CheckTutorial(Tutorial tutorial){
		return ((tutorialData & (1 << (int)tutorial.tutorialType)) > 0);
	}
	
	/// <summary>
	/// Returns the first entry with this type, or null when none matches.
	/// </summary>
	public Tutorial GetTutorial(Tutorial.TutorialType tutorialType){
		foreach(Tutorial tutorial in tutorials){
			if(tutorialType == tutorial.tutorialType){
				return tutorial;
			}
		}
		return null;
	}

	public bool IsTutorial(Tutorial.TutorialType tutorialType){
		// Needs curTutorial set whenever isTutorial is true, which RunTutoral ensures.
		return (isTutorial && tutorialType == curTutorial.tutorialType);
	}

	/// <summary>
	/// Applies to the four attack-related tutorials. When locked, it is true while some tip other
	/// than 5 is shown; when unlocked, it is true only while tip 5 is shown. Unlocked checks during
	/// the enemy-reverse or boss-stone tutorials return false.
	/// </summary>
	public bool CheckAttackTutorial(bool isLocked){
		if(!isLocked){
			if(IsTutorial(Tutorial.TutorialType.TYPE_ENEMY_REVERSE) || IsTutorial(Tutorial.TutorialType.TYPE_BOSS_STONE)){
				return false;
			}
		}
		if(IsTutorial(Tutorial.TutorialType.TYPE_PLAYER_ATTACK) || IsTutorial(Tutorial.TutorialType.TYPE_ENEMY_JUMP) || IsTutorial(Tutorial.TutorialType.TYPE_ENEMY_REVERSE) || IsTutorial(Tutorial.TutorialType.TYPE_BOSS_STONE)){
			int tipsShowIndex = LTUIInterface.instance.getTipsShowIndex();
			return isLocked ? (tipsShowIndex != 5 && tipsShowIndex != -1) : tipsShowIndex == 5;
		}
		return false;
	}

	public void ShowAttackTipBox(){
		if(IsTutorial(Tutorial.TutorialType.TYPE_PLAYER_ATTACK) || IsTutorial(Tutorial.TutorialType.TYPE_ENEMY_JUMP) || IsTutorial(Tutorial.TutorialType.TYPE_ENEMY_REVERSE) || IsTutorial(Tutorial.TutorialType.TYPE_BOSS_STONE)){
			LTUIInterface.instance.setTipsShowIndex(5);
		}
	}

	public void ResetTipBox(){
		// The player-attack tutorial keeps its tip; any other active tutorial is ended and its tip
		// hidden.
		if(!IsTutorial(Tutorial.TutorialType.TYPE_PLAYER_ATTACK)){
			isTutorial = false;
			LTUIInterface.instance.setTipsShowIndex(-1);
		}
	}
	
	public void EnterTutoral(Tutorial.TutorialType tutorialType){
		Tutorial tutorial = GetTutorial(tutorialType);
		if(tutorial.loop){
			RunTutoral(tutorial);
		}else{
			if(!CheckTutorial(tutorial)){
				RunTutoral(tutorial);		
			}
		}
	}
	
	public void RunTutoral(Tutorial tutorial){
		curTutorial = tutorial;
		// Door, road turn and bridge are marked done at once. The move and attack tutorials only
		// set isTutorial and are marked when AddTutorial is called later.
		switch(tutorial.tutorialType){
			case Tutorial.TutorialType.TYPE_ENTER_DOOR:
				LTUIInterface.instance.setInstructGame(0);
				AddTutorial(tutorial);
				break;
			case Tutorial.TutorialType.TYPE_TURN_ROAD:
				LTUIInterface.instance.setInstructGame(1);
				AddTutorial(tutorial);
				break;
			case Tutorial.TutorialType.TYPE_CROSS_BRIDGE:
				LTUIInterface.instance.setInstructGame(2);
				AddTutorial(tutorial);
				break;
			case Tutorial.TutorialType.TYPE_PLAYER_LEFT:
				isTutorial = true;
				LTUIInterface.instance.setTipsShowIndex(2);
				break;
			case Tutorial.TutorialType.TYPE_PLAYER_UP:
				isTutorial = true;
				LTUIInterface.instance.setTipsShowIndex(0);
				break;
			case Tutorial.TutorialType.TYPE_PLAYER_RIGHT:
				isTutorial = true;
				LTUIInterface.instance.setTipsShowIndex(3);
				break;
			case Tutorial.TutorialType.TYPE_PLAYER_DOWN:
				isTutorial = true;
				LTUIInterface.instance.setTipsShowIndex(1);
				break;
			case Tutorial.TutorialType.TYPE_PLAYER_ATTACK:
			case Tutorial.TutorialType.TYPE_ENEMY_JUMP:
			case Tutorial.TutorialType.TYPE_ENEMY_REVERSE:
			case Tutorial.TutorialType.TYPE_BOSS_STONE:
				isTutorial = true;
				break;
		}
	}
}
