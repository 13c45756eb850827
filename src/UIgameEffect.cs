using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Effect layer of GameRunPanel. Shows, once each, the effect flags LTUIInterface collects during a run
/// (damage and heal numbers, dart blood, coin burst, chest opening, the chase distance, the story banner
/// and lines, system tips) and clears each flag it has shown. Positions come in the UI's design
/// resolution from the bottom-left corner, so the effects sit under a parent placed at that corner.
/// </summary>
public class UIgameEffect : MonoBehaviour
{
    public static UIgameEffect instance;

    //追击的最大距离，逃跑的敌人开始被追时设置，追击结束时清零
    [HideInInspector]
    public int chasedistance;

    //飘字模板：掉血、加血
    public UILabel word;
    public float wordTime = 1.0f;
    //镖血、金币爆炸、宝箱开启特效
    public GameObject biaoxue;
    public GameObject bombCoin;
    public GameObject baoxiang;
    //追击距离
    public UILabel chaseLabel;
    //剧情下拉框、剧情对白、系统提示
    public UILabel xialaKuang;
    public UILabel juqing;
    public UISprite systemTips;
    public float tipsTime = 3.0f;

    //正在飘的字
    private Dictionary<string, GameObject> words = new Dictionary<string, GameObject>();
    private int wordId;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        LTUIInterface ui = LTUIInterface.instance;
        //掉血
        if (ui.getHpdropValue() > 0)
        {
            FloatWord("-" + ui.getHpdropValue(), ui.GetHpDropPosition());
            ui.setHpdropValue(0);
        }
        //加血
        if (ui.getCheckAddHP() > 0)
        {
            FloatWord("+" + ui.getCheckAddHP(), ui.getAddHPPosition());
            ui.setCheckAddHp(0);
        }
        if (ui.getBiaoXue())
        {
            ShowEffect(biaoxue, ui.GetBiaoXuePosition());
            ui.setBiaoXue(false);
        }
        if (ui.getIsBombCoin())
        {
            ShowEffect(bombCoin, ui.GetBombCoinPosition());
            ui.setBombCoin(false);
        }
        if (ui.getBaoxiangTime())
        {
            ShowEffect(baoxiang, ui.GetBaoXiangPosition());
            ui.setBaoxiangTime(false);
        }

        // The distance left while the fleeing enemy runs ahead; 0 ends the chase.
        int distance = ui.getChaseAfterDistance();
        if (chasedistance > 0 && distance <= 0)
        {
            chasedistance = 0;
        }
        chaseLabel.gameObject.SetActive(chasedistance > 0);
        chaseLabel.text = "" + distance;

        //剧情下拉框：setXiaLaKuang(0) 存回 -1
        int xiala = ui.getXiaLaKuang();
        if (xiala >= 0)
        {
            ui.setXiaLaKuang((UIStoryType)0);
            if (xiala < UIconfig.Xiala_ZiTips.Length)
            {
                xialaKuang.text = UIconfig.Xiala_ZiTips[xiala];
                ShowTips(xialaKuang.gameObject);
            }
        }
        //系统提示
        int tips = ui.GetSystemTipsIndex();
        if (tips >= 0)
        {
            ui.SetSystemTipsIndex(-1);
            systemTips.spriteName = UIconfig.gamerunTips[tips];
            ShowTips(systemTips.gameObject);
        }
        // Story line: the narrator (column 0) and the current hero's answer, with its voice.
        int story = ui.isTimeToInstructGame();
        if (story >= 0)
        {
            ui.setInstructGame(-1);
            if (story < UIconfig.JuQingTxt.GetLength(0))
            {
                juqing.text = UIconfig.JuQingTxt[story, 0] + "\n" + UIconfig.JuQingTxt[story, ui.getHeroId() + 1];
                ShowTips(juqing.gameObject);
                MusicManager.self.PlayGameInfoMusic(story);
            }
        }
    }

    /// <summary>
    /// Floats a copy of the word template up 100 from position, as UtilsDfriftingWord does, but all at
    /// once; each copy is removed when its rise ends.
    /// </summary>
    private void FloatWord(string text, Vector3 position)
    {
        UILabel label = Instantiate(word) as UILabel;
        label.transform.parent = word.transform.parent;
        label.transform.localScale = word.transform.localScale;
        label.transform.localPosition = position;
        label.text = text;
        label.name = "word" + (wordId++);
        label.gameObject.SetActive(true);
        words.Add(label.name, label.gameObject);

        TweenPosition twp = TweenPosition.Begin(label.gameObject, wordTime, new Vector3(position.x, position.y + 100, position.z));
        twp.callWhenFinished = "WordOver";
        twp.eventReceiver = gameObject;
    }

    public void WordOver(UITweener tween)
    {
        words.Remove(tween.name);
        Destroy(tween.gameObject);
    }

    //在位置上重新播放特效
    private void ShowEffect(GameObject effect, Vector3 position)
    {
        effect.transform.localPosition = position;
        effect.SetActive(false);
        effect.SetActive(true);
    }

    private void ShowTips(GameObject tips)
    {
        tips.SetActive(true);
        CancelInvoke("HideTips");
        Invoke("HideTips", tipsTime);
    }

    private void HideTips()
    {
        xialaKuang.gameObject.SetActive(false);
        juqing.gameObject.SetActive(false);
        systemTips.gameObject.SetActive(false);
    }

    //清除正在飘的字
    public void resetDictionary()
    {
        foreach (GameObject obj in words.Values)
        {
            Destroy(obj);
        }
        words.Clear();
    }

    //隐藏所有效果
    public void reset()
    {
        resetDictionary();
        biaoxue.SetActive(false);
        bombCoin.SetActive(false);
        baoxiang.SetActive(false);
        HideTips();
    }

    //新的一局
    public void _FlushAll()
    {
        reset();
        chasedistance = 0;
    }

    //逃跑的敌人死了（一击必杀），追击结束
    public void ResetYiJiBisha()
    {
        chasedistance = 0;
    }

    /// <summary>
    /// Chases the fleeing enemy again (the paid CheckAfterKill calls it with null); the distance display
    /// ends here.
    /// </summary>
    public void ChaseAfterRun(GameObject go)
    {
        chasedistance = 0;
        LTUIInterface.instance.RunClickLeft_DiJiZhuiSha();
    }
}
