/*
 * Runs the in-run tools shop. It fills one row per tool from UIReadData.instance.tools_cons, shows
 * how many of each the player owns, and buys a tool when its button is pressed. Row i of every
 * label, sprite and button array matches tools_cons[i]. checkToolsType turns the tool's name into
 * an INDEX_ constant, which then picks the UICurrencyType used for counts and purchases. gotoShop
 * and onClose each set a flag and start a tween; onTweenPositionOver acts on that flag once the
 * tween ends, pausing the run around the shop and resuming it afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGameRunToolsShop : MonoBehaviour {
    public TweenPosition tp;
    public UILabel[] ToolsNumberLabel;
    public UILabel[] ToolsCostLabel;
    public UILabel[] ToolsDesc;
    public UISprite[] ToolsCostType;
    public UISprite[] ToolsTypeIcon;
    public GameObject[] ToolsBtn;
    public UISlider sliderTools;

    /// <summary>
    /// Indexed by toolsPriceType minus 1, so price types 1 to 3 map to these three sprites. Type 3
    /// is also the type sold by real-money payment in OnClickTOBuyTools.
    /// </summary>
    private string[] CosttypeIcon = new string[] { "coin", "toolsscrystal","yuan" };
    /// <summary>
    /// Indexed by toolsID minus 1, so toolsID must be 1 to 5.
    /// </summary>
    private string[] typeIcon = new string[] { "tools_gift", "tools_protect", "tools_doubleattack", "tools_hprecover","tools_yjbsha" };

    public const int INDEX_NULL = -1;
    public const int INDEX_TOOLS_GIFT = 0;
    public const int INDEX_PROTECT = 1;
    public const int INDEX_DOUBLEATTACK = 2;
    public const int INDEX_HPRECOVERY = 3;
	public const int INDEX_YIJIBISHA = 4;
    private bool toShop;
    private bool closeshop;
    private bool positionOver;

    private static Dictionary<string, int> dl;
    /// <summary>
    /// Row count for every loop here. The UI arrays and tools_cons each need at least this many
    /// entries, or the loops throw IndexOutOfRangeException.
    /// </summary>
    public static int ToolsNumber = 5;
    // Use this for initialization
    void Start() {
        for (int i = 0; i < ToolsNumber; i++)
        {
            UIToolsConstruct go = UIReadData.instance.tools_cons[i];
            ToolsDesc[i].text = go.toolsDesc;
            ToolsCostLabel[i].text = go.toolsPrice + string.Empty;
            // Price type 1 gives "coin". A price type of 0 or above 3 throws.
            ToolsCostType[i].spriteName = CosttypeIcon[go.toolsPriceType - 1];
            ToolsTypeIcon[i].spriteName = typeIcon[go.toolsID - 1];
        }

        FlushAll();
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape) && LTUIInterface.instance.getState() == UIconfig.GS_GAME_TOOLS_SHOP && positionOver) {
            onClose();

            MusicManager.self.PlayDialogOut_In();
            return;   
        }
    }
    /// <summary>
    /// Finds the owned count by the tool's name rather than by its row, so the row order in
    /// tools_cons does not matter. A name that matches no case returns 0.
    /// </summary>
    public int getRoleToolsNumber(int index) {
        int rolenum = 0;
        UIToolsConstruct go = UIReadData.instance.tools_cons[index];
        int toolsType = checkToolsType(go.toolsName);
        switch (toolsType)
        {
            case INDEX_PROTECT:
                rolenum = LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Tools1_Protect);
                break;
            case INDEX_TOOLS_GIFT:
                rolenum = LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Tools_all);
                break;
            case INDEX_DOUBLEATTACK:
                rolenum = LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Tools3_DoubleAttack);
                break;
            case INDEX_HPRECOVERY:
                rolenum = LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Tools4_HpRecovery);
                break;
			case INDEX_YIJIBISHA:
					rolenum = LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Tools5_YijiBisha);
					break;
        }


        return rolenum;
    }

    //检测道具类型
    private int checkToolsType(string namedesc)
    {
        // Stays INDEX_NULL (-1) when the name matches none of the five cases; OnClickTOBuyTools
        // treats that as an invalid click.
        int toolsType = INDEX_NULL;
        switch (namedesc)
        {
            case "魔法护盾":
                toolsType = INDEX_PROTECT;
                break;
            case "道具礼包":
                toolsType = INDEX_TOOLS_GIFT;
                break;
            case "双倍攻击":
                toolsType = INDEX_DOUBLEATTACK;
                break;
            case "生命回复":
                toolsType = INDEX_HPRECOVERY;
                break;
			case "一击必杀":
					toolsType = INDEX_YIJIBISHA;
					break;
        }


        return toolsType;
    }

    //遍历，得到购买 toolsbtn按钮，传入当前点击gameobject对象去搜索toolsBtn数组，获取值进行相应数量商品购买
    public void OnClickTOBuyTools(GameObject obj)
    {
        MusicManager.self.playButtonClick();
        // Stays -1 when obj is none of the buttons and also when the matched tool's name is
        // unknown; both cases return below.
        int found_btn_index = -1;
		UIToolsConstruct foundgo = null;
        //搜寻对应序列
        for (int i = 0; i < ToolsNumber; i++)
        {
            if (obj.Equals(ToolsBtn[i]))
            {
                foundgo = UIReadData.instance.tools_cons[i];
                found_btn_index = checkToolsType(foundgo.toolsName);
                break;
            }
        }
        if (found_btn_index == -1)
        {
            Debug.Log("当前道具购买点击为无效点击，不存在该购买按钮！！！");
            return;
        }

        if (foundgo == null)
        {
            Debug.Log("当前道具为无效道具，无效操作！！！");
            return;
        }

        UICurrencyType itemType = UICurrencyType.Tools1_Protect;
        // Id sent with the coin-cost log. The tools-gift case keeps "0".
        string logId = "0";
        switch (found_btn_index)
        {
			case INDEX_PROTECT:
                    itemType = UICurrencyType.Tools1_Protect;
                    logId = "1";
                    break;
			case INDEX_HPRECOVERY:
                    itemType = UICurrencyType.Tools4_HpRecovery;
                    logId = "3";
                    break;
            case INDEX_DOUBLEATTACK:
                    itemType = UICurrencyType.Tools3_DoubleAttack;
                    logId = "2";
                    break;
			case INDEX_TOOLS_GIFT:
                    itemType = UICurrencyType.Tools_all;
                    break;
			case INDEX_YIJIBISHA:
                    itemType = UICurrencyType.Tools5_YijiBisha;
                    logId = "4";
                    break;
        }

        // Price type 3 bypasses the in-game currencies: curItemType is set to Tools_all and a
        // Tools_Gifts payment starts, and the owned counts are not refreshed here.
        if (foundgo.toolsPriceType == 3)
        {
            LTUIInterface.instance.curItemType = UICurrencyType.Tools_all;
            PaymentManager.instance.StartPayment(ChargeID.Tools_Gifts);
        }
        else
        {
            // Maps price type 1 to coins and any other value to gems.
            UICurrencyType costType = foundgo.toolsPriceType == 1 ? UICurrencyType.Coin : UICurrencyType.Diamond;
            // CostCurrency decides the outcome. Only on success is the log sent, one unit of
            // itemType added and the counts refreshed. On failure the player is sent to a top-up:
            // AddCoin6000 for coin prices, AddDiamond80 otherwise.
            if (LTUIInterface.instance.CostCurrency(costType, foundgo.toolsPrice))
            {
                AldeniaManager.instance.channelSDK.sendCoinCostLog(logId);
                LTUIInterface.instance.AddPlayerCurrency(itemType, 1);
                FlushAll();
            }
            else if (costType == UICurrencyType.Coin)
            {
                PaymentManager.instance.StartPayment(ChargeID.AddCoin6000);
            }
            else
            {
                PaymentManager.instance.StartPayment(ChargeID.AddDiamond80);
            }
        }
    }
    //回到游戏商店
    void gotoShop() 
    {
        // The run is paused first. The tween moves the panel to y -1084, and when it ends
        // onTweenPositionOver opens the main shop.
        LTUIInterface.instance.setGameRunPause(true);
        this.toShop = true;
        TweenPosition.Begin(tp.gameObject, 0.3f, new Vector3(0, -1084, 0));


        MusicManager.self.PlayDialogOut_In();
    }

    public void onClose()
    {
        MusicManager.self.PlayDialogOut_In();
        Debug.Log("onClose");
        this.closeshop = true;
        this.positionOver = false;
        // Moves the panel to y 1250. positionOver was cleared just before, so Escape is ignored
        // until the tween ends.
        TweenPosition.Begin(tp.gameObject, 0.3f, new Vector3(0, 1250, 0));
        
    }

    public void onTweenPositionOver()
    {
        this.positionOver = true;
        if (this.toShop)
        {
            this.toShop = false;
            LTUIManager.instance.ShowPanel("GameRunShopPanel", 1000);
            UIGameRunShop shop = LTUIManager.instance.GetPanel("GameRunShopPanel").GetComponent<UIGameRunShop>();
            // Tells the shop to return to this panel when it closes, which it does by sliding this
            // panel back to y 84.
            shop.comefromWhere = "runToolspanel";

            if (shop != null)
            {
                TweenPosition tp = shop.tp;
                tp.PlayForward();
            }
           
        }

        // Hides this panel, shows the run panel, makes it refresh through SendMessage, then
        // unpauses the run, reversing the pause set in gotoShop.
        if (this.closeshop)
        {
            this.closeshop = false;
            LTUIManager.instance.HidePanel("GameRunToolsShopPanel",false);

            LTUIManager.instance.ShowPanel("GameRunPanel",0);
            LTUIManager.instance.GetPanel("GameRunPanel").SendMessage("FlushAll");

            LTUIInterface.instance.setGameRunPause(false);
        }
    }


    public void FlushAll()
    {
        int roleNum = 0;
        for (int i = 0; i < ToolsNumber; i++)
        {
            roleNum = getRoleToolsNumber(i);
			// Price type 3 rows are bought with real money and show no owned count. Other rows
			// show the count from getRoleToolsNumber.
			if (UIReadData.instance.tools_cons[i].toolsPriceType == 3) 
			{
                ToolsNumberLabel[i].text = string.Empty;
            }
            else
            {
                ToolsNumberLabel[i].text = "已有" + roleNum + "个";
            }
         }
    }
}
