/*
 * Keeps a coin label, and an optional diamond label, showing the player's money. Outside battle,
 * both values come from the currency stored by LTUIInterface. In a battle stage, the coin label
 * shows the in-run coins from Player.self.attribute instead, and the diamond label keeps its last
 * text. Start sets the first values and Update refreshes them every frame.
 */
using UnityEngine;

/// <summary>
/// 资源构建
/// </summary>
public class UIDataConstruct : MonoBehaviour {
    /// <summary>
    /// 金币value
    /// </summary>
    public UILabel coins;
    public UILabel diamond;
	// Use this for initialization
	void Start () {

        // 如果不是训练状态显示
        if (LTUIInterface.instance.getState() != UIconfig.GS_GAME_RUN) {
            coins.text = getPlayerCoins().ToString();
            // The diamond label may be left unassigned; only coins is required.
            if (diamond != null)
            {
                diamond.text = getPlayerDiamond().ToString();      
            }
        }
        else
        {
            coins.text = Player.self.attribute.CurCoin.ToString(); 
        }
        Debug.Log("GameData");
	}
	
	// Update is called once per frame
	void Update () {
        
        int stage = LTUIInterface.instance.getState();
        
        // 如果在战斗界面 则金币为战斗数据显示
        if (stage == (int)LTUIInterface.InventoryState.trainingChallenge
            || stage == (int)LTUIInterface.InventoryState.firstLevel
            || stage == (int)LTUIInterface.InventoryState.secondLevel
            || stage == (int)LTUIInterface.InventoryState.Endless
            || stage == (int)LTUIInterface.InventoryState.DragonLevel
            || stage == (int)LTUIInterface.InventoryState.TroolLevel
            || stage == (int)LTUIInterface.InventoryState.BatLevel

            ){
            coins.text = Player.self.attribute.CurCoin.ToString();

        }
        else{
            if (diamond != null)
            {
                diamond.text = getPlayerDiamond().ToString();
            }
            coins.text = getPlayerCoins().ToString();
        }
	}
	/// <summary>
	/// 获得玩家金币
	/// </summary>
	/// <returns>The player coins.</returns>
	int getPlayerCoins(){
		return LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Coin);
	}
    /// <summary>
    /// 获得钻石
    /// </summary>
    /// <returns></returns>
	int getPlayerDiamond(){
        return LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Diamond);
	}
}
