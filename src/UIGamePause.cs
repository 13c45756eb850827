/*
 * Drives the pause panel: each frame it recomputes the run's coins, bonus coins, kills, distance
 * and score from LTUIInterface and shows them, and Escape resumes the game. The three button
 * handlers each set one exit flag and start a slide of TweenObj, right to x 750 for resume or menu
 * and left to x -750 for upgrades. onTweenPositionFinished then acts on whichever flag is set,
 * clearing it first. Resuming reshows the run panel, the menu path tears down and restarts the run
 * behind the upgrade screen, and the upgrade path only hides this panel.
 */
using UnityEngine;
using LitJson;
using System;

public class UIGamePause : MonoBehaviour
{
    public UILabel coin;
    public UILabel addcoin;
    public UILabel enemykill;
    public UILabel distance;
    public UILabel Score;
    public GameObject TweenObj;
    public TweenPosition tp;
    /// <summary>
    /// Exit flags, set by the button handlers and consumed one at a time by
    /// onTweenPositionFinished, which checks them in the order resume, menu, upgrade.
    /// </summary>
    private bool backtogame;
    private bool toMenu;
    private bool toUpdate;

    void Start()
    {
     
    }

    void Update()
    {
        //computer score

        int showCoin = LTUIInterface.instance.GetShowCoin();

        int heroId = LTUIInterface.instance.getHeroId();
        int heroLevel = LTUIInterface.instance.getHeroLevel(heroId);
        // Bonus coins are the run's coins scaled by a per-hero, per-level percentage and
        // truncated; e.g. 200 coins at 15 gives 30, shown as "+30".
        int zongCoin = (int)((float)showCoin * UIconfig.CoinsAdd[heroId, heroLevel] / 100.0f);

        int showEnemyKill = LTUIInterface.instance.GetShowEnemykill();
        int showMaxCombo = LTUIInterface.instance.GetShowMaxCombo();

        int showDistance = LTUIInterface.instance.GetShowDistance();

        // Coins weigh 0.2, kills are multiplied by the best combo, and distance weighs 0.6; e.g.
        // 100 coins, 10 kills, combo 3 and 500 distance give 20 + 30 + 300 = 350, truncated to an
        // int when shown.
        float showSocre = showCoin * 0.2f + showEnemyKill * showMaxCombo + showDistance * 0.6f;

        //updat coin

        coin.text = showCoin.ToString();
        // The bonus label is hidden when there is no bonus, and it is only toggled when its active
        // state actually changes.
        if (zongCoin == 0)
        {
            if (addcoin.gameObject.activeSelf)
            {
                addcoin.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!addcoin.gameObject.activeSelf)
            {
                addcoin.gameObject.SetActive(true);
            }
            addcoin.text = "+" + zongCoin.ToString();
        }
        //updat enemy
      
        enemykill.text = showEnemyKill.ToString();
        //updat distance

        distance.text = showDistance.ToString();
        //updat score
      
        Score.text = ((int)showSocre).ToString();

        // Escape resumes only while the state is GAME_PAUSE; in any other state the key is ignored
        // here.
        if (Input.GetKeyDown(KeyCode.Escape) && LTUIInterface.instance.getState() == (int)UIGameRunState.GAME_PAUSE)
        {
            onContinueGame();
        }
    }
    public void onContinueGame()
    {
        MusicManager.self.PlayDialogOut_In();
        backtogame = true;
        TweenPosition.Begin(TweenObj, 0.3f, new Vector3(750, 0, 0));
        Debug.Log("GamePause___onContinueGame");
    }
    public void onBackMenu()
    {
        MusicManager.self.PlayDialogOut_In();
        toMenu = true;
        TweenPosition.Begin(TweenObj, 0.3f, new Vector3(750, 0, 0));
        Debug.Log("GameAccount___onBackMenu");
    }

    /// <summary>
    /// Slides the pause panel out to the left and opens the upgrade panel that getPauseUpdateGoto
    /// picks for the current hero's level. Each panel is shown before it is fetched, so its fields
    /// can be set and its own tween played forward.
    /// </summary>
    public void onClickToUpdate()
    {
        toUpdate = true;
        TweenPosition.Begin(TweenObj, 0.3f, new Vector3(-750, 0, 0));
        int curHeroId = LTUIInterface.instance.getHeroId();
        int ind = LTUIInterface.instance.getPauseUpdateGoto(LTUIInterface.instance.getHeroLevel(curHeroId));
        switch (ind)
        {
            case 0:
                LTUIManager.instance.ShowPanel("GameRunUpdateItemPanel", 1000);
                UIGameRunUpdateItem it = LTUIManager.instance.GetPanel("GameRunUpdateItemPanel").GetComponent<UIGameRunUpdateItem>();
                TweenPosition tpit = it.tp;
                // Only case 0 resets ItemId to 0; the default branch opens the same panel and
                // leaves ItemId unchanged.
                it.ItemId = 0;
                tpit.PlayForward();
                break;
            case 1:
                LTUIManager.instance.ShowPanel("GameRunUpdateRolePanel", 1000);
                UIGameRunUpdateRole role = LTUIManager.instance.GetPanel("GameRunUpdateRolePanel").GetComponent<UIGameRunUpdateRole>();
                TweenPosition tprl = role.tp;
                tprl.PlayForward();
                break;
            case 2:
                LTUIManager.instance.ShowPanel("GameRunUpdateSkillPanel", 1000);
                UIGameRunUpdateSkill skill = LTUIManager.instance.GetPanel("GameRunUpdateSkillPanel").GetComponent<UIGameRunUpdateSkill>();
                skill.skillId = 1;
                TweenPosition tpsk = skill.tp;
                tpsk.PlayForward();
                break;
            default:
                LTUIManager.instance.ShowPanel("GameRunUpdateItemPanel", 1000);
                UIGameRunUpdateItem it2 = LTUIManager.instance.GetPanel("GameRunUpdateItemPanel").GetComponent<UIGameRunUpdateItem>();
                TweenPosition tpit2 = it2.tp;
                tpit2.PlayForward();
                break;
        }
        Debug.Log("GamePause___onClickToUpdate");
    }
    /// <summary>
    /// At most one branch runs per call, and each branch clears its flag first, so a repeated call
    /// with no flag set only logs.
    /// </summary>
    public void onTweenPositionFinished()
    {
        if (backtogame)
        {
            backtogame = false;
            LTUIManager.instance.HidePanel("GamePausePanel", false);
            LTUIManager.instance.ShowPanel("GameRunPanel", 300);
            // FlushAll is sent by name, so the run panel redraws its HUD before the game is
            // unpaused.
            LTUIManager.instance.GetPanel("GameRunPanel").SendMessage("FlushAll");
            LTUIInterface.instance.setGameRunPause(false);
        }
        else if (toMenu)
        {
            toMenu = false;
            LTUIManager.instance.GetPanel("GameRunPanel").GetComponent<UIGameTools>().combo.SetActive(false);
            LTUIManager.instance.HidePanel("GamePausePanel", false);

            // Run state is cleared before the run panel is hidden: the effect dictionary first,
            // then the tool slots through UIGameRun.ResetDatas.
            UIgameEffect.instance.resetDictionary();

            UIGameRun.instance.ResetDatas();
            LTUIManager.instance.HidePanel("GameRunPanel", false);
            LTUIManager.instance.ShowPanel("UpdatePropertyPanel", 0);

            // About half the time the first locked hero from id 1 up is preselected on the upgrade
            // screen; lockedHeroId stays 0 when all are unlocked.
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                // The enclosing test passes only for 51 to 99, which is 49 of the 100 values that
                // Range(0, 100) can return.
                int lockedHeroId = 0;
                for (int i = 1; i < UIconfig.RoleMax; i++)
                {
                    if(!LTUIInterface.instance.isCurHeroUnlock(i)){
                        lockedHeroId = i;
                        break;
                    }
                }
                if(lockedHeroId > 0){
                    LTUIInterface.instance.setHeroId(lockedHeroId);
                    UIUpdateHero.instance.curRoleId = lockedHeroId;
                    UIUpdateHero.instance.ConditionToGantanhao();
                    UIUpdateHero.instance.FlushAll();
                }
            }

            // Background music is paused while the player, smoothfollow and StartManager are
            // reset. The game is then unpaused and the music replayed.
            UILoopMusicManager.self.PauseUIBackMusic();
            Player.self.Restart();
            smoothfollow.self.StartRun();
            StartManager.self.ChangePlayer();
            LTUIInterface.instance.setGameRunPause(false);
            UILoopMusicManager.self.ReplayUIBackMusic();

        }
        else if (toUpdate)
        {
            // The upgrade path leaves the game paused; only this panel is hidden, and the upgrade
            // panel opened in onClickToUpdate stays up.
            toUpdate = false;
            LTUIManager.instance.HidePanel("GamePausePanel", false);
        }
        Debug.Log("GamePause___onTweenPositionFinished");
    }
}
