/*
 * Bridges the game to a native Android SDK class through static AndroidJavaClass calls, and on
 * other platforms substitutes embedded sample JSON or direct HTTP requests. Native requests pass
 * the name of a public method on this component, such as "onGotPackageListData", and the reply
 * arrives there as a JSON string. initSDK must run first on Android, because only initAPI creates
 * mJavaClass and several methods call it without a null check. Parsed replies set public flags
 * (needPaymentConfirm, chargeType, chargePercent, showResurrectCloseBtn) and drive ItemDropMgr,
 * ItemManager and LTUIManager. Callbacks for the init-log and rank requests are held in fields
 * until their data arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class AldeniaSDK : MonoBehaviour {

    /// <summary>
    /// Receives the raw reply text; callers parse it themselves.
    /// </summary>
    public delegate void OnGetServiceData(string data);

    /// <summary>
    /// appId and gameId go to initAPIT; the desktop request URLs carry their own fixed app_id and
    /// do not read this field.
    /// </summary>
    public int appId = 223;
    public int gameId = 1;
    /// <summary>
    /// Null off Android and until initAPI runs. Methods that check for null quietly skip native
    /// work, while closeCurrentDialog, getActivity and the other Android-only branches call it
    /// directly.
    /// </summary>
    AndroidJavaClass mJavaClass;
    /// <summary>
    /// Passed as the third argument to initAPIT.
    /// </summary>
    int type = 1;
    public bool needPaymentConfirm = false;


    /// <summary>
    /// Stored by initLogFlag and getGameRank and invoked once the matching reply arrives.
    /// </summary>
    OnGetServiceData initLogFlagCallback;
    OnGetServiceData getRankDataCallBack;

    /// <summary>
    /// Reply used in place of the native init-log call off Android.
    /// </summary>
    string initStr_editor = "{'status':1,'data':[1,1,1,1,1]}";
    /// <summary>
    /// Reply used by getActivity off Android; type 3 makes onActivityClick open the value as a URL.
    /// </summary>
    string activityStr_editor = "{'data':{'value':'http://baidu.com','type':3,'image':'http://games.example:8100/images/bear/shop.png'},'status':1}";
    string rechargeStr_editor = "{'status':1,'data':[50,200,500,1000]}";
    string getCDKeyStr_editor = "{'status':1,'data':[{'type':1,'goodId':1,'num':1},{'type':2,'goodId':1,'num':200}]}";
    string getPuzzleStr_editor = "{'status':1,'data':7}";
    string getRankStr_editor = "{'data':{'myrank':{'score':'7542','nickname':'Tester','rank':1,'time':'20140113'},'images':['http://games.example:8100/images/rocks_rank/52788764f08f3.png','http://games.example:8100/images/rocks_rank/5278879e82742.png','http://games.example:8100/images/rocks_rank/516e55b68baad.png'],'time':449619,'rank':[{'score':7542,'uid':3877268,'nickname':'Tester','rank':1},{'score':1200,'uid':2378764,'nickname':'玩家_vp24','rank':2}],'time_str':'124时53分39秒','reward':{'card':{'msg':'恭喜你获得幸运大奖','rank':1},'time':'2014-01-13 16:43:36','game':{'goods':'9_5','gold':300}}},'status':1}";
    string getRankRewardStr_editor = "{'status':1,'data':{'game':{'gold':100,'money':1000,'goods':'1_2'}}}";
    /// <summary>
    /// Sent unchanged as "startTime" in addRankData's score JSON, and empty until something assigns
    /// it.
    /// </summary>
    public string startTime = string.Empty;

    /// <summary>
    /// Placeholder text until getUid or onGotUid replaces it.
    /// </summary>
    public string uid = "获取失败";

    /// <summary>
    /// getChannelID refreshes this on every call while mJavaClass exists. Otherwise the last value
    /// is returned, which starts out empty.
    /// </summary>
    public string chanelId = string.Empty;
    /// <summary>
    /// Written by onGotActivityData and read by onActivityClick. It stays null until a reply with
    /// status "1" is parsed.
    /// </summary>
    AldeniaActivity activity;
    public bool showResurrectCloseBtn = true;

    //充值相关
    public int chargeType = 1;
    /// <summary>
    /// Defaults apply until a package-list reply contains a "charge" array.
    /// </summary>
    public int chargePercent = 100;

    public AldeniaSDK() { }

    /// <summary>
    /// initAPI must come first so that mJavaClass exists before getPackageListData and getActivity
    /// use it on Android.
    /// </summary>
    public void initSDK()
    {
        Debug.Log("APPID:" + appId);
        initAPI();
        getPackageListData();
        getActivity();
    }

    private void initAPI()
    {
        Debug.Log("initAPI");
        // Off Android nothing is created, and mJavaClass stays null.
        if (Application.platform == RuntimePlatform.Android)
        {

            mJavaClass = new AndroidJavaClass("com.aldenia.gamecenter.sdk.offline.api.SdkAPI");
            Debug.Log("mJavaClass:" + mJavaClass);
            // The using blocks release the Java references to UnityPlayer and the current activity
            // once initAPIT returns.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    Debug.Log("initAPIT start");
                    // The current Unity activity and the ids are sent, with an empty string as the
                    // last argument.
                    mJavaClass.CallStatic("initAPIT", jo, appId, gameId, type, string.Empty);
                    Debug.Log("InitSDK Successed");
                }
            }
        }
    }

    /// <summary>
    /// The callback is stored before the request so that onGotInitLog can forward to it. Off
    /// Android it is invoked at once with initStr_editor.
    /// </summary>
    public void initLogFlag(OnGetServiceData callback)
    {
        initLogFlagCallback = callback;

        if (Application.platform == RuntimePlatform.Android)
        {
            mJavaClass.CallStatic("getLogInitT", "onGotInitLog");
        }
        else
        {
            onGotInitLog(initStr_editor);
        }
    }

    void onGotInitLog(string data)
    {
        // Forwards the text unchanged to the callback stored by initLogFlag.
        initLogFlagCallback(data);
    }

    /// <summary>
    /// Any exception (bad JSON, a missing key, a non-numeric charge entry) is caught and logged. It
    /// stops the remaining steps, so later flags keep their earlier values.
    /// </summary>
    public void onGotPackageListData(string data)
    {
        if (data.Length == 0) return;
        try
        {
            Debug.Log("onGotPackageListData:" + data);
            JsonData listData = JsonMapper.ToObject(data);
            // Adding string.Empty turns the JsonData into text. A status of "0" returns before any
            // flag changes.
            if ((listData["status"] + string.Empty) == "0") return;
            if (listData["probability"].IsArray)
            {
                JsonData plData = listData["probability"];
                ItemDropMgr.instance.InitLottryProbebility(plData);
            }
            // The key must exist, because a missing key throws and ends parsing. Any value other
            // than "0" turns payment confirmation on.
            if ((listData["paymentConfirm"] + string.Empty) == "0") {
                needPaymentConfirm = false;
            }
            else
            {
                needPaymentConfirm = true;
            }
            if (listData["charge"].IsArray)
            {
                JsonData plData = listData["charge"];
                // Element 0 is the button style and element 1 the percent. For example, [2,200]
                // gives chargeType 2 and chargePercent 200.
                chargeType = int.Parse(plData[0].ToString());  //充值方式： 1-3个按钮 2-浮动面板
                chargePercent = int.Parse(plData[1].ToString());//充值百分比 200-充值金额*2 
                Debug.Log("chargeType:" + chargeType + "  chargePercent:"+ chargePercent);
            }
            // This check is immediately overridden: the second check below decides the final
            // value.
            if ((listData["showResurrectCloseBtn"] + string.Empty) == "0")
            {
                showResurrectCloseBtn = false;
            }
            else
            {
                showResurrectCloseBtn = true;
            }
            // Only "1" ends as true. For example, "2" is first set true by the block above and
            // then set false here.
            if ((listData["showResurrectCloseBtn"] + string.Empty) == "1")
            {
                showResurrectCloseBtn = true;
            }
            else
            {
                showResurrectCloseBtn = false;
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("onGotPackageListData failed:" + e.Message);
        }
    }

    public void getPackageListData()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            mJavaClass.CallStatic("getPacksListT", "onGotPackageListData");
        }
        else
        {
            // On desktop the coroutine is started by name and fetches the same list over HTTP.
            StartCoroutine("GetPackageListDataByUrl");
        }
    }

    IEnumerator GetPackageListDataByUrl()
    {
        string filePath = "http://users.example:8100/bigbear/getPacksList/?app_id=223";
        WWW www = new WWW(filePath);
        yield return www;
        // An empty response body makes onGotPackageListData return without changes.
        onGotPackageListData(www.text);
    }

    /// <summary>
    /// 平台自带商店，
    ///  key=1 首充 key=2 地址  key=3金币商店 key=4钻石商店
    /// </summary>
    public void openGameCenter(string key)
    {
        // When offline, tip index 4 is shown on TipsShowPanel and the native call is skipped.
        if (!IsHaveInternet)
        {
            LTUIManager.instance.ShowPanel("TipsShowPanel", 0);
            UITipShow tip = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tip.showIndex = 4;
            tip.FlushAll(tip.showIndex);

            return;
        }
        if (mJavaClass != null)
        {
            // Sends the store key together with a snapshot of the player's stats from
            // getParamJson.
            mJavaClass.CallStatic("openCenter", key, getParamJson());
        }
    }
    /// <summary>
    /// //客服中心
    /// </summary>
    public void openKefu()
    {
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("showKefu");
        }
    }

    public string getUid()
    {
        if (mJavaClass != null)
        {
            // Updates the cached uid. Without the native class the masked string is returned and
            // uid is left untouched.
            uid = mJavaClass.CallStatic<string>("getUid");
            return uid;
        }
        return "******";
    }

    public void onGotUid(string data)
    {
        if (data.Length == 0) return;
        Debug.Log("onGotUid:" + data);
        uid = data;
    }

    public void closeCurrentDialog()
    {
        // Throws NullReferenceException when mJavaClass is null, that is, off Android or before
        // initSDK.
        mJavaClass.CallStatic("closeCurrentDialog");
    }

    /// <summary>
    /// 获取排行榜信息
    /// </summary>
    public void getGameRank(OnGetServiceData callBack)
    {
        // When offline, the same tip as in openGameCenter is shown with depth argument 1250, and
        // no request is made.
        if (!IsHaveInternet)
        {
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1250);
            UITipShow tip = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tip.showIndex = 4;
            tip.FlushAll(tip.showIndex);
            Debug.Log("Network Disconnect");

            return;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("getAddRankT");
            // Passes "0" as the first argument and names onGotRankInfo as the reply method.
            mJavaClass.CallStatic("getAddRankT", "0", "onGotRankInfo");
        }
        else
        {
            StartCoroutine("GetRankInfoByUrl");
        }
        // Assigned after the request starts. On desktop this still comes first, because the
        // coroutine yields on the download before it invokes the callback.
        getRankDataCallBack = callBack;
    }

    IEnumerator GetRankInfoByUrl()
    {
        string token = "<RANK_TOKEN>";
        string filePath = "http://users.example:8100/bigbear/getAddRank/?app_id=223&token=" + token;
        WWW www = new WWW(filePath);
        yield return www;
        // Passes the response text on without checking it.
        getRankDataCallBack(www.text);
    }

    public void onGotRankInfo(string data)
    {
        // Throws if getGameRank has not stored a callback yet.
        getRankDataCallBack(data);
    }

    /// <summary>
    /// 超越百分比
    /// </summary>
    public void onGotBeatRat(string data)
    {
        if (data.Length == 0) return;
        Debug.Log("onGotBeatRat:" + data);
    }

    public void getBeatRat(int score)
    {
        // On Android the request is skipped while offline. The reply only reaches onGotBeatRat,
        // which just logs it.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (IsHaveInternet)
            {
                Debug.Log("getBeatRat:" + score);
                mJavaClass.CallStatic("getRateT", score + string.Empty, "onGotBeatRat");
            }
        }
        else
        {
            onGotBeatRat("43%_124123");
        }
    }

    public string getIs360Channel()
    {
        // A local variable that shadows the field, although getChannelID has already updated the
        // field.
        string chanelId = getChannelID();

        Debug.Log("getIs360Channel:" + chanelId);
        // Returns "1" or "0" as a string, not a bool.
        if (chanelId == "0000354")
        {
            return "1";
        }
        return "0";
    }

    /// <summary>
    /// 获取渠道号，没有网络会返回空值 移动：1000000 联通：2000000 电信 ：3000000
    /// 1000342 //移动爱游戏
    /// </summary>
    /// <returns></returns>
    public string getChannelID()
    {
        // Queries the native side on each call instead of relying on the cached value.
        if (mJavaClass != null)
        {
            chanelId = mJavaClass.CallStatic<string>("getChannelId");
        }

        return chanelId;
    }

    public bool IsCM()
    {
        // Off Android chanelId stays empty, so this check and the three below are all false.
        return getChannelID() == "1000000";
    }

    public bool IsCMMM()
    {
        return getChannelID() == "0001582";
    }

    public bool IsCU()
    {
        return getChannelID() == "2000000";
    }

    public bool IsCX()
    {
        return getChannelID() == "3000000";
    }

    public void addRankData(int score)
    {
        // Uploads nothing while offline.
        if (!IsHaveInternet) return;
        //=====================upload score===============
        string scoreJson = "{\"score\":\"" + score + "\",\"startTime\":\"" + startTime + "\",\"endTime\":\"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"deadRoadName\":\"" + (Player.self != null ? Player.self.curLevel + string.Empty : "0") + "\"}";

        //====================upload end =================
        Debug.Log("uploadScore:" + scoreJson);
        if (mJavaClass != null)
        {
            // The score JSON is built by concatenation. endTime is local time in "yyyy-MM-dd
            // HH:mm:ss" format, and deadRoadName is the player's curLevel, or "0" when there is no
            // player.
            mJavaClass.CallStatic("addRankDataT", scoreJson, string.Empty);
        }
    }

    public bool IsHaveInternet
    {
        // Reads PaymentManager's flag, so PaymentManager.instance and its paymentSdk must exist
        // before any online check.
        get { return PaymentManager.instance.paymentSdk.isHaveInternet; }
    }

    //获取活动
    public void getActivity()
    {
        // Off Android the sample is parsed immediately, in the same frame.
        if (Application.platform != RuntimePlatform.Android)
        {
            onGotActivityData(activityStr_editor);
        }
        else
        {
            mJavaClass.CallStatic("getActionDataT", "onGotActivityData");
        }
    }

    public void onGotActivityData(string data)
    {
        if (data.Length == 0) return;

        // Replies are ignored entirely while the UI manager says the activity panel should not
        // show.
        if (!LTUIManager.instance.isShowActivityPanel()) return;

        JsonData jd = JsonMapper.ToObject(data);
        // Anything other than status "1" leaves activity as it was.
        if (jd["status"].ToString() != "1") return;
        if (jd != null && jd.IsObject)
        {
            activity = new AldeniaActivity();
            Debug.Log("onGotActivityData2");
            if ((jd["status"] + string.Empty) == "1")
            {
                activity.status = int.Parse(jd["status"] + string.Empty);
                JsonData jdd = jd["data"];
                // When "data" is not an object, activity.data stays null, so no image is loaded
                // and onActivityClick's type checks would hit a null.
                if (jdd != null && jdd.IsObject)
                {
                    activity.data = new AldeniatActivityData();
                    activity.data.type = int.Parse(jdd["type"] + string.Empty);
                    activity.data.image = jdd["image"] + string.Empty;
                    activity.data.value = jdd["value"] + string.Empty;

                    Debug.Log("getActivityData_image:" + jdd["image"]);
                }
            }
        }

        if (activity.data != null && activity.data.image.Length > 0)
        {
            // Only a non-empty image path starts the download.
            StartCoroutine(loadActivityImg(activity.data.image));
        }

    }

    private IEnumerator loadActivityImg(string imgPath)
    {
        WWW www = new WWW(imgPath);
        yield return www;

        // Re-checked after the download, because the panel flag can change while the request spans
        // frames.
        if (LTUIManager.instance.isShowActivityPanel())
        {
            LTUIManager.instance.ShowPanel(UIAdvertisement.UIAdsName, 0);
            // The downloaded texture is applied after the advertisement panel is shown, then
            // HidePanel is called with false.
            UIAdvertisement.instance.setRender(www.texture);
            LTUIManager.instance.HidePanel(UIAdvertisement.UIAdsName, false);
        }
    }

    void activityCallback(int type)
    {
        // Type 1 opens the in-run shop, marks it as opened from "AdsPanel" and plays its slide-in
        // tween. Type 2 opens the old rank view through AldeniaManager's SDK instance. Other types
        // do nothing.
        if (type == 1)
        {
            LTUIManager.instance.ShowPanel("GameRunShopPanel", 1000);

            UIGameRunShop gRunShop = LTUIManager.instance.GetPanel("GameRunShopPanel").GetComponent<UIGameRunShop>();
            if (gRunShop != null)
            {
                gRunShop.comefromWhere = "AdsPanel";
                TweenPosition tp = gRunShop.tp;
                tp.PlayForward();
            }
        }
        else if (type == 2)
        {
            AldeniaManager.instance.aldeniaSDK.openOldRank();
        }
    }

    public void onActivityClick()
    {
        // Clicks do nothing until an activity reply has been parsed.
        if (activity == null) return;
        Debug.Log("curType:" + activity.data.type);
        if (activity.data.type == 1 ||
                activity.data.type == 2)
        {
            activityCallback(activity.data.type);
            Debug.Log("callbackRegistFunction.");
        }
        else if (activity.data.type == 3)
        {
            // Type 3 treats the value as a URL and opens it externally. Types other than 1 to 3
            // are ignored.
            Application.OpenURL(activity.data.value + string.Empty);
        }
    }

    public AndroidJavaClass GetSDKJavaClass()
    {
        // Lets LogSender share the same native class. The value is null off Android or before
        // initSDK.
        return mJavaClass;
    }

    public void UpdateNickName(string nickName)
    {
        if (mJavaClass != null)
        {
            // The native reply is routed back to IsNameOK by name.
            mJavaClass.CallStatic("updateNickNameT", nickName, "IsNameOK");
        }
    }

    public void IsNameOK(string res)
    {
        Debug.Log("IsNameOK:" + res);
        // An empty reply is treated as acceptance.
        if (res.Length == 0)
        {
            UpdateNicknameUI.self.UpdateName(true);

            return;
        }
        Debug.Log("IsNameOK1");
        JsonData jd = JsonMapper.ToObject(res);
        // Status "0" means the name was rejected: an alert is shown and the UI is told to fail.
        // Any other status is accepted.
        if ((jd["status"] + string.Empty) == "0")
        {
            LTUIManager.instance.showAlertTip("用户名带有敏感词，请重新输入！");
            UpdateNicknameUI.self.UpdateName(false);

            return;
        }
        UpdateNicknameUI.self.UpdateName(true);
    }

    public string getNickName()
    {
        // "wan" is returned only when there is no native class.
        string nickName = "wan";
        if (mJavaClass != null)
        {
            nickName = mJavaClass.CallStatic<string>("getNickNameT");
        }

        return nickName;
    }
    /// <summary>
    /// 获取限时区的道具数据
    /// </summary>
    public void getPuzzlePieceData()
    {
        Debug.Log("getPuzzlePieceData.");
        if (Application.platform == RuntimePlatform.Android)
        {
            mJavaClass.CallStatic("getPuzzlePiecesT", "onGotPuzzlePieceData");
        }
        else
        {
            Debug.LogWarning("ServerCallback true");
            // On desktop the server check is reported as passed without a request.
            ItemDropMgr.instance.ServerCallback(true);
        }
    }

    public void onGotPuzzlePieceData(string data)
    {
        if (data.Length == 0) return;
        Debug.Log("onGotPuzzlePieceData:" + data);
        JsonData jd = JsonMapper.ToObject(data);

        // This reply is read through the key "state", not "status". Only "state" and "data" both
        // equal to "1" report success, and a missing key throws because nothing here catches it.
        if ((jd["state"] + string.Empty) == "1" && (jd["data"] + string.Empty) == "1")
        {
            ItemDropMgr.instance.ServerCallback(true);
        }
        else
        {
            ItemDropMgr.instance.ServerCallback(false);
        }
    }

    //购买成功操作，道具发送
    public void giveUserReward(string data)
    {
        Debug.Log("giveUserReward:" + data);
        // Shared by the CD-key flow. Empty text and status "0" both show the same
        // invalid-operation alert.
        if (data.Length == 0)
        {
            LTUIManager.instance.showAlertTip("无效的操作！");
            return;
        }
        JsonData jd = JsonMapper.ToObject(data);
        if ((jd["status"] + string.Empty) == "0")//value 0 无效的cdKey 
        {
            LTUIManager.instance.showAlertTip("无效的操作！");
            return;
        }
        if (jd["data"].IsArray)
        {
            string rewardText = string.Empty;
            for (int i = 0; i < jd["data"].Count; i++)
            {               
                string str = jd["data"][i] + string.Empty;
                // Each entry has the form "itemId_count". For example, "7_10000" adds 10000 of
                // item "7" and appends a reward line for it.
                string[] rewardList = str.Split('_');
                string itemId = rewardList[0];
                // The item is looked up before AddItem, and its itemName is read only for counts
                // above zero.
                Item item = ItemManager.instance.GetItemById(itemId);
                ItemManager.instance.AddItem(itemId, int.Parse(rewardList[1]));

                // Entries with a count of 0 are still passed to AddItem but are left out of the
                // alert text.
                if (int.Parse(rewardList[1]) > 0)
                {
                    rewardText += "恭喜你获得" + item.itemName + "x" + rewardList[1] + "\n";
                }
            }
            // All reward lines are shown together in one alert after the loop.
            LTUIManager.instance.showAlertTip(rewardText);
        }
    }
    //礼包码配置
    public void getCDKeyData(string cdKey)
    {
        if (!IsHaveInternet)
        {
            // Offline attempts end with an alert and send no request.
            LTUIManager.instance.showAlertTip("网络没连接！");
            return;
        }
        Debug.Log("getCDKeyData.");
        if (Application.platform == RuntimePlatform.Android)
        {
            mJavaClass.CallStatic("getCDKeyT", cdKey, "onGotCDKeyData");
        }
        else
        {
            // On desktop a fixed reward list goes straight to onGotCDKeyData.
            onGotCDKeyData("{\"data\":[\"94_4\",\"60_40\",\"61_50\",\"62_45\",\"63_55\",\"7_10000\",\"4_10\",\"2_3\",\"3_1\"],\"status\":1}");
        }
    }

    public void onGotCDKeyData(string data)
    {
        if (data.Length == 0)
        {
            LTUIManager.instance.showAlertTip("无效的操作！");
            return;
        }
        Debug.Log("onGotCDKeyData:" + data);
        // Non-empty replies are handled exactly like purchase rewards.
        giveUserReward(data);

    }
    /// <summary>
    /// 原有功能排行榜，隐藏充值按钮  --钻石、金币、火箭、冲刺
    /// </summary>
    public void openOldRank(string data = "", string linkType = "normal")
    {
        // When offline, the network tip is shown with depth argument 1010.
        if (!IsHaveInternet)
        {
            LTUIManager.instance.ShowPanel("TipsShowPanel", 1010);
            UITipShow tip = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
            tip.showIndex = 4;
            tip.FlushAll(tip.showIndex);
            return;
        }
        // The item snapshot is sent to the native side before the rank call.
        myGoods();
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("oldRank", data, getParamJson(linkType));
        }
    }

    public void myGoods()
    {
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("myGoodsT", getPlayerItemData(), string.Empty);
        }
    }

    /// <summary>
    /// Every value is stored as a string. For example, highestScore 7542 becomes "7542", and
    /// dropCount holds the same list that getPlayerItemData builds.
    /// </summary>
    private string getParamJson(string linkType = "normal")
    {
        JsonData jd = new JsonData();
        jd["distance"] = (RankManager.instance.highestDistance + string.Empty);
        jd["score"] = (RankManager.instance.highestScore + string.Empty);
        jd["dropCount"] = getPlayerItemData();
        jd["dayCharge"] = PaymentManager.instance.paymentSdk.DailyPay.ToString();
        jd["totalPrice"] = PaymentManager.instance.paymentSdk.TotalPrice.ToString();
        jd["linkType"] = linkType;
        string json = jd.ToJson();
        Debug.Log("openOldRank:" + json);


        return json;
    }
    /// <summary>
    /// 获得道具ID和道具的数量
    /// </summary>
    public string getPlayerItemData()
    {

        string str = string.Empty;
        Dictionary<string, Item> dic = ItemManager.instance.ItemDic;
        Item curItem;
        foreach (string key in dic.Keys)
        {
            curItem = dic[key];
            curItem.quantity = ActivityCenterManager.instance.GetItemQuantity(curItem.itemId);
            // Role items are listed only when owned, and carry their level instead of their
            // quantity. Other items are always listed, even with quantity 0.
            if (IsRoleItem(curItem.itemId))
            {
                if (curItem.quantity > 0)
                {
                    str += curItem.itemId + "_" + GetRoleLevel(curItem.itemId) + ",";
                }
            }
            else
            {
                str += curItem.itemId + "_" + curItem.quantity + ",";
            }
        }
        return str;
    }
    /// <summary>
    /// 是不是小熊，猫王，老大，源表，企鹅动物
    /// </summary>
    private bool IsRoleItem(string itemId)
    {
        // True only for ids 51 and 52, because the second upper bound is already stricter than the
        // third. A non-numeric id throws FormatException.
        if (int.Parse(itemId) >= 51 && int.Parse(itemId) <= 52 && int.Parse(itemId) <= 53)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获得小熊，猫王，老大，源表，企鹅动物等级
    /// </summary>
    private int GetRoleLevel(string itemId)
    {
        // Every role item reports level 1.
        return 1;
    }
}
