using UnityEngine;

/// <summary>
/// Main menu on MainMenuPanel. Shows the selected hero (RolesAni under roles) and leads to the hero
/// screen, the about and help screens, the activity panel and the music switch; Escape asks to quit. The hero screen hands
/// the hero back through UIUpdateHero.onBackToMenu, the about and help screens come back by themselves.
/// </summary>
public class UIMainMenu : MonoBehaviour
{
    //主界面可以操作，关于和帮助界面关闭时置回true
    public static bool MainMenuState = true;

    //主界面英雄转盘
    public Transform roles;
    public GameObject[] RolesAni;
    [HideInInspector]
    public int heroId;
    //去了英雄界面时锁住，英雄界面返回时解锁
    [HideInInspector]
    public bool lockselectHero;

    //音乐开关
    public UISprite music;

    void Start()
    {
        heroId = LTUIInterface.instance.getHeroId();
        onSelectHero(null, heroId);
        music.spriteName = LTUIInterface.instance.IsSoundOn ? UIconfig.menuMusic : UIconfig.menuUnMusic;
        UILoopMusicManager.self.PlayUIBackMusic();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && LTUIInterface.instance.getState() == UIconfig.GS_GAME_MAINMENU && MainMenuState && !lockselectHero)
        {
            MusicManager.self.playButtonClick();
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1010); //显示下一层
            UITipShow tips = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tips.showIndex = UITipShow.SHOWINDEX_GAMEQUIT;
            tips.FlushAll(tips.showIndex);
            // The tip covers the hero; UITipShow's cancel restarts its looping particles.
            ParticleSystem[] par = RolesAni[heroId].transform.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < par.Length; i++)
            {
                par[i].Stop();
                par[i].Clear();
            }
        }
    }

    public GameObject[] GetAnim()
    {
        return RolesAni;
    }

    /// <summary>
    /// Turns the hero carousel by diff steps (one step per hero) and shows only the hero at heroId.
    /// </summary>
    public void onSelectHero(GameObject go, int diff)
    {
        roles.Rotate(0, diff * 360f / RolesAni.Length, 0);
        for (int i = 0; i < RolesAni.Length; i++)
        {
            RolesAni[i].SetActive(i == heroId);
        }
    }

    //进入英雄界面
    public void onClickToHero()
    {
        if (!MainMenuState || lockselectHero)
        {
            return;
        }
        lockselectHero = true;
        MusicManager.self.PlayChooseHero();
        roles.gameObject.SetActive(false);
        LTUIManager.instance.HidePanel("MainMenuPanel", false);
        LTUIManager.instance.ShowPanel("UpdatePropertyPanel", 0);
    }

    //关于
    public void onClickAbout()
    {
        if (!MainMenuState || lockselectHero)
        {
            return;
        }
        MainMenuState = false;
        MusicManager.self.PlayDialogOut_In();
        LTUIManager.instance.ShowPanel("MainAboutPanel", 100); //显示下一层
        LTUIManager.instance.GetPanel("MainAboutPanel").GetComponent<UIMainAbout>().tp.PlayForward();
    }

    //帮助
    public void onClickHelp()
    {
        if (!MainMenuState || lockselectHero)
        {
            return;
        }
        MainMenuState = false;
        MusicManager.self.PlayDialogOut_In();
        LTUIManager.instance.ShowPanel("MainHelpPanel", 100); //显示下一层
        LTUIManager.instance.GetPanel("MainHelpPanel").GetComponent<UIMainHelp>().tp.PlayForward();
    }

    //活动：启动时 AldeniaSDK 备好的广告面板，它关闭时销毁自己并显示回主界面
    public void onClickActivity()
    {
        if (!MainMenuState || lockselectHero || LTUIManager.instance.GetPanel(UIAdvertisement.UIAdsName) == null)
        {
            return;
        }
        LTUIManager.instance.HidePanel("MainMenuPanel", false);
        LTUIManager.instance.ShowPanel(UIAdvertisement.UIAdsName, 0);
    }

    /// <summary>
    /// The back music is stopped before turning the sound off, because StopUIBackMusic only acts
    /// while IsSoundOn is true.
    /// </summary>
    public void onClickMusic()
    {
        if (LTUIInterface.instance.IsSoundOn)
        {
            UILoopMusicManager.self.StopUIBackMusic();
            LTUIInterface.instance.IsSoundOn = false;
        }
        else
        {
            LTUIInterface.instance.IsSoundOn = true;
            UILoopMusicManager.self.PlayUIBackMusic();
        }
        music.spriteName = LTUIInterface.instance.IsSoundOn ? UIconfig.menuMusic : UIconfig.menuUnMusic;
    }
}
