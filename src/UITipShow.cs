/*
 * Shows one of several fixed prompts in a shared tip panel and decides what its confirm and cancel
 * buttons do. FlushAll picks the label text from an index, but both button handlers branch on
 * showIndex, so a caller sets both to the same constant before the panel is used. Each handler
 * plays the click sound, hides TipsShowPanel, runs that case's follow-up through LTUIManager and
 * LTUIInterface, and resets showIndex to -1.
 */
using UnityEngine;

public class UITipShow : MonoBehaviour 
{
	public UILabel tipshowLable;
	public  const int SHOWINDEX_HEROLOCK=0;
	public  const int SHOWINDEX_MISSIONLOCK=1;
	public  const int SHOWINDEX_GAMEQUIT=2;
	public  const int SHOWINDEX_BOSS_SO_STRONG=3;
	public  const int SHOWINDEX_NoNetworkAlter=4;
	public const int SHOWINDEX_MISSIONUNCOMPLETE = 5;
	public const int SHOWINDEX_HEROSKILLLOCK=6;
	
	
	//当前要显示的索引
	//当对于其它的对话框需用于同一个对话框显示时内容发生改变，
	//那么可以通过这个变量来控制做出不同的操作动作。
	[HideInInspector]
	public int showIndex=-1; 
	
	
	void Start () 
	{
	}
	
	
	void Update () 
	{
	}
	
	
	/// <summary>
    /// 根据index值来刷新面板上的事件。
    /// </summary>
    /// <param name="index"></param>
	public void FlushAll(int index)
	{

		// Only the label changes here; showIndex is left untouched. Any index outside 0 to 6, such
		// as -1, clears the label.
		switch(index)
		{
			case SHOWINDEX_HEROLOCK:
				tipshowLable.text="当前英雄未解锁，请先解锁当前英雄！";
				Debug.Log ("人物解锁!");
				break;
			case SHOWINDEX_MISSIONLOCK:
				tipshowLable.text="前一任务尚未完成，请先完成上一任务！";
				Debug.Log ("任务!");
				break;

		// MISSIONUNCOMPLETE has text here but no case in either button handler, so both buttons
		// take the default branch for it: hide the panel and restore the previous UI state.
		case SHOWINDEX_MISSIONUNCOMPLETE:
			tipshowLable.text="当前装备需要的条件尚未达成，请在游戏中完成！";
			Debug.Log ("任务!");
				break;

			case SHOWINDEX_GAMEQUIT:
				tipshowLable.text="是否确定退出游戏？";
				Debug.Log ("退出!");
				break;
			case SHOWINDEX_NoNetworkAlter:
				tipshowLable.text ="当前网络连接失败，请重试！";
				break;
			case SHOWINDEX_BOSS_SO_STRONG:
				tipshowLable.text ="敌方Boss异常强大，防护罩可有效抵挡敌方进攻，现在使用？";
				break;

		case SHOWINDEX_HEROSKILLLOCK:
			tipshowLable.text ="升级人物可开启英雄技能";
			break;

			default:
				tipshowLable.text = string.Empty;
				break;
		}
	}
	
	public void onSureClick()
	{
		MusicManager.self.playButtonClick ();
		switch(showIndex)
		{
			case SHOWINDEX_HEROLOCK:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
				LTUIManager.instance.ShowPanel ("UpdatePropertyPanel",0);
			    // The unlock is requested for whatever hero LTUIInterface currently reports, after
			    // the property panel has been shown.
			    int tempHeroId = LTUIInterface.instance.getHeroId();
                LTUIInterface.instance.OnUnlockHero(tempHeroId);
				break;
			case SHOWINDEX_MISSIONLOCK:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
			    LTUIInterface.instance.setState(LTUIInterface.instance.getPreState());
				break;
			case SHOWINDEX_GAMEQUIT:
				// Quit is the only case that passes true to HidePanel, and Application.Quit
				// follows immediately.
				LTUIManager.instance.HidePanel("TipsShowPanel",true);
				Application.Quit ();
				break;

			case SHOWINDEX_BOSS_SO_STRONG:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
				LTUIInterface.instance.setState(LTUIInterface.instance.getPreState());
				// Besides restoring the previous state, this case also clears the game pause flag.
				LTUIInterface.instance.setGameRunPause(false);
				break;

		    case SHOWINDEX_NoNetworkAlter:
			    LTUIManager.instance.HidePanel("TipsShowPanel",false);
			    LTUIInterface.instance.setState(LTUIInterface.instance.getPreState());
		        break;

		    case SHOWINDEX_HEROSKILLLOCK:
			    LTUIManager.instance.HidePanel("TipsShowPanel",false);
			    // On confirm, the skill-lock case switches to the hero-upgrade state and opens the
			    // role upgrade with a null argument. On cancel, it only switches the state.
			    LTUIInterface.instance.setState(UIState.HEROUPDATERUNNING);
			    UIUpdateHero.instance.onClickToRoleUpdate(null);
		        break;

			default:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
			    LTUIInterface.instance.setState(LTUIInterface.instance.getPreState());
				
				break;
		}

		// After this reset, a later click with no new showIndex falls into the default branch.
		showIndex=-1;
	}
	
	
	public void onCancleClick()
	{
		MusicManager.self.playButtonClick ();
		switch(showIndex)
		{
			case SHOWINDEX_HEROLOCK:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
			LTUIManager.instance.ShowPanel ("UpdatePropertyPanel",0);
				break;
			case SHOWINDEX_MISSIONLOCK:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
			    LTUIInterface.instance.setState(LTUIInterface.instance.getPreState());
				break;
			case SHOWINDEX_GAMEQUIT:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
				LTUIManager.instance.ShowPanel("MainMenuPanel",0);
				// The current hero id is used directly as an index into the main menu's RolesAni
				// array, so it must be within that array's bounds.
				int nextShowIndex=LTUIInterface.instance.getHeroId();
				GameObject roleObj=LTUIManager.instance.GetPanel("MainMenuPanel").GetComponent<UIMainMenu>().RolesAni[nextShowIndex].gameObject;
				ParticleSystem[] particlesSys=roleObj.transform.GetComponentsInChildren<ParticleSystem>();
				// Only looping particle systems on that role are restarted; one-shot effects are
				// left as they are.
				for(int i=0;i<particlesSys.Length;i++)
				{
					if(particlesSys[i].loop)
					{
						particlesSys[i].Play();
					}
				}
				break;
			case SHOWINDEX_BOSS_SO_STRONG:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
				// Cancel returns to GameRunPanel and unpauses, but does not restore the previous
				// UI state as confirm does.
				LTUIManager.instance.ShowPanel("GameRunPanel",0);
			    LTUIInterface.instance.setGameRunPause(false);
				break;

		    case SHOWINDEX_NoNetworkAlter:
		        LTUIManager.instance.HidePanel("TipsShowPanel",false);
			    LTUIInterface.instance.setState(LTUIInterface.instance.getPreState());
			    break;

		    case SHOWINDEX_HEROSKILLLOCK:
			    LTUIManager.instance.HidePanel("TipsShowPanel",false);
			    LTUIInterface.instance.setState(UIState.HEROUPDATERUNNING);
		        break;

			default:
				LTUIManager.instance.HidePanel("TipsShowPanel",false);
			    LTUIInterface.instance.setState(LTUIInterface.instance.getPreState());
				break;
		}
		showIndex=-1;
	}
}
