/*
 * Other scripts reach the manager through the static instance, which exists only after its Awake
 * has run. They address every panel by a string name that must match both a pool key and a prefab
 * file name. GetPanel is the one lookup that ShowPanel, HidePanel and showAlertTip share, so a
 * pooled panel destroyed elsewhere reads as absent and is rebuilt on the next show. State changes
 * go through LTUIInterface.instance and are skipped while it is absent. HidePanel with destroy set
 * drops the pool entry, so the next show loads a fresh copy.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 界面管理：每个界面是一个面板，第一次显示时从 Resources/UI 下的预设创建并放入缓存池，之后只做显示和隐藏。
/// 代表游戏状态的面板在显示时同时设置该状态（隐藏时不改状态，由各面板自己恢复）。
/// </summary>
public class LTUIManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it stays null until this component has woken, and a later LTUIManager
	/// overwrites it.
	/// </summary>
	public static LTUIManager instance;

	// 装备条件图标，下标为 UIMissonConstruct.TypeAll[mission_Type]
	public Texture[] Equip_Conditions;

	private Dictionary<string, GameObject> pools = new Dictionary<string, GameObject>();

	// 面板对应的游戏状态（UIconfig.GS_*）；局内的升级面板沿用其下面板的状态，不在此表中
	private static Dictionary<string, int> panelStates = new Dictionary<string, int>()
	{
		{ "MainMenuPanel", UIconfig.GS_GAME_MAINMENU },
		{ "GamePausePanel", UIconfig.GS_GAME_PAUSE },
		{ "GameAccountPanel", UIconfig.GS_GAME_OVER_ACCOUNT },
		{ "GameRunPanel", UIconfig.GS_GAME_RUN },
		{ "LoadingGameResourcePanel", UIconfig.GS_GAME_LOAD },
		{ "MainHelpPanel", UIconfig.GS_GAME_HELP },
		{ "MainAboutPanel", UIconfig.GS_GAME_ABOUT },
		{ "UpdatePropertyPanel", UIconfig.GS_GAME_UPDATE_HERO },
		{ "ItemClickToPanel", UIconfig.GS_GAME_UPDATE_HERO_ITEM },
		{ "SkillClickToPanel", UIconfig.GS_GAME_UPDATE_HERO_SKILL },
		{ "SkillUpdatePanel", UIconfig.GS_GAME_UPDATE_HERO_SKILL_UPDATE },
		{ "RoleupdatePanel", UIconfig.GS_GAME_UPDATE_HERO_ROLE },
		{ "GameRunShopPanel", UIconfig.GS_GAME_SHOP },
		{ "GameDieOverPanel", UIconfig.GS_GAME_DIEOVER },
		{ "GameRunToolsShopPanel", UIconfig.GS_GAME_TOOLS_SHOP },
		{ "TipsShowPanel", UIconfig.GS_GAME_TIPSHOW },
	};

	void Awake()
	{
		instance = this;
		// 场景里已有的面板（如 FirstLoadingPanel）也放入缓存池
		foreach (Transform child in transform)
		{
			// When children share a name, only the last one stays in the pool.
			pools[child.name] = child.gameObject;
		}
	}

	public void ShowPanel(string name, int depth = 0)
	{
		GameObject panel = GetPanel(name);
		if (panel == null)
		{
			GameObject prefab = Resources.Load("UI/" + name) as GameObject;
			panel = (GameObject)Instantiate(prefab);
			panel.name = name;
			panel.transform.parent = transform;
			// Setting Transform.parent keeps the world position, so the prefab's local position
			// and scale are copied back afterwards.
			panel.transform.localPosition = prefab.transform.localPosition;
			panel.transform.localScale = prefab.transform.localScale;
			pools[name] = panel;
		}
		panel.SetActive(true);
		UIPanel uiPanel = panel.GetComponent<UIPanel>();
		if (uiPanel != null)
		{
			// Depth is set on every show, so a call without a depth puts an already shown panel
			// back to 0.
			uiPanel.depth = depth;
		}
		if (panelStates.ContainsKey(name) && LTUIInterface.instance != null)
		{
			LTUIInterface.instance.setState(panelStates[name]);
		}
	}

	public void HidePanel(string name, bool destroy = false)
	{
		GameObject panel = GetPanel(name);
		if (panel == null)
		{
			return;
		}
		panel.SetActive(false);
		if (destroy)
		{
			pools.Remove(name);
			Destroy(panel);
		}
	}

	public GameObject GetPanel(string name)
	{
		GameObject panel;
		return pools.TryGetValue(name, out panel) && panel != null ? panel : null;
	}

	public Dictionary<string, GameObject> getPools()
	{
		return pools;
	}

	// 活动面板只在主菜单上弹出
	public bool isShowActivityPanel()
	{
		return LTUIInterface.instance.getState() == UIconfig.GS_GAME_MAINMENU;
	}

	public void showAlertTip(string message)
	{
		// Depth 1250 lifts the tip above panels shown with the default 0, and showing it also sets
		// the GS_GAME_TIPSHOW state.
		ShowPanel("TipsShowPanel", 1250);
		UITipShow tip = GetPanel("TipsShowPanel").GetComponent<UITipShow>();
		tip.showIndex = -1;
		tip.tipshowLable.text = message;
	}
}
