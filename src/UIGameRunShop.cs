/*
 * Runs the in-run shop panel. Its buttons start diamond and coin purchases through LTUIInterface,
 * and its slide tween decides when the panel may close and which panel returns. onClose sets
 * closeshop and plays tp in reverse. When the tween ends, onTweenPositionOver hides this panel and
 * uses comefromWhere to show the hero, ads or tools panel, so the opener must set comefromWhere
 * before the close finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGameRunShop : MonoBehaviour
{
    public static UIGameRunShop instance;
    public TweenPosition tp;
    [HideInInspector]
    public string comefromWhere;
    private bool closeshop;
    /// <summary>
    /// True only while the tween is at rest. onClose clears it, so Escape cannot start a second
    /// close in the middle of the tween.
    /// </summary>
    private bool positionOver;

    private static Dictionary<string, int> dk;
	void Start()
	{
          instance = this;
	}

	void Update () {
	    if (Input.GetKeyDown(KeyCode.Escape) && LTUIInterface.instance.getState() == UIconfig.GS_GAME_SHOP && positionOver) {
             onClose();
             return;   
        }
	}

    public void onClose()
    {
        closeshop = true;
        positionOver = false;
        tp.PlayReverse();

        MusicManager.self.PlayDialogOut_In();
    }
    public void onTweenPositionOver()
    {
        positionOver = true;
        // The same callback also fires at the end of the opening tween; closeshop is what marks
        // the closing run.
        if (closeshop)
        {
            closeshop = false;
            LTUIManager.instance.HidePanel("GameRunShopPanel",false);

            switch (comefromWhere)
            {
                case "heropanel":
                    LTUIManager.instance.ShowPanel("UpdatePropertyPanel",0);
                    break;
                case "AdsPanel":
                    LTUIManager.instance.ShowPanel(UIAdvertisement.UIAdsName, 0);
                    break;
                case "runToolspanel":
                    LTUIManager.instance.ShowPanel("GameRunToolsShopPanel", 0);
                    UIGameRunToolsShop Toolsshop = LTUIManager.instance.GetPanel("GameRunToolsShopPanel").GetComponent<UIGameRunToolsShop>();
                    Toolsshop.FlushAll();
                    // Slides the tools panel back into view at y 84 over 0.3 seconds.
                    TweenPosition.Begin(Toolsshop.tp.gameObject, 0.3f, new Vector3(0, 84, 0));
                    break;
            }
        }
    }

    #region 内购

    //20符石
    public void buyStone20()
    {
        MusicManager.self.playButtonClick();
        // The argument is a pack index, not a stone count: buyStone20 to buyStone240 pass 1 to 4
        // in order.
        LTUIInterface.instance.PayBuyDiamond(1);

        Debug.Log("buyStone20");
    }
    //80符石
    public void buyStone80()
    {
        MusicManager.self.playButtonClick();
        LTUIInterface.instance.PayBuyDiamond(2);

        Debug.Log("buyStone80");
    }
    //120符石
    public void buyStone120()
    {
        MusicManager.self.playButtonClick();
        LTUIInterface.instance.PayBuyDiamond(3);

        Debug.Log("buyStone120");
    }
    //240符石
    public void buyStone240()
    {
        MusicManager.self.playButtonClick();
        LTUIInterface.instance.PayBuyDiamond(4);

        Debug.Log("buyStone240");
    }
    //2000金币
    public void buyCoins2000()
    {
        MusicManager.self.playButtonClick();
        // Coin packs are charged in UICurrencyType.Diamond, with index 1 for this button and 2 for
        // buyCoins6000.
        LTUIInterface.instance.PayBuyCoins(UICurrencyType.Diamond, 1);

        Debug.Log("buyCoins2000");
    }
    //6000金币
    public void buyCoins6000()
    {
        MusicManager.self.playButtonClick();
        LTUIInterface.instance.PayBuyCoins(UICurrencyType.Diamond, 2);

        Debug.Log("buyCoins6000");
    }

    #endregion
}
