/*
 * Turns game moments into analytics reports along two paths. On the share path, the EventShare_*
 * methods map a fact (a login day count, terrain id, device id, product, ad or store-open count)
 * to a fixed event name. EventShare then checks that name against eventName2TokenDic, drops it if
 * DataCtrl.EventTrack already records it and repeats are off, records it, and hands the token and
 * name to NativeCtrl. On the second path, Event and its Event_* wrappers take an EventTrackType
 * plus alternating key and value arguments, and send them to taMgr and, as a JSON object, to
 * NativeCtrl. InitCtrl, SetUserInfo_TA and the SetSuperProperties_* methods set the standing
 * properties held by taMgr.
 */
using _root = global::dortario.game;

using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class EventTrackCtrl : BaseCtrl
{
    #region EventShare

    /// <summary>
    /// Passed as repeatable, so every app start reaches the native layer, not only the first one
    /// recorded.
    /// </summary>
    public void EventShare_StartApp()
    {
        EventShare("app_start", true);
    }

    public void EventShare_Login()
    {
        // Only day counts 1, 2 and 6 report, as login_2, login_3 and login_7 (the name is one
        // above the count). Each is non-repeatable, so once recorded it is not sent again.
        int days = GameEntity.DataCtrl.BaseData.GetDaySinceFirstLogin();

        switch (days)
        {
            case 1:
                EventShare("login_2");
                break;
            case 2:
                EventShare("login_3");
                break;
            case 6:
                EventShare("login_7");
                break;
        }
    }

    public void EventShare_Buy(string productId)
    {
        // The paytag becomes the product enum, and the enum's ToString becomes the event name.
        // Each reporting case below therefore needs a dictionary key spelled exactly like its enum
        // member, or EventShare drops it.
        StoreProductEnum productEnum = StoreCfgHelper.GetProductEnumByPaytag(productId);
        var cfg = StoreCfgHelper.GetProductBaseCfg(productEnum);

        switch (productEnum)
        {
            case StoreProductEnum.ws_forever_double_revenue_1:
            case StoreProductEnum.ws_quadruple_revenue_1:
            case StoreProductEnum.ws_removead_ticket_1:
            case StoreProductEnum.ws_removead_ticket_2:
            case StoreProductEnum.ws_removead_ticket_3:
            case StoreProductEnum.ws_purchase_diamond_2:
            case StoreProductEnum.ws_purchase_diamond_3:
            case StoreProductEnum.ws_purchase_diamond_4:
            case StoreProductEnum.ws_purchase_diamond_5:
            case StoreProductEnum.ws_actpack_5:
            case StoreProductEnum.ws_actpack_8:
            case StoreProductEnum.ws_actpack_9:
            case StoreProductEnum.ws_actpack_11:
                // Repeatable, so every purchase of these products is shared, not just the first.
                EventShare($"{productEnum}", true);
                break;
            // ws_actpack_6, 7 and 10 send no purchase event here. EventShare_Checkout still
            // reports them because they are in checkoutPaytag.
            case StoreProductEnum.ws_actpack_6:
                
                break;
            case StoreProductEnum.ws_actpack_7:
                
                break;
            case StoreProductEnum.ws_actpack_10:
                
                break;
        }
    }

    public void EventShare_UnlockTerrain(int terrainId)
    {
        // Only the listed terrain ids report. For example, terrainId 8 sends sand2_1 and 14 sends
        // sand2_7, while 9 to 13 send nothing. Each name goes out once because repeats are off.
        switch (terrainId)
        {
            case 1:
                EventShare("sand1_1");
                break;
            case 4:
                EventShare("sand1_4");
                break;
            case 5:
                EventShare("sand1_5");
                break;
            case 6:
                EventShare("sand1_6");
                break;
            case 7:
                EventShare("sand1_7");
                break;
            case 8:
                EventShare("sand2_1");
                break;
            case 14:
                EventShare("sand2_7");
                break;
            case 15:
                EventShare("sand3_1");
                break;
            case 21:
                EventShare("sand3_7");
                break;
            case 22:
                EventShare("sand4_1");
                break;
            case 27:
                EventShare("sand4_6");
                break;
            case 29:
                EventShare("sand5_1");
                break;
            case 35:
                EventShare("sand5_7");
                break;
            case 36:
                EventShare("sand6_1");
                break;
            case 42:
                EventShare("sand6_7");
                break;
            case 43:
                EventShare("sand7_1");
                break;
            case 49:
                EventShare("sand7_7");
                break;
            case 50:
                EventShare("sand8_1");
                break;
            case 56:
                EventShare("sand8_7");
                break;
            case 57:
                EventShare("sand9_1");
                break;
            case 63:
                EventShare("sand9_7");
                break;
            case 64:
                EventShare("sand10_1");
                break;
            case 70:
                EventShare("sand10_7");
                break;
        }
    }

    public void EventShare_UnlockDevice(int deviceId)
    {
        // Device ids map the same way; deviceId 9 sends sand1_4_d3. Ids 31 and 32 are matched but
        // report nothing, like any id not listed.
        switch (deviceId)
        {
            case 3:
                EventShare("sand1_2_d2");
                break;
            case 5:
                EventShare("sand1_3_d2");
                break;
            case 9:
                EventShare("sand1_4_d3");
                break;
            case 10:
                EventShare("sand1_4_d4");
                break;
            case 15:
                EventShare("sand1_5_d5");
                break;
            case 16:
                EventShare("sand1_5_d6");
                break;
            case 22:
                EventShare("sand1_6_d6");
                break;
            case 23:
                EventShare("sand1_6_d7");
                break;
            case 30:
                EventShare("sand1_7_d7");
                break;
            case 33:
                EventShare("sand1_7_d10");
                break;
            case 34:
                EventShare("sand1_7_d11");
                break;
            case 31:
            case 32:
                break;
        }
    }

    // =================================================================================

    private readonly HashSet<StoreProductEnum> checkoutPaytag = new HashSet<StoreProductEnum>
    {
        StoreProductEnum.ws_actpack_5,
        StoreProductEnum.ws_actpack_6,
        StoreProductEnum.ws_actpack_7,
        StoreProductEnum.ws_actpack_8,
        StoreProductEnum.ws_actpack_9,
        StoreProductEnum.ws_actpack_10,
        StoreProductEnum.ws_actpack_11,
        StoreProductEnum.ws_threegiftpackage_1,
        StoreProductEnum.ws_forever_double_revenue_1,
        StoreProductEnum.ws_quadruple_revenue_1,
    };

    public void EventShare_Checkout(StoreProductEnum e)
    {
        // Membership in checkoutPaytag decides, and Checkout is repeatable, so each qualifying
        // call is sent. For example, ws_threegiftpackage_1 reports Checkout even though
        // EventShare_Buy has no purchase event for it.
        if (checkoutPaytag.Contains(e))
        {
            EventShare("Checkout", true);
        }
    }

    /// <summary>mark--目前的方法没有区分货币类型
    /// </summary>
    public void EventShare_Purchase(int num)
    {
        // num must equal 1, 3 or 10 exactly. The values 2, 4 to 9 and above 10 send nothing, and a
        // counter that jumps from 2 to 4 never sends 3rd_Purchase.
        switch (num)
        {
            case 1:
                EventShare("1st_Purchase");
                break;
            case 3:
                EventShare("3rd_Purchase");
                break;
            case 10:
                EventShare("10th_Purchase");
                break;
        }
    }

    public void EventShare_Guide1Finish()
    {
    }

    public void EventShare_AD(int adCount)
    {
        int day = GameEntity.DataCtrl.BaseData.GetDaySinceFirstLogin();
        // The thresholds depend on both the day count and adCount. On day 0, adCount 18 sends
        // d0_ad18. On day 1 the same 18 sends nothing, since that day only matches 10, 15 and 20.
        // Day 2 and later send no ad events.
        if (day == 0)
        {
            // Matching is exact, so a count that goes from 9 straight to 11 never sends d0_ad10.
            switch (adCount)
            {
                case 5:
                    EventShare("d0_ad5");
                    break;
                case 10:
                    EventShare("d0_ad10");
                    break;
                case 15:
                    EventShare("d0_ad15");
                    break;
                case 18:
                    EventShare("d0_ad18");
                    break;
                case 20:
                    EventShare("d0_ad20");
                    break;
                case 22:
                    EventShare("d0_ad22");
                    break;
                case 25:
                    EventShare("d0_ad25");
                    break;
                case 28:
                    EventShare("d0_ad28");
                    break;
                case 30:
                    EventShare("d0_ad30");
                    break;
            }
        }
        else if (day == 1)
        {
            switch (adCount)
            {
                case 10:
                    EventShare("d1_ad10");
                    break;
                case 15:
                    EventShare("d1_ad15");
                    break;
                case 20:
                    EventShare("d1_ad20");
                    break;
            }
        }
    }

    public void EventShare_OpenUIStore(int count)
    {
        int day = GameEntity.DataCtrl.BaseData.GetDaySinceFirstLogin();
        // Follows the same two-day scheme as EventShare_AD: day 0 matches open counts 3, 4 and 5,
        // and day 1 only 3 and 5.
        if (day == 0)
        {
            switch (count)
            {
                case 3:
                    EventShare("d0_go_store_3");
                    break;
                case 4:
                    EventShare("d0_go_store_4");
                    break;
                case 5:
                    EventShare("d0_go_store_5");
                    break;
            }
        }
        else if (day == 1)
        {
            switch (count)
            {
                case 3:
                    EventShare("d1_go_store_3");
                    break;
                case 5:
                    EventShare("d1_go_store_5");
                    break;
            }
        }
    }

    public void EventShareDaily_OpenUIStore(int count)
    {
    }

    public void EventShareDaily_AD(int adCount)
    {
    }

    /// <summary>
    /// Holds one event's two per-platform token strings. As a struct, each dictionary read returns
    /// a copy.
    /// </summary>
    private struct TokenPairValue
    {
        public string androidToken;
        public string iosToken;

        public TokenPairValue(string androidToken, string iosToken)
        {
            this.androidToken = androidToken;
            this.iosToken = iosToken;
        }
    };

    /// <summary>
    /// Registry of shareable events. EventShare returns without reporting for any name that is not
    /// a key here, so every EventShare_* name needs an entry with the exact spelling used at its
    /// call site. Keys must be unique, or the collection initializer throws ArgumentException when
    /// the controller is created.
    /// </summary>
    private Dictionary<string, TokenPairValue> eventName2TokenDic = new Dictionary<string, TokenPairValue>
    {
        {"login_1", new TokenPairValue("3nbf2v", "qa28pt")},//v1.0 开始合并历史
        {"AJHWPurchase", new TokenPairValue("d819w6", "a471ec")},
        {"AJHwAds", new TokenPairValue("hm8m0t", "t6thx5")},

        {"login_2", new TokenPairValue("3tb4du", "leox9d")}, //v1.0 第二天合并历史
        {"login_3", new TokenPairValue("4gg8xj", "iz6vi9")}, //v1.0  第三天合并历史
        {"login_7", new TokenPairValue("df7dm5", "7fz152")}, //v1.0 第7天合并历史

        { "app_start", new TokenPairValue("1i0kb2", "xy0hiw") },//v1.0 开启游戏

        {"sand1_1", new TokenPairValue("hlvxk4", "mb9jj4")}, //v1.0 第一章 玩法开放 欢迎来到世界的边缘
        {"sand1_2_d2", new TokenPairValue("ro0mxj", "vyxxxq")}, //v1.0 第一章设备2开启
        {"sand1_3_d2", new TokenPairValue("d8imv8", "6trk61")}, //v1.0 第一章第三张背景图（仓库）解锁（设备2解锁）
        {"sand1_4", new TokenPairValue("mm69xo", "addraf")}, //v1.0 第一章第四张背景图（实验室）解锁
        {"sand1_4_d3", new TokenPairValue("p2tjc3", "3ejh1h")}, //v1.0 第一章第四张背景图（实验室）解锁（设备3开启）
        {"sand1_4_d4", new TokenPairValue("vbpj0d", "tem0ho")}, //v1.0  第一章第四张背景图（实验室）解锁（设备4开启）
        {"sand1_5", new TokenPairValue("rwh8pn", "26tj2c")}, //v1.0  第一章第五张背景图（广场）解锁
        {"sand1_5_d5", new TokenPairValue("1vujcy", "2wy7iz")}, //v1.0 第一章第五张背景图（广场）解锁（设备5开启）
        {"sand1_5_d6", new TokenPairValue("v4zy5m", "f1fdgw")}, //v1.0 第一章第五张背景图（广场）解锁（设备6开启）
        {"sand1_6", new TokenPairValue("7lucbw", "vpxs5a")}, //v1.0 第一章第六张背景图（潘多拉的秘密）解锁
        {"sand1_6_d6", new TokenPairValue("u7ox98", "qsvv83")}, //v1.0 第一章第六张背景图（潘多拉的秘密）解锁（设备6开启）
        {"sand1_6_d7", new TokenPairValue("52g5jw", "4tuwbc")}, //v1.0  第一章第六张背景图（潘多拉的秘密）解锁（设备7开启）
        {"sand1_7", new TokenPairValue("owtmnm", "5zypn3")}, //v1.0 第一章第七张背景图（无人区）解锁
        {"sand1_7_d7", new TokenPairValue("90egv9", "hclncp")}, //v1.0 第一章第七张背景图（无人区）解锁（设备7开启）
        {"sand1_7_d10", new TokenPairValue("bd4ks2", "cvz9eh")}, //v1.0 第一章第七张背景图（无人区）解锁（设备10开启）
        {"sand1_7_d11", new TokenPairValue("1nsx6i", "660w7d")}, //1.0 第一章第七张背景图（无人区）解锁（设备11开启）
        {"sand2_1", new TokenPairValue("h7a283", "6bh6da")}, //v1.0 第二章第一张背景图（误差窗口外）解锁
        {"sand2_7", new TokenPairValue("m64u5g", "ew8quy")}, //v1.0 第二章第七张背景图（重力井）解锁
        {"sand3_1", new TokenPairValue("zag8si", "gtaii8")}, //v1.0 第三章第一张背景图（精神拘留所）解锁
        {"sand3_7", new TokenPairValue("u65c9p", "keaqeb")}, //v1.0 第三章第七张背景图（安德烈街）解锁
        {"sand4_1", new TokenPairValue("frxa8s", "85mtpt")}, //v1.0 第四章第一张背景图（浴室）解锁
        {"sand4_6", new TokenPairValue("ok4o4p", "n4hrpt")}, //v1.0 第四章第六张背景图（环状浴室）解锁
        {"sand5_1", new TokenPairValue("470tjy", "6k1wnh")}, //v1.0 第五章第一张背景图（子宫1）解锁
        {"sand5_7", new TokenPairValue("rj8ye1", "g0bzvu")}, //v1.0 第五章第七张背景图（精神世界）解锁
        {"sand6_1", new TokenPairValue("a5qon6", "jyrcg3")}, //v1.0 第六章第一张背景图（喷泉/无池之湾）解锁
        {"sand6_7", new TokenPairValue("ablim4", "grul4o")}, //v1.0 第六章第七张背景图（废弃机器人）解锁
        {"sand7_1", new TokenPairValue("l3dvkw", "e1u6fb")}, //v1.0 第七章第一张背景图（巴列霍幽灵屋）解锁
        {"sand7_7", new TokenPairValue("vpx92l", "fzmabf")}, //v1.0 第七章第七张背景图（米诺幽灵屋）解锁
        {"sand8_1", new TokenPairValue("g6rd7u", "mbq6mp")}, //v1.0 第八章第一张背景图（黑面地主，美元）解锁
        {"sand8_7", new TokenPairValue("3o78nr", "kl7606")}, //v1.0 第八章第七张背景图（潘多拉神殿）解锁
        {"sand9_1", new TokenPairValue("4nhlye", "jypyeq")}, //v1.0 第九章第一张背景图（维修基地）解锁
        {"sand9_7", new TokenPairValue("294pwa", "qkjd97")}, //v1.0 第九章第七张背景图（行星发射台）解锁
        {"sand10_1", new TokenPairValue("s272mn", "jufv63")}, //v1.0 第十章第一张背景图（钢铁云顶）解锁
        {"sand10_7", new TokenPairValue("ngghob", "rr2ffq")}, //v1.0 第十章第七张背景图（星际恒星坐标带）解锁

        {"d0_ad5", new TokenPairValue("4a1g4s", "et931z")}, //v1.0 第1天 广告看满5次
        {"d0_ad10", new TokenPairValue("l1s0ip", "jidxe7")}, //v1.0  第1天 广告看满10次
        {"d0_ad15", new TokenPairValue("y2b1od", "yezrof")}, //v1.0 第1天 广告看满15次
        {"d0_ad18", new TokenPairValue("7qtvsm", "efkgr7")}, //v1.0 第1天 广告看满18次
        {"d0_ad20", new TokenPairValue("93sqc9", "em9v8s")}, //v1.0 第1天 广告看满20次
        {"d0_ad22", new TokenPairValue("evqdin", "1thsgn")}, //v1.0 第1天 广告看满22次
        {"d0_ad25", new TokenPairValue("hxipor", "4y1ks4")}, //v1.0 第1天 广告看满25次
        {"d0_ad28", new TokenPairValue("qtxm0f", "ldwwen")}, //v1.0 第1天 广告看满28次
        {"d0_ad30", new TokenPairValue("7tis1r", "ussk7u")}, //v1.0 第1天 广告看满30次


        {"d1_ad10", new TokenPairValue("r1iybc", "2e5q1n")}, //v1.0 第2天 广告看满10次
        {"d1_ad15", new TokenPairValue("n863qa", "jmbdsv")}, //v1.0 第2天 广告看满15次
        {"d1_ad20", new TokenPairValue("1aapfk", "w1mwgn")}, //v1.0 第2天 广告看满20次 
        
        {"d0_go_store_3", new TokenPairValue("vb82o7", "82cqu9")}, //v1.0 第1天 玩家打开商店第3次
        {"d0_go_store_4", new TokenPairValue("27rpob", "m3jg4j")}, //v1.0 第1天 玩家打开商店第4次
        {"d0_go_store_5", new TokenPairValue("s0v4yc", "u2tdp5")}, //v1.0 第1天 玩家打开商店第5次
        {"d1_go_store_3", new TokenPairValue("it344o", "qiaeue")}, //v1.0 第2天 玩家打开商店第3次
        {"d1_go_store_5", new TokenPairValue("q57lll", "2y0clw")}, //v1.0 第2天 玩家打开商店第5次

        {"ws_forever_double_revenue_1", new TokenPairValue("d44blx", "pz716s")}, //v1.0 购买俱乐部基础产出X2
        {"ws_quadruple_revenue_1", new TokenPairValue("osuvf0", "ut1t9b")}, //v1.0 购买俱乐部基础产出X4
        {"ws_removead_ticket_1", new TokenPairValue("aou0l3", "qkm61l")}, //v1.0 购买去广告月卡
        {"ws_removead_ticket_2", new TokenPairValue("ni1bce", "4533s8")}, //v1.0 购买去广告季卡
        {"ws_removead_ticket_3", new TokenPairValue("47p824", "8zg6a4")}, //v1.0 购买去广告年卡
        {"ws_purchase_diamond_2", new TokenPairValue("94dz89", "5y6y7i")}, //v1.0 购买1200钻
        {"ws_purchase_diamond_3", new TokenPairValue("o1xhxa", "u6x58m")}, //v1.0 购买2600钻
        {"ws_purchase_diamond_4", new TokenPairValue("c9txhx", "3o12tb")}, //v1.0 购买5500钻
        {"ws_purchase_diamond_5", new TokenPairValue("67vq0e", "tazfbr")}, //v1.0 购买30000钻
        {"ws_actpack_5", new TokenPairValue("1qn0gp", "f77291")}, //v1.0 购买新手礼包
        {"ws_actpack_8", new TokenPairValue("ewz9j9", "vzum52")}, //v1.0 购买1钻礼包
        {"ws_actpack_9", new TokenPairValue("w0dqyn", "ayg8gd")}, //v1.0 购买大额钻石礼包
        {"ws_actpack_11", new TokenPairValue("12imuz", "39ep97")}, //v1.0 购买164礼包

        {"Checkout", new TokenPairValue("rj6dge", "ic7q5c")},
        //v1.0 firebase事件 1st_Purchase/3rd_Purchase/10th_Purchase
        {"1st_Purchase", new TokenPairValue("sth86h", "3ufhcl")},
        {"3rd_Purchase", new TokenPairValue("yuam1p", "pc6k9h")},
        {"10th_Purchase", new TokenPairValue("z4ny9v", "g5b6yt")},
        
        {"time_spent", new TokenPairValue("w9olse", "hsrj1z")},
    };

    //是否是已经有的埋点事件
    private bool IsValidEventName(string eventName)
    {
        // Uses the default string comparer, which is ordinal and case-sensitive, so "Login_2"
        // would not match "login_2".
        return eventName2TokenDic.ContainsKey(eventName);
    }

    private string GetTokenByEventName(string eventName)
    {
        if (!IsValidEventName(eventName))
        {
            // EventShare treats this empty result as a stop signal, so an entry whose token is
            // empty is never sent either.
            return string.Empty;
        }

        // Only androidToken is read. After the ContainsKey check above, this indexer cannot throw
        // KeyNotFoundException.
        return eventName2TokenDic[eventName].androidToken;
    }

    private void EventShare(string eventName, bool isCanRepeat = false, string action = "", string label = "")
    {
        // The order matters. The name check comes first, so unknown names never touch the stored
        // report flags. Next, non-repeatable names already flagged stop. The token lookup comes
        // last.
        if (!IsValidEventName(eventName))
        {
            return;
        }

        //可以重复 就不用看了
        if (!isCanRepeat && GameEntity.DataCtrl.EventTrack.IsReported_Adjust_Firebase(eventName))
        {
            return;
        }

        string token = GetTokenByEventName(eventName);
        if (string.IsNullOrEmpty(token))
        {
            return;
        }

        // The name is flagged before the native call, so a non-repeatable event counts as sent
        // once it gets here. Repeatable names are flagged too, which affects any later call for
        // the same name with repeats off.
        GameEntity.DataCtrl.EventTrack.Report_Adjust_Firebase(eventName);

        // action and label stay as empty strings for every caller in this class, since none passes
        // them.
        GameEntity.NativeCtrl.EventShare(token, eventName, action, label);
    }
    
    private void EventShareDaily(string eventName, int? dayLimit = null)
    {
    }

    #endregion

    #region ThinkingAnalaitic
    
#pragma warning disable 618
    /// <summary>
    /// Only prepares taMgr; the share path needs no setup.
    /// </summary>
    public override void InitCtrl()
    {
        Init_TA();
    }
    
    /// <summary>
    /// Built by the field initializer, so it exists before InitCtrl configures it.
    /// </summary>
    private readonly ThinkingAnalysticMgr taMgr = new ThinkingAnalysticMgr();
    public void Event(EventTrackType eventTrackType, params object[] dic)
    {
        // Each event goes out twice: to taMgr with the raw argument array, then to the native
        // layer as JSON under the enum name. Arguments must alternate key and value. Strings such
        // as "3" become JSON strings, while raw ints, as in the supervisor events, become JSON
        // numbers.
        Event_TA(eventTrackType, dic);

        var json = StringToJson(dic);
        GameEntity.NativeCtrl.Event(eventTrackType.ToString(), json);
    }

    // Alternating key, value pairs become one JSON object; ("day", 3) gives {"day":3}.
    private static string StringToJson(object[] dic)
    {
        var map = new Dictionary<string, object>();
        // An odd trailing key with no value is skipped, and a repeated key keeps its last value. A
        // null key makes ToString throw NullReferenceException.
        for (int i = 0; i + 1 < dic.Length; i += 2) map[dic[i].ToString()] = dic[i + 1];
        return Newtonsoft.Json.JsonConvert.SerializeObject(map);
    }

    /// <summary>
    /// Builds JSON-like text by hand for an int-to-double map: {1: 2.5, 3: 10} becomes
    /// {"1":2.5,"3":10}. Both an empty map and null give "{}". Values use default double formatting
    /// and are not quoted.
    /// </summary>
    public string ToStringFormatted(Dictionary<int, double> dictionary)
    {
        if (dictionary == null)
        {
            return "{}";
        }

        var result = new StringBuilder("{");
        var isFirst = true;
        foreach (var kvp in dictionary)
        {
            if (!isFirst)
            {
                result.Append(",");
            }
            result.Append($"\"{kvp.Key}\":{kvp.Value}");
            isFirst = false;
        }
        result.Append("}");
        
        return result.ToString();
    }

    

    #region login_day

    public void Event_login_day(int loginDays, int continuousLoginDays)
    {
        Event(EventTrackType.login_day, "day", loginDays.ToString(), "continuous_day",
            continuousLoginDays.ToString());
    }

    #endregion

    #region gem_cost

    public void Event_gem_cost(ETCostDiamondType type, double cost, string reasonArg = "")
    {
        var reasonStr = type.ToString();
        // Only gem_cost5_ appends reasonArg, with no separator; other types ignore it.
        if (type == ETCostDiamondType.gem_cost5_)
        {
            reasonStr = reasonStr + reasonArg;
        }

        var deltaValueStr = cost.ToString();
        var diamondMaterial = GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.Diamond);
        // Treats the diamonds as already deducted: with 90 left and cost 10, value_old is 100 and
        // value_new is 90. Both values are rounded half away from zero.
        double diamondMaterialBefore = diamondMaterial + cost;

        Event(EventTrackType.gem_cost,
            "reason", reasonStr, 
            "delta_value", deltaValueStr, 
            "value_old", System.Math.Round(diamondMaterialBefore, System.MidpointRounding.AwayFromZero).ToString(),
            "value_new", System.Math.Round(diamondMaterial, System.MidpointRounding.AwayFromZero).ToString());
    }

    #endregion

    #region gem_get

    public void Event_gem_get(ETGetDiamondType type, double count, string reasonArg = "")
    {
        // Unlike Event_gem_cost, every type appends reasonArg here.
        var reasonStr = type.ToString() + reasonArg;
        var deltaValueStr = count.ToString();
        var diamondMaterial = GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.Diamond);
        // Treats the diamonds as not yet added: with 90 held and count 10, value_old is 90 and
        // value_new is 100. Calling after the grant would inflate both values by count.
        double diamondMaterialAfter = diamondMaterial + count;

        Event(EventTrackType.gem_get,
            "reason", reasonStr, 
            "delta_value", deltaValueStr, 
            "value_old", System.Math.Round(diamondMaterial, System.MidpointRounding.AwayFromZero).ToString(),
            "value_new", System.Math.Round(diamondMaterialAfter, System.MidpointRounding.AwayFromZero).ToString());
    }

    #endregion

    #region gold_get

    public void Event_gem_getgold(ETGetGoldType type, double count, string reasonArg = "")
    {
        var reasonStr = type.ToString() + reasonArg;
        var deltaValueStr = count.ToString();
        // Reads the GearMaterial2 prop count and reports it as gold_bar_get. Like Event_gem_get,
        // it treats the current amount as the before value: 5 held and count 3 give 5 and 8.
        var gem = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.GearMaterial2, true);
        double gemAfter = gem + count;

        Event(EventTrackType.gold_bar_get,
            "reason", reasonStr, 
            "delta_value", deltaValueStr, 
            "value_old", System.Math.Round(gem, System.MidpointRounding.AwayFromZero).ToString(),
            "value_new", System.Math.Round(gemAfter, System.MidpointRounding.AwayFromZero).ToString());
    }

    #endregion

    #region blueprintget

    /// <summary>event漏斗---print_get
    /// </summary>
    public void Event_blueprint_get(ETGetBlueprintType type, int count, List<PrintInfo> printInfoList, bool isBefore = true,
        string reasonArg = "")
    {
        // Reports only batches of 5 or more, or any batch holding a Legendary1 or Exotic1 print. A
        // null list counts as no rare print, so count 3 with null is dropped, while count 1 with
        // one Exotic1 print is sent.
        bool hasRare = printInfoList != null && printInfoList.Any(printInfo =>
            BlueprintCfgHelper.GetPrintQuality(printInfo.BlueprintId, false) == EquipQuality.Legendary1 ||
            BlueprintCfgHelper.GetPrintQuality(printInfo.BlueprintId, false) == EquipQuality.Exotic1);
        if (count < 5 && !hasRare) return;

        string reasonStr = type.ToString();
        // A non-empty reasonArg is joined to the type name with " -> "; an empty one leaves just
        // the type name.
        if (!string.IsNullOrEmpty(reasonArg))
        {
            reasonStr = reasonStr + " -> " + reasonArg;
        }

        int value_old = 0;
        int value_new = 0;
        // isBefore says whether the stored blueprints exclude the new prints. With 12 stored and
        // count 5, true gives 12 to 17 and false gives 7 to 12.
        if (isBefore)
        {
            value_old = GameEntity.DataCtrl.Blueprint.GetAllRandomBlueprints().Length;
            value_new = value_old + count;
        }
        else
        {
            value_new = GameEntity.DataCtrl.Blueprint.GetAllRandomBlueprints().Length;
            value_old = value_new - count;
        }

        // Lists each print as id and level inside braces, such as "{ 101: 3, 102: 1 }". This is
        // plain text, not JSON.
        string extraparam = printInfoList != null
            ? $"{{ {string.Join(", ", printInfoList.Select(g => $"{g.BlueprintId}: {g.Lv}"))} }}"
            : "{}";
        
        // delta_value, value_old and value_new go in as ints, so the native JSON carries numbers
        // here, unlike the string-valued gem events.
        Event(EventTrackType.blueprint_get,
            "reason", reasonStr, 
            "delta_value", count, 
            "value_old", value_old, 
            "value_new", value_new,
            "extraparam", extraparam);
    }

    #endregion

    #region pass_levelup

    public void Event_pass_levelup(ETBattlePassUpLvType type)
    {
        // Reports whatever pass id and level BattlePassInfo holds when called, so a call made
        // before the level is applied reports the old level.
        BattlePassInfo battlePassInfo = GameEntity.BattlePassCtrl.BattlePassInfo;
        string passId = battlePassInfo.PassId.ToString();
        string passLevel = battlePassInfo.Level.ToString();
        Event(EventTrackType.pass_levelup, "pass_id", passId, "pass_level", passLevel, "method", type.ToString());
    }

    #endregion

    #region win_box_choose

    public void Event_win_box_choose(int type, int choose)
    {
        // Any type or choose outside 1 and 2 sends nothing. Accepted values are replaced by fixed
        // Chinese labels, so the raw numbers are never reported.
        if (type != 1 && type != 2)
        {
            return;
        }

        if (choose != 1 && choose != 2)
        {
            return;
        }

        string typeStr = type == 1 ? "探索战斗" : "竞技场";
        string chooseStr = choose == 1 ? "普通" : "高级";
        Event(EventTrackType.win_box_choose, "type", typeStr, "choose", chooseStr);
    }

    #endregion

    #region TerrainUpgrade

    public void Event_trrain_upgrade(int itemId, int itemType)
    {
        // Casts itemType to TerrainUpgradeType without a range check; an int with no matching
        // member prints as its digits.
        Event(EventTrackType.TerrainUpgrade, "TerrainUpgrade_id", itemId.ToString(), "Type", ((TerrainUpgradeType)itemType).ToString());
    }

    #endregion

    #region Buff_upgrade

    public void Event_buff_upgrade(TechnologyBuffEnum buffEnum, int lv)
    {
        Event(EventTrackType.buff_upgrade, "buff_id", buffEnum.ToString(), "buff_level", lv.ToString());
    }

    #endregion
     
    #region Pet_fuse

    public void Event_pet_fuse(int id, EquipQuality quality)
    {
        Event(EventTrackType.pet_fuse, "id", id.ToString(), "quality", quality.ToString());
    }
    #endregion
    
    #region Pet_get

    public void Event_pet_get(int id, EquipQuality q)
    {
        Event(EventTrackType.pet_get, "id", id.ToString(), "quality", q.ToString());
    }
    #endregion

    #region Mgr_Upgrade

    public void Event_Mgr_Upgrade(int id)
    {
        // The level is read from manager data at call time, so the report shows whatever level is
        // stored at that moment.
        var lv = GameEntity.DataCtrl.Manager.GetManagerLv(id);
        Event(EventTrackType.mgr_upgrade, "mgr_id", id.ToString(), "lv", lv.ToString());
    }

    #endregion

    #region Milestone_Get

    public void Event_milestone_get()
    {
        // Sends no properties, so the native layer gets the JSON text {}.
        Event(EventTrackType.arena_milestone);
    }

    #endregion

    #region Skip_Guide

    public void Event_SkipGuide(string guideId)
    {
        // is_skip is always the string "true"; this method only reports skips.
        Event(EventTrackType.gt_guide, "guideid", guideId, "is_skip", "true");
    }

    #endregion

    #region Device_Upgrade

    public void Event_DeviceUpgrade(Device device)
    {
        // All three device fields are stringified, so they arrive as JSON strings.
        Event(EventTrackType.device_upgrade,
            "device_id", device.Id.ToString(),
            "device_lv", device.Lvl.ToString(),
            "device_num", device.SitNum.ToString());
    }

    #endregion

    #region Phase_Up

    public void Event_Phase_Up(int oldLv, int newLv)
    {
        Event(EventTrackType.activity_upgrade, "old_lv", oldLv.ToString(), "new_lv", newLv.ToString());
    }

    #endregion

    #region Email_Get

    public void Event_Email_Get(Dictionary<int, double> rewardDic, string emailId)
    {
        // A null rewardDic reports reward_list as "{}" through ToStringFormatted.
        Event(EventTrackType.mail_claim,
            "reward_list", GameEntity.EventTrackCtrl.ToStringFormatted(rewardDic),
            "email_id", emailId);
    }

    #endregion

    #region Dungeon1_Fight_Start

    public void Event_Dungeon1_Fight_Start()
    {
        Event(EventTrackType.dungeon1_fight_start);
    }

    #endregion

    #region Dungeon1_Fight_End

    public void Event_Dungeon1_Fight_End()
    {
        Dungeon1CombatInfo dungeon1CombatInfo = GameEntity.Dungeon.Dungeon1CombatInfo;
        // Reads hpBarID from the current Dungeon1CombatInfo, which must be non-null when this
        // runs.
        Event(EventTrackType.dungeon1_fight_end, "hpBarID", $"{dungeon1CombatInfo.hpBarID}");
    }

    #endregion

    #region Dungeon2_Fight_Start

    public void Event_Dungeon2_Fight_Start()
    {
        Dungeon2CombatInfo dungeon2CombatInfo = GameEntity.Dungeon.Dungeon2CombatInfo;
        // Challenge level and power are read at call time and turned into text by interpolation.
        Event(EventTrackType.dungeon2_fight_start, "challengeLv", $"{dungeon2CombatInfo.curChallengeLv}", "power",
            $"{BattleCfgHelper.PlayerBattleInfo.Power}");
    }

    #endregion

    #region Dungeon2_Fight_End

    public void Event_Dungeon2_Fight_End(bool isSuccess)
    {
        Dungeon2CombatInfo dungeon2CombatInfo = GameEntity.Dungeon.Dungeon2CombatInfo;
        // bool.ToString gives "True" or "False", capitalised.
        Event(EventTrackType.dungeon2_fight_end, "challengeLv", $"{dungeon2CombatInfo.curChallengeLv}", "power",
            $"{BattleCfgHelper.PlayerBattleInfo.Power}", "result", isSuccess.ToString());
    }

    #endregion

    #region WorldBoss_Fight_Start

    public void Event_worldboss_fight_start()
    {
        Event(EventTrackType.worldboss_fight_start);
    }

    #endregion

    #region WorldBoss_Fight_End

    public void Event_worldboss_fight_end(int score)
    {
        Event(EventTrackType.worldboss_fight_end, "score", score.ToString());
    }

    #endregion

    #region RedeemCode_Use

    public void Event_RedeemCode_Use(string code)
    {
        Event(EventTrackType.redeemcode_use, "code_id", code);
    }

    #endregion

    #region Supervisor

    public void EventSupervisorGet(int supervisorId, string reason)
    {
        // The id goes in as a raw int, so it becomes a JSON number, while reason stays a string.
        Event(EventTrackType.manager_get, "manager_id", supervisorId, "reason", reason);
    }

    public void EventSupervisorLvlUp(int supervisorId, int newLevel)
    {
        // The new level is also sent as a number.
        Event(EventTrackType.manager_lvlup, "manager_id", supervisorId, "lv", newLevel);
    }

    public void EventSupervisorStarUp(int supervisorId, int newStar)
    {
        Event(EventTrackType.manager_starup, "manager_id", supervisorId, "star", newStar);
    }

    public void EventSupervisorBoxOpen(ETGetSupervisorMethod method)
    {
        Event(EventTrackType.managerbox_open, "method", method.ToString());
    }

    #endregion

    private void Init_TA()
    {
        // The version name is applied once at init; per-event terrain data is added later in
        // Event_TA.
        taMgr.SetSuperProperties(GameEntity.NativeCtrl.GetVersionName());
        SetUserInfo_TA(TAUserPropertyType.IAPValueType);
    }

    private void Event_TA(EventTrackType eventTrackType, object[] dic)
    {
        // Refreshes the terrain super property before every track, so each event carries the scene
        // current at that moment. While DataCtrl or TerrainData is null, the event is still
        // tracked without the refresh.
        if (GameEntity.DataCtrl != null && GameEntity.DataCtrl.TerrainData != null)
        {
            taMgr.SetSuperProperties_TerrainId(GameEntity.DataCtrl.TerrainData.CurrentScene);
        }
        
        taMgr.Track(eventTrackType.ToString(), dic);
    }

    #region WeeklyRank

    public void Event_WeeklyRank(WeeklyRankScoreReportTiming timing)
    {
        // Two guards: nothing is sent while WeeklyRank is locked or its state is End.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.WeeklyRank))
        {
            return;
        }
        
        if (GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.End)
        {
            return;
        }
        
        int currentPlayerScore = GameEntity.DataCtrl.WeeklyRank.PlayerScore;
        int currentPlayerRank = GameEntity.DataCtrl.WeeklyRank.PlayerRank;
        // The robot's best score comes from config at call time, alongside the player's stored
        // score and rank.
        int robotHighestScore = WeeklyRankCfgHelper.GetHighestRobotScore();
        
        Event(EventTrackType.weeklyrank_point, 
            "point", currentPlayerScore.ToString(), 
            "rank", currentPlayerRank.ToString(),
            "robot_highest_point", robotHighestScore.ToString(),
            "timing", timing.ToString());
    }

    #endregion

    #region skin_get

    public void Event_skin_get(ETGetSkinMethod method, int roleId, int num)
    {
        // In this overload the role id itself is reported as skin_id.
        int skinId = roleId;
        Event(EventTrackType.skin_get, "method", method.ToString(), "skin_id", skinId, "num", num);
    }

    public void Event_skin_get(ETGetSkinMethod method, BaseRewardItem rewardItem)
    {
        // Anything other than a GamePropsRewardItem of type RolePiece sends nothing. The skin id
        // is the first entry of the prop's config params, and the count is cast to int.
        GamePropsRewardItem item = rewardItem as GamePropsRewardItem;
        if(item == null) return;
        if(item.PropType != GamePropsTypeEnum.RolePiece) return;
        int skinId = GamePropCfgHelper.GetPropParams(item.AwardPropId)[0];
        int num = (int)item.AwardPropCount;

        Event(EventTrackType.skin_get, "method", method.ToString(), "skin_id", skinId, "num", num);
    }

    #endregion

    #region TopUpReward

    public void Event_topup_reward_cliam(int state, int method)
    {
        // state goes as a string and method as a raw int, so the two appear with different JSON
        // types.
        Event(EventTrackType.topup_reward_cliam, "state", state.ToString(), "method", method);
    }

    #endregion
    
    #region ABTest
    
    public void SetSuperProperties_ABTest(bool containOldABTest, bool containNewABTest)
    {
        // The flags pick which stored AB test sets go into the value. It is logged before being
        // passed to taMgr.
        var hwABTestValue = GameEntity.DataCtrl.ABTest.GetThinkingAnalysticSuperPropertiesValue(containOldABTest, containNewABTest);
        Debug.LogFormat("hwABTestValue# {0}", hwABTestValue);
        taMgr.SetSuperProperties_ABTest(hwABTestValue);
    }

    #endregion

    #region Email

    public void ReportUserEmail(string email)
    {
        // An empty email skips the user property, per the Mail case, but the web submission below
        // still starts with whatever was passed and is not awaited here.
        GameEntity.EventTrackCtrl.SetUserInfo_TA(TAUserPropertyType.Mail, email);
        GameEntity.WebRequest.RequestSubmitEmail(email).Coroutine();
    }
    #endregion

    #region User

    public void SetUserInfo_TA(TAUserPropertyType type, params object[] param)
    {
        // Pay, Registration_Time and UID read live values on each call. HotfixVersion and
        // GearIncomeAddition compare with their stored copy and return early when unchanged;
        // otherwise they update taMgr first, then the stored copy. Types without a case do
        // nothing.
        switch (type)
        {
            case TAUserPropertyType.Pay:
                taMgr.SetUserInfo("total_pay", GameEntity.DataCtrl.StoreData.GetTotalPayDollar());
                break;
            case TAUserPropertyType.Registration_Time:
                taMgr.SetUserInfo("registration_time", GameEntity.DataCtrl.BaseData.FirstLoginTime);
                break;
            case TAUserPropertyType.UID:
                string uid = GameEntity.Account.AccountInfo.Uid.ToString();
                taMgr.SetUserInfo("uid", uid);
                break;
            case TAUserPropertyType.HotfixVersion:
                // param[0] must be a boxed int. Any other type throws InvalidCastException, and an
                // empty array throws IndexOutOfRangeException. The same applies to the string cast
                // under Mail and the bool cast under Return.
                int hotfixVersion = (int)param[0];
                if (GameEntity.DataCtrl.EventTrack.GetHotfixVersion() == hotfixVersion)
                {
                    return;
                }

                // Sent to taMgr as a double, while the stored copy stays an int.
                taMgr.SetUserInfo("hotfix_version", (double)hotfixVersion);
                GameEntity.DataCtrl.EventTrack.SetHotfixVersion(hotfixVersion);
                break;
            case TAUserPropertyType.Mail:
                string email = (string)param[0];
                if (string.IsNullOrEmpty(email))
                {
                    return;
                }

                taMgr.SetUserInfo("mail", email);
                break;
            case TAUserPropertyType.GearIncomeAddition:
                // The comparison uses the formatted text, so changes that format to the same
                // string are not re-sent.
                string formatted = UnitUtils.ConvertCurrencyFormatDynamic(BlueprintCfgHelper.GetDressedGearIncomeAdditionPercent());
                if (GameEntity.DataCtrl.EventTrack.GetGearIncomeAddition() == formatted)
                {
                    return;
                }

                taMgr.SetUserInfo("gear_income_addition", formatted);
                GameEntity.DataCtrl.EventTrack.SetGearIncomeAddition(formatted);
                break;
            case TAUserPropertyType.Return:
                bool report = (bool)param[0];
                taMgr.SetUserInfo("return", report);
                break;
        }
    }

    #endregion
    
    #region hotfix
    
    /// <summary>
    /// Outside Prerelease nothing happens. Inside it, the super property is set on every call,
    /// while the user property is sent only when the version differs from the stored one.
    /// </summary>
    public void SetHotfixVersion_TA(int hotfixVersion)
    {
        if (HwGameConfig.Instance.Server != ServerType.Prerelease) return; // 需求只在预发布环境上报
        
        taMgr.SetSuperProperties_Hotfix(hotfixVersion); // （新需求）每次更新热更版本事件都上报，例如：event xx（version:100）
        SetUserInfo_TA(TAUserPropertyType.HotfixVersion, hotfixVersion); // （旧需求）热更时上报一次用户属性，例如：属性 xx = 100
    }
    
    #endregion
    
#pragma warning restore 618
    #endregion
}
