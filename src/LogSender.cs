/*
 * Sends analytics events through the same native SDK class that AldeniaSDK created. Initialize
 * reads that class once, so it must run after AldeniaSDK.initSDK, or mJavaClass stays null and
 * nothing is sent. The init-log reply fills logsFlag, an on/off switch for each log id at index
 * id-1. Each send method skips while offline or when its switch is off, builds JSON by
 * concatenation, and passes it to addRechargeLogT.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class LogSender : MonoBehaviour
{
    private AldeniaManager aldeniaManager;
    private AndroidJavaClass mJavaClass;
    /// <summary>
    /// Null until a valid init-log reply arrives, and null means every log id is enabled.
    /// </summary>
    private int[] logsFlag;
    string initStr_editor = "{'status':1,'data':[1,1,1,1,1]}";
    /// <summary>
    /// Indexed by chargeId-1. For example, chargeId 1 gives 4 and chargeId 17 gives 2, while ids
    /// outside 1 to 17 throw IndexOutOfRangeException.
    /// </summary>
    int[] chargeMoney = { 4, 5, 2, 2, 4, 8, 5, 2, 4, 5, 2, 4, 2, 6, 8, 12, 2 };

    public void Initialize()
    {
        aldeniaManager = AldeniaManager.instance;
        mJavaClass = aldeniaManager.aldeniaSDK.GetSDKJavaClass();
        // Off Android, AldeniaSDK calls onGotInitLog back synchronously from inside this call.
        aldeniaManager.aldeniaSDK.initLogFlag(onGotInitLog);
    }

    public void onGotInitLog(string data)
    {
        if (data.Length == 0) return;
        // Off Android this class parses its own sample and ignores the text it was passed.
        string editorData = initStr_editor;
        if (Application.platform == RuntimePlatform.Android)
        {
            editorData = data;
        }
        Debug.Log("onGotInitLog:" + editorData);
        JsonData jd = JsonMapper.ToObject(editorData);
        // logsFlag is replaced only for status "1" with an array. Otherwise it keeps its previous
        // value.
        if ((jd["status"] + string.Empty) == "1" && (jd["data"].IsArray))
        {
            JsonData pl = jd["data"];
            logsFlag = new int[pl.Count];
            for (int i = 0; i < pl.Count; ++i)
            {
                logsFlag[i] = int.Parse(pl[i] + string.Empty);
            }
        }
    }

    public void sendPlayLog(string score, string distance, string deadRoadName, int revieveCount, Dictionary<string, Item> costItems)
    {
        if (!IsHaveInternet) return;
        string[] itemCosts = new string[] { };
        if (costItems != null && costItems.Count > 0)
        {
            int i = 0;
            itemCosts = new string[costItems.Count];
            foreach (string key in costItems.Keys)
            {
                // Each cost has the form "itemId_quantity". With no costs, itemCosts stays empty
                // and is serialized as [].
                itemCosts[i] = costItems[key].itemId + "_" + costItems[key].quantity;
                i++;
            }
        }

        //发生死亡画面时
        int curLogId = 1;
        // Log 1 is sent only when flag 0 is 1. For example, [1,0,1,1,1] keeps log 1 and disables
        // log 2. A server array shorter than the id throws here.
        if (logsFlag != null && logsFlag[curLogId - 1] != 1) return;

        string playLog = "{\"logid\":\"" + curLogId + "\"" +
                         ",\"HeroID\":\"" + LTUIInterface.instance.getHeroId() + "\"" +
                         ",\"score\":\"" + score + "\"" +
                         ",\"distance\":\"" + distance + "\"" +
                         ",\"deadRoadName\":\"" + deadRoadName + "\"" +
                         ",\"revieveCount\":\"" + revieveCount + "\"" +
                         ",\"itemCosts\":" + JsonMapper.ToJson(itemCosts) +
                         ",\"device\":\"" + SystemInfo.deviceModel.ToString() + "\"" +
                         ",\"diamondNum\":\"" + LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Diamond)
                         + "\"}";
        Debug.Log("sendPlayLog:" + playLog);
        if (mJavaClass != null)
        {
            // All log types share the one native method and differ only by "logid".
            mJavaClass.CallStatic("addRechargeLogT", playLog, string.Empty);
        }
    }

    /// <summary>
    /// 消费道具数据上报
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="distance"></param>
    public void sendCurrencyCostLog(string itemId, int distance = 0)
    {
        if (!IsHaveInternet) return;
        //消费道具数据上报
        int curLogId = 2;
        // Gated by index 1 of logsFlag.
        if (logsFlag != null && logsFlag[curLogId - 1] != 1) return;

        string currencyCostLog = "{\"logid\":\"" + curLogId + "\"" +
                                 ",\"HeroID\":\"" + LTUIInterface.instance.getHeroId() + "\"" +
                                 ",\"itemId\":\"" + itemId + "\"" +
                                 ",\"distance\":\"" + distance + "\"" +
                                 ",\"diamondNum\":\"" + LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Diamond) + "\"}";
        Debug.Log("sendCurrencyCostLog:" + currencyCostLog);

        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("addRechargeLogT", currencyCostLog, string.Empty);
        }
    }

    /// <summary>
    /// 充值成功点上报
    /// </summary>
    /// <param name="chargeId"></param>
    /// <param name="distance"></param>
    public void sendPaymentLog(int chargeId, int distance = 0)
    {
        if (!IsHaveInternet) return;
        try
        {
            // The distance argument is replaced by the live player distance whenever a player with
            // attributes exists.
            if (Player.self != null && Player.self.attribute != null)
            {
                distance = (int)Player.self.attribute.CurDistance;
            }

            //充值成功点上报
            int charge = getChargeMoney(chargeId);
            // Log 3 is not checked against logsFlag, so it is sent whenever online.
            string paymentLog = "{\"logid\":\"" + 3 + "\"" +
                                ",\"chargeId\":\"" + chargeId + "\"" +
                                ",\"HeroID\":\"" + LTUIInterface.instance.getHeroId() + "\"" +
                                ",\"distance\":\"" + distance + "\"" +
                                ",\"money\":\"" + charge + "\"}";
            Debug.Log("sendChargeLog:" + paymentLog);
            if (mJavaClass != null)
            {
                mJavaClass.CallStatic("addRechargeLogT", paymentLog, string.Empty);
            }
        }
        catch (Exception)
        {

        }
    }
    public void sendPaymentFailLog(int chargeId)
    {
        if (!IsHaveInternet) return;
        //充值失败点上报
        int curLogId = 4;
        if (logsFlag != null && logsFlag[curLogId - 1] != 1) return;

        // Runs outside any try block, so an out-of-range chargeId throws to the caller.
        int charge = getChargeMoney(chargeId);
        string paymentFailLog = "{\"logid\":\"" + curLogId + "\"" +
                                ",\"chargeId\":\"" + chargeId + "\"" +
                                ",\"HeroID\":\"" + LTUIInterface.instance.getHeroId() + "\"" +
                                ",\"money\":\"" + charge + "\"}";
        Debug.Log("sendChargeFailLog:" + paymentFailLog);
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("addRechargeLogT", paymentFailLog, string.Empty);
        }
        Debug.Log("sendTaskLogOver.");

    }
    public void sendTaskLog(int taskId)
    {
        if (!IsHaveInternet) return;
        int curLogId = 5;
        // Gated by index 4, so the flag array needs at least five entries.
        if (logsFlag != null && logsFlag[curLogId - 1] != 1) return;
        string taskLog = "{\"logid\":\"" + curLogId + "\"" +
                                ",\"taskId\":\"" + taskId + "\"}";
        Debug.Log("sendTaskLog:" + taskLog);
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("addRechargeLogT", taskLog, string.Empty);
        }
        Debug.Log("sendTaskLogOver.");
    }

    private int getChargeMoney(int chargeID)
    {
        // Converts the 1-based chargeId to an array index. For example, chargeId 3 reads
        // chargeMoney[2] = 2.
        return chargeMoney[chargeID - 1];
    }

    private bool IsHaveInternet
    {
        // Forwards to AldeniaSDK's check, so Initialize must have set aldeniaManager first.
        get { return aldeniaManager.aldeniaSDK.IsHaveInternet; }
    }
}
