/*
 * Shows the end-of-run results panel. Each frame, Update reads coin, kills, combo and distance
 * from LTUIInterface and writes them and a weighted score to labels. On enable it sets the
 * level-up button from the hero level. While refreshMissionShow is set, it builds up to four
 * mission rows, which appear one by one: each row's TweenScale finish calls ShineflashOver for the
 * next row. Each button sets one of toMenu, toUpdate or gameAgain and starts a slide tween.
 * onTweenPositionFinished then checks those flags to hide this panel and, for menu or again,
 * destroy the rows and restart the player.
 */
using UnityEngine;


public class UIGameAccount : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, so it holds the most recently started results panel.
	/// </summary>
	public static UIGameAccount instance;
	
	public UILabel coin;
	public UILabel addcoin;
	public UILabel enemykill;
	public UILabel distance;
	
	public UISprite levelup;
	public UISprite level;
	
	public UILabel Score;
	
	public GameObject TweenObj;
	
	public TweenPosition tp;
	
	public GameObject Gamemissions;
	public GameObject missionsItems;
	
	/// <summary>
	/// Index of the next mission row to reveal. OnEnable resets it to 0 when the rows are rebuilt,
	/// and missionShow and ShineflashOver each advance it by one.
	/// </summary>
	private int missionIndex;
	/// <summary>
	/// Filled by OnEnable. The menu and again branches of onTweenPositionFinished destroy its rows
	/// and set it to null.
	/// </summary>
	private GameObject[] missionlist;
	
	/// <summary>
	/// onTweenPositionFinished checks these flags in the order toUpdate, toMenu, gameAgain, and the
	/// first one set decides what follows the slide.
	/// </summary>
	private bool toMenu;
	private bool toUpdate;
	private bool gameAgain;
	
	/// <summary>
	/// UIGameDieOver sets this before showing the panel. OnEnable clears it, so the rows are built
	/// once per request rather than on every enable.
	/// </summary>
	public static bool refreshMissionShow = true;
	
	void Start()
	{
		instance = this;
	}
	void OnEnable()
	{
		// At hero level 4 or above, the button shows the top-level sprite, hides the level icon
		// and is disabled. Below that, the level indexes menulevelmoreIcon.
		UIButton btn = levelup.transform.parent.GetComponent<UIButton>();
		int level = LTUIInterface.instance.getHeroLevel(LTUIInterface.instance.getHeroId());
		if (level >= 4)
		{
			levelup.spriteName = "toplevel";
			this.level.gameObject.SetActive(false);
			btn.isEnabled = false;
		}
		else
		{
			levelup.spriteName = "upgrade";
			this.level.spriteName = UIconfig.menulevelmoreIcon[level];
			btn.isEnabled = true;
		}
		
		if(refreshMissionShow)
		{
			refreshMissionShow = false;
			
			// creat mission shows
			int count = UIReadData.gameMissionsList.Count >= 4 ? 4 : UIReadData.gameMissionsList.Count;
			missionIndex = 0;
			// count is the number of missions capped at four, so six missions give count 4.
			missionlist = new GameObject[count];
			if(count > 0)
			{
				for(int i = 0; i < count; i ++)
				{
					// Missions are keyed by a 1-based index string, and the formula picks the last
					// count entries. With 6 missions and count 4, i = 0 reads key "3" (6 - 4 + 1)
					// and i = 3 reads key "6".
					UIGameMisson_State mission = UIReadData.gameMissionsList[(UIReadData.gameMissionsList.Count - (count - i) + 1) + ""];
					
					GameObject obj = Instantiate(missionsItems) as GameObject;
					obj.name = "LASTMISSION" + i;
					GameObject s = obj.transform.FindChild("toolsbox").gameObject;
					GameObject shine = obj.transform.FindChild("shineFlash").gameObject;
					
					UISprite state = s.transform.FindChild("stateicon/Sprite").GetComponent<UISprite>();
					UILabel text = s.transform.FindChild("Label").GetComponent<UILabel>();
					// Completed missions get one state sprite and unfinished ones get the other.
					if(mission.isComplete)
					{
						state.spriteName = "huizhang";
					}
					else
					{
						state.spriteName = "dieover_lose";
					}
					text.text = mission.mission.mission_desc + mission.mission.mission_value;
	
					obj.transform.parent = Gamemissions.transform;
					obj.transform.localScale = Vector3.one;
					// Rows stack downward 45 units apart, so row 2 sits at y = -90.
					obj.transform.localPosition = new Vector3(0, - 45 * i , 0);
	
					missionlist[i] = obj;
				}
				
				// Starts the reveal chain. Only the first row is shown here; the rest follow
				// through ShineflashOver.
				missionShow();
				
				if(UIGameDieOver.instance.getMissionComplete())
				{
					
					
				}
			}
		}
	}
	
	/// <summary>
	/// Only the rune mission types spend anything, and only when expendable. The currency is Red
	/// shifted by the mission type's distance from Mission_Rune_Red, so both enums must list the
	/// rune colours in the same order. Any other mission type spends nothing.
	/// </summary>
	void GetRewardsCost(string equip_des, bool isexpanable, int costValue)
	{
		missionType missiontype = UIMissionSystem.instance.getCurrentMissionType(equip_des);
		switch(missiontype)
		{
			case missionType.Mission_Rune_Red:
			case missionType.Mission_Rune_Yellow:
			case missionType.Mission_Rune_Blue:
			case missionType.Mission_Rune_Green:
			case missionType.Mission_Rune_Cyan_blue:
				if(isexpanable)//才扣，否则不扣
				{
					LTUIInterface.instance.AddPlayerCurrency((UICurrencyType)((int)UICurrencyType.Red + ((int)missiontype - (int)missionType.Mission_Rune_Red) ), -costValue);
				}
				break;
		}
	}
	
	/// <summary>
	/// Grants an equipment reward once per hero and slot. The encoded PlayerPrefs flag defaults to
	/// encoded "0" and is written as 1 before anything is applied, so a repeat call does nothing.
	/// Conditions hold 1-based indices into mission_cons, hence the - 1.
	/// </summary>
	void GetAllReward(int heroID, int Indexid)
	{
		string ismeetreward = PlayerPrefs.GetString(MD5Code.Encode("hasgetAward" + heroID + "_" + Indexid), MD5Code.Encode(0 + ""));
		if(int.Parse(MD5Code.Decode(ismeetreward)) == 0)//未获得此奖励
		{
			PlayerPrefs.SetString(MD5Code.Encode("hasgetAward" + heroID + "_" + Indexid), MD5Code.Encode(1 + ""));

			UIEquipConstruct equipData = UIReadData.instance.getCurrentEquipData(heroID, Indexid);
			//扣除消耗品
			UIMissonConstruct mission1 = UIReadData.instance.mission_cons[equipData.Conditions[0] - 1];
			UIMissonConstruct mission2 = UIReadData.instance.mission_cons[equipData.Conditions[1] - 1];
			string mission1_Type = mission1.mission_Type;
			string mission2_Type = mission2.mission_Type;
			bool mission1_expendable = mission1.mission_expendable;
			bool mission2_expendable = mission2.mission_expendable;
			// The amount charged is the mission's total count from LTUIInterface, not
			// mission_value from the table.
			int mission1_value = LTUIInterface.instance.getMissionTotalNum(equipData.Conditions[0] - 1);
			int mission2_value = LTUIInterface.instance.getMissionTotalNum(equipData.Conditions[1] - 1);
			
			GetRewardsCost(mission1_Type, mission1_expendable, mission1_value);
			GetRewardsCost(mission2_Type, mission2_expendable, mission2_value);

			// Rewards holds (type, value) pairs. Type 1 adds attack, 2 adds max HP, 3 adds to all
			// four skill costs, 4 adds to all four tool times, and other types are ignored.
			int rewardsCouplesCount = equipData.Rewards.GetLength(0);
			for(int i = 0 ; i < rewardsCouplesCount ; i++)
			{
				int t = equipData.Rewards[i,0];
				int v = equipData.Rewards[i,1];				
				switch(t)
				{
					case 1:
						// The shared UIconfig array is changed in place, and then the whole array
						// is handed to the setter.
						UIconfig.EquipAttackAdd[heroID] += v;
						LTUIInterface.instance.setRoleAttack(heroID, UIconfig.EquipAttackAdd);
						break;
					case 2:
						LTUIInterface.instance.AddEquipOnMaxHp(heroID, v);
						break;
					case 3:					
						for(int j = 0; j < 4; j++)
						{
							UIconfig.SkillCost[heroID, j] += v;
						}
						LTUIInterface.instance.setRoleSkillCost(heroID, UIconfig.SkillCost);
						break;
				case 4:
						for(int j = 0; j < 4; j++)
						{
							UIconfig.ToolsTime[heroID, j] += v;
						}
						LTUIInterface.instance.setRoleToolsTime(heroID, UIconfig.ToolsTime);
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs when the previous row's scale tween finishes. It replays the shine and scale tweens on
	/// the next row and registers itself again, so the chain stops once missionIndex reaches the
	/// row count. Unlike missionShow, it sets no durations and leaves the alpha tween alone.
	/// </summary>
	public void ShineflashOver()
	{
		if(missionIndex < missionlist.Length)
		{
			GameObject shine = missionlist[missionIndex].transform.FindChild("shineFlash").gameObject;
			GameObject s = missionlist[missionIndex].transform.FindChild("toolsbox").gameObject;
			
			TweenPosition tweenPosition = shine.GetComponent<TweenPosition>();
			tweenPosition.Reset();
			tweenPosition.PlayForward();
			
			TweenScale tweenScale = s.GetComponent<TweenScale>();
			tweenScale.Reset();
			tweenScale.callWhenFinished = "ShineflashOver";
			tweenScale.eventReceiver = this.gameObject;
			
			tweenScale.PlayForward();
			
			missionlist[missionIndex].SetActive(true);
			missionIndex++;
		}
	}
	
	/// <summary>
	/// Bonus coin is coin × CoinsAdd[hero, level] / 100, truncated, so 250 coins at 20 gives 50.
	/// Score is coin × 0.2 + kills × max combo + distance × 0.6, truncated: 250 coins, 10 kills,
	/// combo 3 and 500 m give 50 + 30 + 300 = 380.
	/// </summary>
	void Update()
	{
		int coin = LTUIInterface.instance.GetShowCoin();
		int hero = LTUIInterface.instance.getHeroId();
		int level = LTUIInterface.instance.getHeroLevel(hero);
		int addcoin = (int)(coin * UIconfig.CoinsAdd[hero, level] / 100.00f);
		
		int enemykill = LTUIInterface.instance.GetShowEnemykill();
		int combo = LTUIInterface.instance.GetShowMaxCombo();
		int distance = LTUIInterface.instance.GetShowDistance();
		
		this.coin.text = coin + "";
		// A zero bonus hides its label. The activeSelf checks avoid calling SetActive every frame.
		if(addcoin == 0)
		{
			if(this.addcoin.gameObject.activeSelf)
			{
				this.addcoin.gameObject.SetActive(false);
			}
		}
		else
		{
			if(!this.addcoin.gameObject.activeSelf)
			{
				this.addcoin.gameObject.SetActive(true);
			}
			this.addcoin.text = "+" + addcoin;
		}
		this.enemykill.text = enemykill + "";
		this.distance.text = distance + "";
		
		this.Score.text = (int)((coin * 0.2f) + (enemykill * combo) + (distance * 0.6f)) + "";
		
		// Escape acts as the back button only while the game state is GAME_ACCOUNT.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(LTUIInterface.instance.getState() == (int)GAMESTATE.GAME_ACCOUNT)
			{
				onBackMenu();
			}
		}
	}
	
	/// <summary>
	/// Parses the score and distance back out of the labels, so those labels must still hold the
	/// integers Update wrote. Rank data is added only when SaveScore returns true.
	/// </summary>
	public void onRank()
	{
		MusicManager.self.playButtonClick();
	    if (RankManager.instance.SaveScore(int.Parse(Score.text)))
	    {
	        AldeniaManager.instance.aldeniaSDK.addRankData(int.Parse(Score.text));
	    }
	    RankManager.instance.SaveDistance(int.Parse(distance.text));
		SDKManager.instance.sdkInstance.ShowRank();
		Debug.Log("GameAccount___onRank");
	}
	
	/// <summary>
	/// Credits coins with the hero bonus, computed as CurCoin × (1 + bonus / 100) truncated, so 250
	/// at 20 gives 300. It then slides the panel to x = 750, sends the play log and saves score and
	/// distance. onTweenPositionFinished does the rest once the slide ends.
	/// </summary>
	public void onBackMenu()
	{
		MusicManager.self.PlayDialogOut_In();
		toMenu = true;
		int hero = LTUIInterface.instance.getHeroId();
		int level = LTUIInterface.instance.getHeroLevel(hero);
		LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Coin, (int)(Player.self.attribute.CurCoin * (1.0f + UIconfig.CoinsAdd[hero, level] / 100.0f)));
		
		TweenPosition.Begin(TweenObj, 0.3f, new Vector3(750, 0, 0));
		
		Debug.Log("GameAccount___onBackMenu");
		
		AldeniaManager.instance.logSender.sendPlayLog(Score.text, 
		                                            Player.self.attribute.CurDistance.ToString(), 
		                                            Player.self.curLevel + "", 
		                                            UIGameDieOver.DieContinueTime, 
													UICostItemsDictionary.CostItemList);

	    if (RankManager.instance.SaveScore(int.Parse(Score.text)))
	    {
	        AldeniaManager.instance.aldeniaSDK.addRankData(int.Parse(Score.text));
	    }
	    RankManager.instance.SaveDistance(int.Parse(distance.text));
	}
	
	/// <summary>
	/// Slides this panel left and slides the role upgrade panel in. onTweenPositionFinished hides
	/// this panel afterwards.
	/// </summary>
	public void onClickToUpdate()
	{
		MusicManager.self.PlayDialogOut_In();
		toUpdate = true;
		ResetBoxOpening();
		TweenPosition.Begin(TweenObj, 0.3f, new Vector3(-750, 0, 0));
		LTUIManager.instance.ShowPanel("GameRunUpdateRolePanel", 1000);
	
		//GameRunUpdate Role
		UIGameRunUpdateRole updaterole = LTUIManager.instance.GetPanel("GameRunUpdateRolePanel").GetComponent<UIGameRunUpdateRole>();
		TweenPosition t = updaterole.tp;
		t.PlayForward();
		Debug.Log("GameAccount___onClickToUpdate");
	}
	
	/// <summary>
	/// After a slide ends, the update branch only hides this panel. The menu and again branches
	/// also destroy the mission rows, may switch hero, then refresh the hero panel, restart player
	/// and camera, unpause and restart the music.
	/// </summary>
	public void onTweenPositionFinished()
	{
		if(toUpdate)
		{
			toUpdate = false;
			LTUIManager.instance.HidePanel("GameAccountPanel",false);
		}
		else
		if(toMenu)
		{
			toMenu = false;
			LTUIManager.instance.HidePanel("GameAccountPanel",false);
			// Destroying the rows here lets the next refreshed OnEnable rebuild them from scratch.
			for(int i = 0; i < missionlist.Length; i ++)
			{
				Destroy(missionlist[i]);
				missionlist[i] = null;
			}
			missionlist = null;
			LTUIManager.instance.HidePanel("GameRunPanel",false);
			LTUIManager.instance.ShowPanel("UpdatePropertyPanel",0);
			
			
			//切换角色，随机。
			if(Random.Range(0, 100) > 50)
			{
				int curHeroId = 0;
				for(int i = 1; i < UIconfig.RoleMax; i ++)
				{
					if(!LTUIInterface.instance.isCurHeroUnlock(i))//角色可用
					{
						LTUIInterface.instance.setHeroId(i);
						UIUpdateHero.instance.curRoleId = i;
						break;
					}
				}
			}
			UIUpdateHero.instance.ConditionToGantanhao();
			UIUpdateHero.instance.FlushAll();
			Player.self.Restart();
			smoothfollow.self.StartRun();
			StartManager.self.ChangePlayer();
			LTUIInterface.instance.setGameRunPause(false);
			MusicManager.self.PlayChooseHero();
			UILoopMusicManager.self.ReplayUIBackMusic();
		}
		else
		if(gameAgain)
		{
			gameAgain = false;
			LTUIManager.instance.HidePanel("GameAccountPanel",false);
			// Same cleanup as the menu branch. The combo effect is also hidden before the run
			// panel closes.
			for(int i = 0; i < missionlist.Length; i ++)
			{
				Destroy(missionlist[i]);
				missionlist[i] = null;
			}
			missionlist = null;
			UIGameTools tool = LTUIManager.instance.GetPanel("GameRunPanel").GetComponent<UIGameTools>();
			tool.combo.SetActive(false);// 这一行需要先调用，否则看见连击特效的消失，过程很丑陋
			LTUIManager.instance.HidePanel("GameRunPanel",false);
			LTUIManager.instance.ShowPanel("UpdatePropertyPanel",0);
			
			//切换角色，随机。
			if(Random.Range(0, 100) > 50)
			{
				int curHeroId = 0;
				for(int i = 1; i < UIconfig.RoleMax; i ++)
				{
					if(!LTUIInterface.instance.isCurHeroUnlock(i))//角色可用
					{
						LTUIInterface.instance.setHeroId(i);
						UIUpdateHero.instance.curRoleId = i;
						break;
					}
				}
			}
			UIUpdateHero.instance.ConditionToGantanhao();
			UIUpdateHero.instance.FlushAll();
			Player.self.Restart();
			smoothfollow.self.StartRun();
			StartManager.self.ChangePlayer();
			LTUIInterface.instance.setGameRunPause(false);
			MusicManager.self.PlayChooseHero();
			UILoopMusicManager.self.ReplayUIBackMusic();
		}
		Debug.Log("GameAccount___onTweenPositionFinished");
	}
	
	/// <summary>
	/// Reuses onBackMenu for the coin credit, log and score saving, then swaps toMenu for gameAgain
	/// so the slide finish takes the again branch.
	/// </summary>
	public void onAgain()
	{		
		onBackMenu();
		toMenu = false;
		gameAgain = true;
		
		TweenPosition.Begin(TweenObj, 0.3f, new Vector3(750, 0, 0));
		ResetBoxOpening();
		Debug.Log("GameAccount___onAgain");
	}
	
	/// <summary>
	/// Turns off automatic playback on every non-null open-box object. Nothing happens when there
	/// is no UIBox instance.
	/// </summary>
	void ResetBoxOpening()
	{
		if(UIBox.instance != null)
		{
			GameObject [] tmpOpen_BoxObj = UIBox.instance.getOpen_BoxObj();
			for(int i = 0; i < tmpOpen_BoxObj.Length; i ++)
			{
				if(tmpOpen_BoxObj[i] != null)
				{						
					tmpOpen_BoxObj[i].animation.playAutomatically = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Acts only while missionIndex is 0. It sets 0.2 s durations on the first row's shine
	/// position, shine alpha and scale tweens, and hooks ShineflashOver to the scale tween's
	/// finish.
	/// </summary>
	public void missionShow()
	{
		if(missionIndex == 0)
		{
			GameObject shine = missionlist[missionIndex].transform.FindChild("shineFlash").gameObject;
			GameObject s = missionlist[missionIndex].transform.FindChild("toolsbox").gameObject;
			
			TweenPosition tweenPosition = shine.GetComponent<TweenPosition>();
			tweenPosition.Reset();
			tweenPosition.duration = 0.2f;
			tweenPosition.PlayForward();
			
			TweenAlpha alpha = shine.GetComponent<TweenAlpha>();
			alpha.Reset();
			alpha.duration = 0.2f;
			alpha.PlayForward();
			
			TweenScale tweenScale = s.GetComponent<TweenScale>();
			tweenScale.Reset();
			tweenScale.duration = 0.2f;		
			tweenScale.callWhenFinished = "ShineflashOver";
			tweenScale.eventReceiver = this.gameObject;
			
			tweenScale.PlayForward();
			
			missionlist[missionIndex].SetActive(true);
			missionIndex++;
		}
	}
}
