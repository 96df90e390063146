/*
 * Runs the in-game store. On init it starts countdown timers for free products, the weekly or
 * monthly card, diamond-paid double revenue, push-pack pop limits and the new-player pack, and
 * each tick re-reads StoreData and raises UI events. Purchases enter through Buy: AD, diamond and
 * free prices are settled locally, while cash prices either start an in-app trade or open the
 * channel-pay window. Once a product is paid, GetReward maps its pay tag to a store sub-page and
 * calls a matching Do...Reward handler, many of which grant through PopCommonConfirmWindow. All
 * persistent state lives in GameEntity.DataCtrl.StoreData, which the new-player pack part of this
 * class also uses.
 */
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public partial class StoreCtrl : BaseCtrl
{
    /// <summary>
    /// Timer keys. TimerCtrl finds timers by these strings, so the Check... methods can call
    /// ExistTimer before AddTimer and avoid starting a second timer for the same countdown.
    /// </summary>
    const string FreeDiamond_Timer = "FreeDiamond_Timer";
    const string FreeRoleTicket_Timer = "FreeRoleTicket_Timer";
    const string FreeSholve_Timer = "FreeSholve_Timer";
    const string FreeChest_Timer = "FreeChest_Timer";
    const string FreeActivityChest_Timer = "FreeActivityChest_Timer";
    const string FreeActivityToken_Timer = "FreeActivityToken_Timer";
    const string WeeklyCard_CountDown_Timer = "WeeklyCard_CountDown_Timer";
    const string DoubleRevenue_PayInDiamond_Timer = "DoubleRevenue_PayInDiamond_Timer";
    const string PushPack_PopCountRecover_Timer = "PushPack_PopCountRecover_Timer";
    const string Product_Discount_Timer = "Product_Discount_Timer";
    const string m_newPlayerPackTimer = "m_newPlayerPackTimer";
    const string m_waitNewPlayerPackOpenTimer = "m_waitNewPlayerPackOpenTimer";


    /// <summary>
    /// Restarts each store countdown whose condition already holds in saved data. It then registers
    /// the new-player/noble popup with the window-pop system, using CheckShowNewPlayerAndNoble as
    /// its show test.
    /// </summary>
    public override void InitCtrl()
    {
        CheckFreeProductTimer();
        CheckSpecialOfferTimer();
        CheckDoubleRevenuePayInDiamondTimer();
        CheckPushPackPopCountRecoverTimer();
        CheckNewPlayerPackTimer();

        GameEntity.WindowPop.AddWindowPopCondition(WindowPopTypeEnum.NewPlayerAndNoble,
                new WindowPopInfo(CheckShowNewPlayerAndNoble, 1));
    }

    /// <summary>
    /// The popup is allowed only while the club sub-page is unlocked, no guide is running and the
    /// player is not on an activity terrain.
    /// </summary>
    bool CheckShowNewPlayerAndNoble()
    {
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageClub)) return false;
        if (GameEntity.GuideCtrl.IsGuiding) return false;
        if (GameEntity.Terrain.IsActivityTerrain) return false;
        return true;
    }

    /// <summary>
    /// StoreData resets its time-based counters before Store_DataResetByTime is raised. Listeners
    /// that refresh on the event therefore read the already reset values.
    /// </summary>
    public void ResetDataBasedOnTime()
    {
        GameEntity.DataCtrl.StoreData.ResetDataBasedOnTime();
        GameEntity.EventCtrl.TriggerEvent("Store_DataResetByTime");
    }

    #region WeeklyCard
    /// <summary>
    /// Starts a one-second, endlessly repeating (-1) countdown only while a weekly card
    /// subscription is recorded and no timer with this key exists yet. With destroyOnSceneChange
    /// false it survives scene loads.
    /// </summary>
    void CheckSpecialOfferTimer()
    {
        var data = GameEntity.DataCtrl.StoreData; 
        var timerCtrl = GameEntity.TimerCtrl;

        var hasWeeklyCard = data.IsSubscriptionWeeklyCard;
        var existWeeklyCardTimer = timerCtrl.ExistTimer(WeeklyCard_CountDown_Timer);
        if (hasWeeklyCard && !existWeeklyCardTimer)
        {
            timerCtrl.AddTimer(WeeklyCard_CountDown_Timer, 1f, -1, OnWeeklyCardCountDownUpdate, destroyOnSceneChange: false);
        }
    }

    void OnWeeklyCardCountDownUpdate()
    {
        var data = GameEntity.DataCtrl.StoreData;
        var timerCtrl = GameEntity.TimerCtrl;

        // Once the stored end time is reached, Android and iOS first ask the store again for a
        // live subscription. A live one extends the stored end time and the timer keeps ticking;
        // otherwise the card expires.
        if (GameEntity.DateTime.Now >= data.GetWeeklyCardEndTime())
        {
            // if card is subscribe and not send to db... check db send 
            if (GameEntity.Platform.IsAndroid || GameEntity.Platform.IsIOS)
            {
                // check subsribe
                var (sub, endTime) = GameEntity.IAPCtrl.CheckSubscribe(StoreProductEnum.ws_monthlycard_3);
                // The weekly card is queried only when the monthly card is not subscribed. The
                // tuple is overwritten, so endTime always comes from the last query that ran.
                if (!sub)
                {
                    (sub, endTime) = GameEntity.IAPCtrl.CheckSubscribe(StoreProductEnum.ws_weeklycard_2);
                }

                if (sub)
                {
                    GameEntity.DataCtrl.StoreData.SubscriptionWeeklyCard(endTime);
                    // Returns before the timer is removed, so the next tick compares against the
                    // newly stored end time.
                    return;
                }
            }

            // Reached directly on platforms other than Android and iOS, and on those two when
            // neither subscription is active. The timer stops, the card is marked past due and the
            // expiry event fires.
            timerCtrl.RemoveTimerByKey(WeeklyCard_CountDown_Timer);
            data.WeeklyCardPastDue();
            GameEntity.EventCtrl.TriggerEvent("Event_Store_WeeklyCard_PastDue");
        }
        else
        {
            // The card is still valid, so a per-second tick event lets the UI redraw the remaining
            // time.
            GameEntity.EventCtrl.TriggerEvent("Event_Store_WeeklyCardCountDown_Update");
        }
    }
    #endregion

    #region FreeProductTimer
    /// <summary>
    /// Handles the six free daily products the same way. For each one that cannot be claimed yet
    /// and has no timer under its key, it starts a one-second persistent countdown; claimable
    /// products get no timer. It is called on init and again after every free claim in
    /// DoFreePackReward, so a countdown begins right after each claim.
    /// </summary>
    void CheckFreeProductTimer()
    {
        TimerCtrl timerCtrl = GameEntity.TimerCtrl;

        // 免费每日钻石
        var freeDiamondExistTimer = timerCtrl.ExistTimer(FreeDiamond_Timer);
        if (!GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_diamond_free) && !freeDiamondExistTimer)
        {
            timerCtrl.AddTimer(FreeDiamond_Timer, 1f, -1, OnFreeDiamondRecoverTimeUpdate, destroyOnSceneChange: false);
        }

        // 免费每日招募券
        var freeRoleTicketExistTimer = timerCtrl.ExistTimer(FreeRoleTicket_Timer);
        if (!GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_roleticket_free) && !freeRoleTicketExistTimer)
        {
            timerCtrl.AddTimer(FreeRoleTicket_Timer, 1f, -1, OnFreeRoleTicketRecoverTimeUpdate, destroyOnSceneChange: false);
        }

        // 免费盾牌每日
        var freeSholveExistTimer = timerCtrl.ExistTimer(FreeSholve_Timer);
        if (!GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_sholve_free) && !freeSholveExistTimer)
        {
            timerCtrl.AddTimer(FreeSholve_Timer, 1f, -1, OnFreeSholveRecoverTimeUpdate, destroyOnSceneChange: false);
        }

        // 免费每日宝箱
        var freeChestExistTimer = timerCtrl.ExistTimer(FreeChest_Timer);
        if (!GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest) && !freeChestExistTimer)
        {
            timerCtrl.AddTimer(FreeChest_Timer, 1f, -1, OnFreeChestRecoverTimeUpdate, destroyOnSceneChange: false);
        }

        // 免费每日活动宝箱
        var freeActivityChestExistTimer = timerCtrl.ExistTimer(FreeActivityChest_Timer);
        if (!GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest_1) && !freeActivityChestExistTimer)
        {
            timerCtrl.AddTimer(FreeActivityChest_Timer, 1f, -1, OnActivityFreeChestRecoverTimeUpdate, destroyOnSceneChange: false);
        }

        // 免费每日活动游戏币
        var freeActivityTokenExistTimer = timerCtrl.ExistTimer(FreeActivityToken_Timer);
        if (!GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_activity_freetokens) && !freeActivityTokenExistTimer)
        {
            timerCtrl.AddTimer(FreeActivityToken_Timer, 1f, -1, OnActivityFreeTokenRecoverTimeUpdate, destroyOnSceneChange: false);
        }
    }

    /// <summary>
    /// Each tick checks whether the free diamond is claimable again. If so, the timer removes
    /// itself and the recovery event fires; until then only a countdown update fires. The following
    /// handlers apply the same pattern to their own product and timer key.
    /// </summary>
    void OnFreeDiamondRecoverTimeUpdate()
    {
        if (GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_diamond_free))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(FreeDiamond_Timer);
            GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeDiamond_Recoverd");
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeDiamondCountDown_Update");
        }
    }

    void OnFreeRoleTicketRecoverTimeUpdate()
    {
        if (GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_roleticket_free))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(FreeRoleTicket_Timer);
            GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeRoleTicket_Recoverd");
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeRoleTicketCountDown_Update");
        }
    }

    void OnFreeSholveRecoverTimeUpdate()
    {
        if (GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_sholve_free))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(FreeSholve_Timer);
            GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeSholve_Recoverd");
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeSholveCountDown_Update");
        }
    }

    void OnFreeChestRecoverTimeUpdate()
    {
        if (GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(FreeChest_Timer);
            GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeChest_Recoverd");
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeChest_Update");
        }
    }

    void OnActivityFreeChestRecoverTimeUpdate()
    {
        if (GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest_1))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(FreeActivityChest_Timer);
            GameEntity.EventCtrl.TriggerEvent("Event_Store_ActivityFreeChest_Recoverd");
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent("Event_Store_ActivityFreeChest_Update");
        }
    }

    void OnActivityFreeTokenRecoverTimeUpdate()
    {
        if (GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_activity_freetokens))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(FreeActivityToken_Timer);
            GameEntity.EventCtrl.TriggerEvent("Event_Store_ActivityFreeChest_Recoverd");
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent("Event_Store_ActivityFreeToken_Update");
        }
    }

    #endregion

    #region DoubleRevenuePayInDiamond
    /// <summary>
    /// Starts the one-second countdown while the diamond-paid double revenue bonus is active. It is
    /// called on init and after each exchange in DoDoubleRevenuePayInDiamondReward.
    /// </summary>
    void CheckDoubleRevenuePayInDiamondTimer()
    {
        if (GameEntity.DataCtrl.StoreData.IsHaveDoubleRevenuePayInDiamond())
        {
            GameEntity.TimerCtrl.AddTimer(DoubleRevenue_PayInDiamond_Timer, 1f, -1, OnDoubleRevenuePayInDiamondCountDownUpdate);
        }
    }

    /// <summary>
    /// Fires the end event once the bonus is no longer active and a countdown update while it still
    /// is.
    /// </summary>
    void OnDoubleRevenuePayInDiamondCountDownUpdate()
    {
        if (!GameEntity.DataCtrl.StoreData.IsHaveDoubleRevenuePayInDiamond())
        {
            GameEntity.EventCtrl.TriggerEvent("Event_Store_DoubleRevenuePayInDiamond_CountDown_End");
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent("Event_Store_DoubleRevenuePayInDiamond_CountDown_Update");
        }
    }
    #endregion

    #region PushPack
    /// <summary>
    /// Starts the pop-count recovery poll only when push packs are unlocked, no poll is running and
    /// at least one pack has reached its pop limit. The poll runs every 5 seconds, repeats
    /// endlessly and survives scene changes.
    /// </summary>
    void CheckPushPackPopCountRecoverTimer()
    {
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.PushPack)) return;
        if (GameEntity.TimerCtrl.ExistTimer(PushPack_PopCountRecover_Timer)) return;
        if (!GameEntity.DataCtrl.StoreData.IsHavePushPackPopCountArriveLimit()) return;

        GameEntity.TimerCtrl.AddTimer(PushPack_PopCountRecover_Timer, 5f, -1, OnPushPackCountDownUpdate, destroyOnSceneChange: false);
    }

    /// <summary>
    /// For each configured push pack at its limit, the pop count is reset once CountDown minutes
    /// have passed since the limit was reached; TryPopPushPack records that start time.
    /// </summary>
    void OnPushPackCountDownUpdate()
    {
        var data = GameEntity.DataCtrl.StoreData;
        var cfgs = StoreCfgHelper.GetAllPushPackCfg();
        foreach (var kv in cfgs)
        {
            var key = kv.Key;
            var cfg = kv.Value;
            if (!data.IsPushPackPopCountArriveLimite(key)) continue;

            // Example: limit reached at 10:00 with CountDown 30, so the count resets on the first
            // poll at or after 10:30.
            if (data.GetPushPackCountDownStartTime(key).AddMinutes(cfg.CountDown) <= GameEntity.DateTime.Now)
            {
                data.ResetPushPackPopCount(key);
            }
        }

        // The poll stops itself once no pack is left at its limit; TryPopPushPack starts it again
        // when a pack next reaches its limit.
        if (!data.IsHavePushPackPopCountArriveLimit())
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(PushPack_PopCountRecover_Timer);
        }
    }
    #endregion

    #region BuySystem
    /// <summary>
    /// Counts one more store opening for today and sends the new total with the change event.
    /// </summary>
    public void AddTodayOpenStoreCount()
    {
        var data = GameEntity.DataCtrl.StoreData;
        data.AddTodayOpenStoreCount();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_Store_TodayOpenCount_Change", data.TodayOpenStoreCount));
    }
    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="overridePayType">覆盖商品本身设置的货币购买类型</param>
    public void Buy(StoreProductEnum product, StorePriceEnum overridePayType = StorePriceEnum.None, bool isUseChannelPay = true)
    {
        // An unknown product has no base config and is ignored without any message.
        var baseCfg = StoreCfgHelper.GetProductBaseCfg(product);
        if (baseCfg == null) return;

        var productId = StoreCfgHelper.GetProductPaytagByEnum(product);
        // None keeps the configured price type; any other value replaces it. Example: a Cash
        // product bought with overridePayType Diamond is charged in diamonds.
        var payType = overridePayType == StorePriceEnum.None ? baseCfg.PriceType : overridePayType;

        var isIAPPay = baseCfg.productType == UnityEngine.Purchasing.ProductType.Subscription;
        var isCashPay = payType == StorePriceEnum.Cash;
        // Subscriptions and all non-cash prices settle at once. Only one-off cash purchases can be
        // moved to channel pay, and only if every following check passes.
        if (isIAPPay || !isCashPay)
        {
            BuyFinish();
            return;
        }

        // 非美国用户直接走IAP支付
        if (!GameEntity.ABTest.IsUSUser)
        {
            BuyFinish();
            return;
        }

        // 支付历史为0也直接走IAP支付
        var price = StoreCfgHelper.GetProductBaseCfg(product).buyPrice;
        // A cash purchase reaches the channel-pay window only for a US user who has paid before,
        // at or above the price threshold, outside the first-purchase rule, with channel pay
        // allowed by the caller and enabled. Each failed check ends in BuyFinish, which for Cash
        // starts the in-app trade. Players whose paid total is still 0 keep the in-app path.
        if (GameEntity.DataCtrl.StoreData.GetTotalPayDollar() == 0d)
        {
            BuyFinish();
            return;
        }

        // A price equal to PopChannelPayOverPrice passes on to the next check; only cheaper
        // products stay in-app.
        if (price < ChannelPayCfgHelper.Const.PopChannelPayOverPrice)
        {
            BuyFinish();
            return;
        }

        // 首次支付走IAP支付
        var firstPurchaseDay = ChannelPayCfgHelper.GetFirstPurchaseDaySinceFirstLogin();
        // For a value of 0 or 1, a purchase made on exactly that day since first login stays
        // in-app. From 2 up, the session flag IsFirstPurchaseThisLogin decides instead. Example:
        // value 1 keeps a day-1 purchase in-app, while a day-3 purchase moves on to the next
        // check.
        if (firstPurchaseDay < 2)
        {
            if (BasePlayerDataServiceExtension.GetDaySinceFirstLogin(GameEntity.DataCtrl.BaseData) == firstPurchaseDay)
            {
                BuyFinish();
                return;
            }
        }
        else
        {
            if (IsFirstPurchaseThisLogin)
            {
                BuyFinish();
                return;
            }
        }


        // A caller can force the in-app path by passing isUseChannelPay false.
        if (!isUseChannelPay)
        {
            BuyFinish();
            return;
        }

        // 是否开启了渠道支付
        if (!GameEntity.ThirdChannelPay.IsOpenChannelPay())
        {
            // Channel pay switched off: stay in-app.
            BuyFinish();
            return;
        }

        // Every check passed, so the channel-pay window takes over with the product's pay tag and
        // BuyFinish is not called.
        GameEntity.UICtrl.OpenWindow<UIChannelPay>(win => win.InitView(productId));

        // Local function that captures payType, productId and baseCfg and settles the purchase by
        // price type. AD, Diamond and Free grant rewards through
        // Event_On_PurchaseSuccessGetReward; Cash only raises Event_StartTrade to begin the in-app
        // purchase.
        void BuyFinish()
        {
            switch (payType)
            {
                case StorePriceEnum.AD:
                    // The reward event is raised only from the video callback handed to
                    // ShowReward.
                    GameEntity.AdsCtrl.ShowReward(productId, new VideoCallBacks(() =>
                    {
                        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_On_PurchaseSuccessGetReward", productId, payType));
                    }));
                    break;
                case StorePriceEnum.Diamond:
                    // If CostProps returns false, for example with too few diamonds, nothing is
                    // granted or tracked. The spend is logged only after a successful cost.
                    if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, baseCfg.buyPrice))
                    {
                        GameEntity.EventTrackCtrl.Event_gem_cost(ETCostDiamondType.gem_cost5_, baseCfg.buyPrice, productId);
                        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_On_PurchaseSuccessGetReward", productId, payType));
                    }
                    break;
                case StorePriceEnum.Cash:
                    GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_StartTrade", productId));
                    break;
                case StorePriceEnum.Free:
                    GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_On_PurchaseSuccessGetReward", productId, payType));
                    break;
                default:
                    // A price type without a case, None included, is logged and the purchase does
                    // nothing.
                    Debug.LogError(string.Format("没有处理的购买类型：{0}", payType));
                    break;
            }
        }
    }

    /// <summary>
    /// RecordPurchase sets this to true when the player's first cash purchase is recorded, and
    /// nothing in this class sets it back. Buy reads it when the first-purchase day value is 2 or
    /// more.
    /// </summary>
    public bool IsFirstPurchaseThisLogin { private set; get; }

    /// <summary>
    /// 记录相应商品的购买行为
    /// </summary>
    public void RecordPurchase(StoreProductEnum product)
    {
        // Every purchase is counted, whatever its price type. Pay totals change only for
        // Cash-priced products.
        GameEntity.DataCtrl.StoreData.AddPurchasedCount(product);

        var baseCfg = StoreCfgHelper.GetProductBaseCfg(product);
        if (baseCfg.PriceType == StorePriceEnum.Cash)
        {
            // This check runs before AddPayDollarCount, so a total of 0 marks the first paid
            // purchase: its time is stored and the session flag is set.
            if (GameEntity.DataCtrl.StoreData.GetTotalPayDollar() == 0d)
            {
                GameEntity.DataCtrl.StoreData.SetFirstPurchaseTime(GameEntity.DateTime.Now);
                IsFirstPurchaseThisLogin = true;
            }
            GameEntity.DataCtrl.StoreData.AddPayDollarCount(baseCfg.buyPrice);
            GameEntity.EventCtrl.TriggerEvent("Store_TotalPayDollar_Change");
        }
    }
    #endregion

    #region WeeklyCard
    /// <summary>
    /// On Android and iOS the end time comes from the store's subscription query, monthly card
    /// first and then weekly card, and the endTime argument is overwritten. Nothing is stored there
    /// if neither is subscribed. On other platforms the passed endTime is stored unless it is
    /// default(DateTime).
    /// </summary>
    public void CheckAndSetWeeklyCardEndTime(System.DateTime endTime = default)
    {
        if (GameEntity.Platform.IsAndroid || GameEntity.Platform.IsIOS)
        {
            // check subsribe
            var (sub, endTime1) = GameEntity.IAPCtrl.CheckSubscribe(StoreProductEnum.ws_monthlycard_3);
            // Keeps the monthly card's end time in case it is subscribed; if not, the weekly query
            // below overwrites it.
            endTime = endTime1;
            if (!sub)
            {
                (sub, endTime) = GameEntity.IAPCtrl.CheckSubscribe(StoreProductEnum.ws_weeklycard_2);
            }      
            
            if (sub)
            {
                GameEntity.DataCtrl.StoreData.SubscriptionWeeklyCard(endTime);
            }
            // Returns on mobile whether or not a subscription was found, so the caller's endTime
            // is never stored there.
            return;
        }
        else if (endTime != default)
        {
            GameEntity.DataCtrl.StoreData.SubscriptionWeeklyCard(endTime);
        }
        
    }
    #endregion

    #region Discount
    /// <summary>
    /// Stores the discount for the given number of days and announces it. The countdown itself is
    /// started by CheckAndStartProductDiscountTimer.
    /// </summary>
    public void ProductStartDiscount(StoreProductEnum product, int discountDurationDay)
    {
        GameEntity.DataCtrl.StoreData.AddProductDiscountInfo(product, discountDurationDay);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args1("Event_Store_BeginDiscount", product));
    }

    /// <summary>
    /// UpdateProductDiscountCD calls this for each expired product. It removes the stored discount
    /// and announces the end with the product key.
    /// </summary>
    public void ProductEndDiscount(StoreProductEnum product)
    {
        GameEntity.DataCtrl.StoreData.RemoveProductDiscountInfo(product);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args1("Event_Store_EndDiscount", product));
    }

    /// <summary>
    /// Starts a one-second discount timer when at least one product is discounted and no timer with
    /// this key exists. When no discounts remain, the timer is removed instead.
    /// </summary>
    public void CheckAndStartProductDiscountTimer()
    {
        if (GameEntity.DataCtrl.StoreData.GetDiscountingProductCount() > 0)
        {
            if (GameEntity.TimerCtrl.ExistTimer(Product_Discount_Timer)) return;
            GameEntity.TimerCtrl.AddTimer(Product_Discount_Timer, 1f, -1, UpdateProductDiscountCD, "Default", -1f, default, true);
        }
        else
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(Product_Discount_Timer);
        }
    }

    /// <summary>
    /// Each second, ends every discount whose stored end time, converted to local time, has passed,
    /// then fires the discount countdown tick.
    /// </summary>
    void UpdateProductDiscountCD()
    {
        var products = GameEntity.DataCtrl.StoreData.GetAllDiscountProducts();
        foreach (var product in products)
        {
            var (has, info) = GameEntity.DataCtrl.StoreData.GetProductDiscountInfo(product);
            // A product whose info lookup fails (has false) is left alone.
            if (has && info.EndTime.ToLocalDateTime() <= GameEntity.DateTime.Now)
            {
                GameEntity.Store.ProductEndDiscount(product);
            }
        }
        GameEntity.EventCtrl.TriggerEvent("Event_NoAds_DiscountCD");
    }
    #endregion

    #region WeeklyCard
    /// <summary>
    /// Flies the card's daily rewards in from startPos and tracks any diamonds among them. It then
    /// records the claim in StoreData and announces success. The reward config is read from the
    /// ws_weeklycard_2 product.
    /// </summary>
    public void ReceiveWeeklyCardReward(Vector3 startPos)
    {
        var cfg = StoreCfgHelper.GetProductCfg<Data_StoreSpecialPack>(StoreProductEnum.ws_weeklycard_2);
        GameEntity.FlyAnim.PlayPropFly(cfg.EverydayRewardsId, startPos, cfg.EverydayRewardsCount);

        int diamondIndex;
        // HasDiamond reports where the diamond sits in the reward id list, so the matching entry
        // of the count list is logged.
        if (GamePropCfgHelper.HasDiamond(cfg.EverydayRewardsId, out diamondIndex))
        {
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get3, cfg.EverydayRewardsCount[diamondIndex], "");
        }

        GameEntity.DataCtrl.StoreData.ReceiveWeeklyCardReward();
        GameEntity.EventCtrl.TriggerEvent("Event_Store_WeeklyCard_ReceiveReward_Succ");
    }
    #endregion 

    #region JumpAndRedDot
    /// <summary>
    /// Returns false when the store is locked, the product maps to no page or sub-page (the default
    /// enum value), or its sub-page is hidden. Otherwise it raises the jump event and returns true.
    /// </summary>
    public bool JumpToShop(StoreProductEnum product)
    {
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Store)) return false;

        var (page, subPage) = StoreCfgHelper.GetStorePageAndSubPageByProductId(product);
        if (page == default || subPage == default || !StoreCfgHelper.IsStoreSubPageShow(subPage)) return false;

        JumpToShop(page, subPage);
        return true;
    }

    /// <summary>
    /// Page and sub-page are sent as ints in the MainTab_JumpToShop event.
    /// </summary>
    public void JumpToShop(StorePageEnum page, StoreSubPageEnum subPage)
    {
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("MainTab_JumpToShop", (int)page, (int)subPage));
    }

    /// <summary>
    /// Returns true at the first page that reports a red dot, and false when none does or there are
    /// no pages.
    /// </summary>
    public bool IsShowRedDot()
    {
        foreach (var page in StoreCfgHelper.GetAllPages())
        {
            if (StoreCfgHelper.HasRedDot(page)) return true;
        }
        return false;
    }

    /// <summary>
    /// A hidden page never shows a dot. Most pages light up when their free item's sub-page is
    /// unlocked and the free item can be claimed now. SpecialOffer never does, and BlackFriday and
    /// Supervisor ask their own controllers.
    /// </summary>
    public bool IsShowPageTagRedDot(StorePageEnum page)
    {
        var data = GameEntity.DataCtrl.StoreData;
        if (!StoreCfgHelper.IsStorePageShow(page)) return false;

        switch (page)
        {
            case StorePageEnum.SpecialOffer:
                return false;
            case StorePageEnum.CombinationBundle:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageFreeSholve) && data.IsCanReceiveFreeProduct(StoreProductEnum.ws_sholve_free);
            case StorePageEnum.RepetitionOnSale:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageFreeRoleTickete) && data.IsCanReceiveFreeProduct(StoreProductEnum.ws_roleticket_free);
            case StorePageEnum.BlueprintBox:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageFreeChest) && data.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest);
            case StorePageEnum.CurrencyAndTickets:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageFreeDiamond) && data.IsCanReceiveFreeProduct(StoreProductEnum.ws_diamond_free);
            case StorePageEnum.BlackFriday:
                return GameEntity.BlackFriday.CanGetFreeTicket();
            case StorePageEnum.Supervisor:
                return GameEntity.Supervisor.CanWatchVideo() || GameEntity.Supervisor.CanClaimSuperDrawReward();
            // Operation store pages 1 and 3 share the activity free chest, and pages 2 and 4 share
            // the activity free token.
            case StorePageEnum.OperationStore:
            case StorePageEnum.OperationStore3:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageActivityFreeChest) && data.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest_1);
            case StorePageEnum.OperationStore2:
            case StorePageEnum.OperationStore4:
                return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageActivityFreeToken) && data.IsCanReceiveFreeProduct(StoreProductEnum.ws_activity_freetokens);
            default:
                return false;
        }
    }
    #endregion

    #region PushPack
    /// <summary>
    /// Gives up when push packs are locked, the product cannot be bought, or it already reached its
    /// pop limit.
    /// </summary>
    public void TryPopPushPack(StoreProductEnum productKey)
    {
        var data = GameEntity.DataCtrl.StoreData;
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.PushPack)) return;
        if (!StoreCfgHelper.IsCanPurchaseStoreProduct(productKey)) return;
        if (data.IsPushPackPopCountArriveLimite(productKey)) return;

        switch (productKey)
        {
            case StoreProductEnum.ws_militaryhelment:
                GameEntity.UICtrl.OpenWindow<UIHelmentPushPackWindow>();
                break;
            // The shovel upgrade pack returns before counting, so it never uses up pop count.
            case StoreProductEnum.ws_sholveupgrade:
                return;
            // The arena pack appears only when the losing streak (checked first) or the winning
            // streak reaches its configured threshold. The streak that triggered it is reset, so
            // the next pop needs a new streak. If neither threshold is reached, the method returns
            // without counting.
            case StoreProductEnum.ws_arenapack:
                var arenaData = GameEntity.DataCtrl.Arena;
                if (arenaData.ArenaPackLosingStreakCount >= StoreCfgHelper.GetArenaPackLosingPopCondition())
                {
                    arenaData.ResetLosingStreakCount();
                }
                else if (arenaData.AreanaVictoryStreakCount >= StoreCfgHelper.GetArenaPackVictoryPopCondition())
                {
                    arenaData.ResetVictoryStreakCount();
                }
                else
                {
                    return;
                }
                GameEntity.UICtrl.OpenWindow<UIArenaPushPackWindow>();
                break;
        }

        // Products with no case also reach this point and are counted without a window opening.
        data.AddPushPackPopCount(productKey);
        // Reaching PopLimit records the recovery start time and starts the poll. Example: with
        // PopLimit 3, the third pop records the time, and later pops are blocked until
        // OnPushPackCountDownUpdate resets the count.
        if (data.GetPushPackPopCount(productKey) >= StoreCfgHelper.GetPushPackCfg(productKey).PopLimit)
        {
            data.SetPushPackCountDownStartTime(productKey);
            CheckPushPackPopCountRecoverTimer();
        }
    }
    #endregion

    #region GetReward
    /// <summary>
    /// Grants the reward for a product identified by its pay tag. It resolves the product enum and
    /// picks a handler by the product's sub-page. Then it adds any channel-pay bonus diamonds and
    /// runs the post-purchase guide check.
    /// </summary>
    public void GetReward(string payTag)
    {
        var prodKey = StoreCfgHelper.GetProductEnumByPaytag(payTag);
        // An unknown pay tag maps to the default enum value, which is logged and grants nothing.
        if (prodKey == default)
        {
            Debug.LogError("StoreProductEnum 中没有定义的商品key：[" + payTag + "],请检查拼写错误or添加枚举！");
            return;
        }

        var subPageKey = StoreCfgHelper.GetSubPageEnum(prodKey);
        // Several sub-pages share a handler, and most handlers receive the product config cast to
        // the type that sub-page uses.
        switch (subPageKey)
        {
            case StoreSubPageEnum.FreeSholve:
            case StoreSubPageEnum.FreeChest:
            case StoreSubPageEnum.FreeDiamond:
            case StoreSubPageEnum.FreeRoleTicket:
            case StoreSubPageEnum.ActivityFreeChest:
            case StoreSubPageEnum.ActivityFreeToken:
                DoFreePackReward(StoreCfgHelper.GetProductCfg<Data_StoreFreeProp>(prodKey));
                break;
            case StoreSubPageEnum.ForeverDoubleRevenue:
                DoForeverDoubleRevenueReward();
                break;
            case StoreSubPageEnum.QuadrupleRevenue:
                DoQuadrupleRevenueReward();
                break;
            case StoreSubPageEnum.WeeklyCard:
                DoWeeklyCardReward(StoreCfgHelper.GetProductCfg<Data_StoreSpecialPack>(prodKey));
                break;
            case StoreSubPageEnum.CoachAll:
                DoGetManager(StoreCfgHelper.GetProductCfg<Data_StoreSpecialPack>(prodKey));
                break;
            case StoreSubPageEnum.CoachSingle:
                DoGetManager(StoreCfgHelper.GetProductCfg<Data_StoreSpecialPack>(prodKey));
                break;
            case StoreSubPageEnum.MilitaryHelment:
                DoMilitaryHelmentReward(StoreCfgHelper.GetProductCfg<Data_StoreCombination_Helment>(prodKey));
                break;
            case StoreSubPageEnum.SholveUpgrade:
                DoSholveUpgradeReward(StoreCfgHelper.GetProductCfg<Data_StoreCombination_Sholve>(prodKey));
                break;
            case StoreSubPageEnum.ArenaPack:
                DoArenaPackReward(StoreCfgHelper.GetProductCfg<Data_StoreCombination_Arena>(prodKey));
                break;
            case StoreSubPageEnum.PetPack:
                DoPetPackReward(StoreCfgHelper.GetProductCfg<Data_StoreCombination_Pet>(prodKey));
                break;
            case StoreSubPageEnum.FlagPack:
                DoFlagPackReward(StoreCfgHelper.GetProductCfg<Data_StoreCombination_Flag>(prodKey));
                break;
            case StoreSubPageEnum.NewPlayerPack:
                DoNewPlayerPackReward(StoreCfgHelper.GetProductCfg<Data_StoreCombination_NewPlayer>(prodKey));
                break;
            case StoreSubPageEnum.EverydayPack:
            case StoreSubPageEnum.WeeklyPack:
                // Weekly pack children lie between ws_weeklypack_child_1 and ws_weeklypack_child_6
                // and use the single-reward child config. Every other product under these two
                // sub-pages uses the on-sale config. The range test needs those six enum members
                // to be declared consecutively.
                if (prodKey >= StoreProductEnum.ws_weeklypack_child_1 && prodKey <= StoreProductEnum.ws_weeklypack_child_6)
                {
                    var cfg = StoreCfgHelper.GetProductCfg<Data_StoreRepetition_Child>(prodKey);
                    DoDailyOrWeeklyPackReward(cfg);
                }
                else
                {
                    var cfg = StoreCfgHelper.GetProductCfg<Data_StoreRepetition_OnSale>(prodKey);
                    DoDailyOrWeeklyPackReward(cfg);
                }
                break;
            case StoreSubPageEnum.Chest:
                DoChestReward(StoreCfgHelper.GetProductCfg<Data_StoreChest>(prodKey));
                break;
            case StoreSubPageEnum.Consumables:
            case StoreSubPageEnum.RemoveADTickets:
            case StoreSubPageEnum.PurchaseDiamond:
            case StoreSubPageEnum.PurchaseCurrency:
                DoConsumableReward(StoreCfgHelper.GetProductCfg<Data_StoreConsumables>(prodKey));
                break;
            case StoreSubPageEnum.ActivityChest:
                {
                    string productId = StoreCfgHelper.GetProductPaytagByEnum(prodKey);
                    // Activity products are looked up by the current activity scene together with
                    // the pay tag, not by the product's own store config.
                    DoActivityChest(StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, productId));
                }
                break;
            case StoreSubPageEnum.ActivityUpgrade:
            case StoreSubPageEnum.ActivityToken:
                {
                    string productId = StoreCfgHelper.GetProductPaytagByEnum(prodKey);
                    DoActivityConsume(StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, productId));
                }
                break;
            case StoreSubPageEnum.ActivityCoin:
                {
                    string productId = StoreCfgHelper.GetProductPaytagByEnum(prodKey);
                    DoActivitySkipCoin(StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, productId));
                }
                break;
            
            case StoreSubPageEnum.ActivityBundle:
                {
                    // The index returned by the activity bundle controller identifies the bought
                    // bundle in the success event.
                    var (cfg, index) = GameEntity.ActBundle.TryGetBuyingBundleReward(prodKey);
                    GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActBundle_BuyBundleSuccess", index));
                }
                break;
            case StoreSubPageEnum.BlackFridayBundle:
            case StoreSubPageEnum.BlackFridayLimitedDiscount:
                {
                    var productCfg = StoreCfgHelper.GetProductCfg<Data_StoreBlackFriday>(prodKey);
                    var rewards = BaseRewardItem.CreateByRewardIds(productCfg.RewardsId, productCfg.RewardsCount);
                    // Bundles 1 to 3 first open a showcase window (skin, pet or tactical sandbox,
                    // per the inline notes). Its close callback then opens the common reward
                    // window, so these items are granted without the fly animation.
                    bool needAnim = true;
                    if (prodKey == StoreProductEnum.ws_blackfriday_bundle_1)
                    {
                        // 皮肤
                        needAnim = false;
                        GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>(win =>
                        win.InitView(productCfg.SkinID, () =>
                        {
                            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(window => window.InitView(rewards));
                        }));
                    }
                    else if (prodKey == StoreProductEnum.ws_blackfriday_bundle_2)
                    {
                        needAnim = false;
                        // 宠物
                        var config = RewardCfgHelper.GetCfgByID(productCfg.RewardsId[0]);
                        // The pet's quality is the first parameter of the first reward's config,
                        // cast to EquipQuality.
                        GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>(win => win.InitView(config.PropId, (Dortario.PB.EquipQuality)config.Params[0], () =>
                        {
                            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(window => window.InitView(rewards));
                        }));
                    }
                    else if (prodKey == StoreProductEnum.ws_blackfriday_bundle_3)
                    {
                        needAnim = false;
                        // 战术沙盘
                        GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>(win => win.InitView(RewardCfgHelper.GetCfgByID(productCfg.RewardsId[0]).PropId, () =>
                        {
                            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(window => window.InitView(rewards));
                        }));
                    }

                    // Every item is logged through Event_skin_get and granted from the pointer
                    // position, whichever bundle was bought.
                    foreach (var rewardItem in rewards)
                    {
                        GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.black5gift, rewardItem);
                        rewardItem.RewardGet(needAnim, 1d, InputUtility.PointerUIWorldPos);
                    }

                    // The free Black Friday product adds to the free-ticket count; paid ones
                    // record their purchase time per product.
                    if (prodKey == StoreProductEnum.ws_blackfriday_free)
                    {
                        GameEntity.DataCtrl.StoreData.AddBlackFridayFreeTicketTimes();
                    }
                    else
                    {
                        GameEntity.DataCtrl.StoreData.RecordBlackFridayPurchaseTime(prodKey);
                    }
                }
                break;
            default:
                // Any sub-page without a case is routed by product key in DoNotStoreReward.
                DoNotStoreReward(StoreCfgHelper.GetProductCfg<StoreProductCfg>(prodKey));
                break;
        }

        // 检查并发送渠道支付奖励
        if (GameEntity.ThirdChannelPay.IsChannelPayGetReward)
        {
            // Handlers that call PopCommonConfirmWindow without a tip box run before this block
            // while the flag is still set, so the bonus is listed in their reward window. This
            // block clears the flag first and then adds ChannelPayAwardDiamonds to the backpack,
            // so the bonus is paid once per channel purchase.
            GameEntity.ThirdChannelPay.IsChannelPayGetReward = false;

            var productCfg = StoreCfgHelper.GetProductBaseCfg(prodKey);
            var awardDiamond = productCfg.ChannelPayAwardDiamonds;
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, awardDiamond);
        }

        // The product id is passed to the guide system's AfterPurchasedProduct check.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterPurchasedProduct, new int[] { (int)prodKey });
    }

    private void DoFreePackReward(Data_StoreFreeProp productCfg)
    {
        // The blueprint free chest is added and then opened through the chest event.
        if (productCfg.ProductKey == StoreProductEnum.ws_freechest)
        {
            GameEntity.BackpackCtrl.AddProps((PropsIdEnum)productCfg.PropId, productCfg.PropCount);
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest", productCfg.PropId, 1, 0));
        }
        else if (productCfg.ProductKey == StoreProductEnum.ws_freechest_1)
        {
            // The activity free chest ignores productCfg and reads the current activity's config,
            // using the enum member's name as the pay tag.
            var actProductCfg = StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, StoreProductEnum.ws_freechest_1.ToString());
            GameEntity.BackpackCtrl.AddProps((PropsIdEnum)actProductCfg.PropId, actProductCfg.PropCount);
        }
        else
        {
            GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)productCfg.PropId, Vector3.zero, productCfg.PropCount);

            if (productCfg.PropId == (int)PropsIdEnum.Diamond)
            {
                GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get13, productCfg.PropCount, productCfg.payTag);
            }
        }
        // Every branch then records the claim time and calls CheckFreeProductTimer, which now
        // finds the product not claimable and starts its countdown.
        GameEntity.DataCtrl.StoreData.RecordNonePurchaseProductReceiveTime(productCfg.ProductKey);
        CheckFreeProductTimer();
        GameEntity.EventCtrl.TriggerEvent("Event_Store_NonePurchaseProduct_Receive_Succ");
    }

    public void DoForeverDoubleRevenueReward()
    {
        GameEntity.DataCtrl.StoreData.PurchaseForeverDoubleRevenuePack();
        // Reports a prop change to the server for id 20001 without awaiting it; the success event
        // fires at once.
        RequestFunc(20001).Coroutine();
        GameEntity.EventCtrl.TriggerEvent("Event_Store_ForeverDoubleRevenue_Purchase_Succ");
    }

    public void DoQuadrupleRevenueReward()
    {
        GameEntity.DataCtrl.StoreData.PurchaseQuadrupleRevenuePack();
        RequestFunc(20002).Coroutine();
        GameEntity.EventCtrl.TriggerEvent("Event_Store_QuadrupleRevenue_Purchase_Succ");
    }

    private async ETTask RequestFunc(int propsId)
    {
        // Sends propsId with 0, 1 and the current time in milliseconds. A failure is only logged,
        // and the local purchase is kept.
        var (success, res, errInfo) = await GameEntity.WebRequest.RequestPropCountChanged(propsId, 0, 1, TimeUtils.getNowTicketMs());
        if (!success)
        {
            Debug.LogError("Error upload prop change number, " + errInfo.Msg);
        }
    }

    private void DoWeeklyCardReward(Data_StoreSpecialPack productCfg)
    {
        // Uses the weekly card length unless the product is the monthly card. On Android and iOS
        // the computed end time is replaced by the store's subscription query. Elsewhere it is
        // stored: a 7-day card bought at noon on day 1 ends at noon on day 8.
        var durationDays = StoreCfgHelper.GetWeeklyCardDurationDays();
        if (productCfg.ProductKey == StoreProductEnum.ws_monthlycard_3)
        {
            durationDays = StoreCfgHelper.GetMonthlyCardDurationDays();
        }
        CheckAndSetWeeklyCardEndTime(GameEntity.DateTime.Now.AddDays(durationDays));
        // Starts the card countdown now that a subscription may be recorded.
        CheckSpecialOfferTimer();

        int diamondIndex;
        if (GamePropCfgHelper.HasDiamond(productCfg.ImmediatelyGetRewardsId, out diamondIndex))
        {
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get3, productCfg.ImmediatelyGetRewardsCount[diamondIndex], productCfg.payTag);
        }

        GameEntity.EventCtrl.TriggerEvent("Event_Store_SubscriptionWeeklyCard_Succ");
        var rewardItems = BaseRewardItem.CreateByRewardIds(productCfg.ImmediatelyGetRewardsId, productCfg.ImmediatelyGetRewardsCount);
        // Passing true shows a tip box first, and the immediate rewards are granted only when its
        // button is pressed.
        GameEntity.Store.PopCommonConfirmWindow(true, productCfg.ProductKey, rewardItems.ToList());
    }

    private void DoMilitaryHelmentReward(Data_StoreCombination_Helment productCfg)
    {
        var storeData = GameEntity.DataCtrl.StoreData;
        // A negative stage means no helmet tier is available, and nothing is granted. Otherwise
        // the stage indexes the per-stage equip id, level and reward arrays, and it is recorded as
        // bought after both windows open.
        var stage = StoreCfgHelper.GetCurrHelmentPackStage();
        if (stage < 0) return;

        var helmetId = productCfg.RewardEquipId[stage];
        var lv = productCfg.RewardEquipLv[stage];
        var helmInfo = BaseEquipCfgHelper.GetEquipInfo(helmetId, lv);
        GameEntity.UICtrl.OpenWindow<UIEquipInfoWindow>(win => win.InitView(helmInfo, false));

        var rewardItems = BaseRewardItem.CreateByRewardIds(productCfg.RewardsId[stage], productCfg.RewardsCount[stage]);
        GameEntity.Store.PopCommonConfirmWindow(false, productCfg.ProductKey, rewardItems.ToList());

        storeData.RecordHelmentPurchaseStage(stage);
        GameEntity.EventCtrl.TriggerEvent("Event_Store_PurchaseHelmentPack_Succ");
    }

    private void DoSholveUpgradeReward(Data_StoreCombination_Sholve productCfg)
    {
        var storeData = GameEntity.DataCtrl.StoreData;
        // Returns before granting anything when no shovel upgrade stage is available.
        var stage = StoreCfgHelper.GetCurrSholveUpgradePackStage();
        if (stage < 0)
        {
            return;
        }

        var rewardItems = BaseRewardItem.CreateByRewardIds(productCfg.RewardsId, productCfg.RewardsCount);
        GameEntity.Store.PopCommonConfirmWindow(false, productCfg.ProductKey, rewardItems.ToList());

        // Raises the level by this stage's UpLevel value.
        GameEntity.Player.UpgradeLv(productCfg.UpLevel[stage]);
        // The rank is worked out from the level after UpgradeLv, so UpgradeLv must run first.
        var newRank = PlayerCfgHelper.GetRankByLv(GameEntity.DataCtrl.PlayerData.GetLv());
        var currRank = GameEntity.DataCtrl.PlayerData.GetRank();
        // Rank only goes up, by the difference: current rank 2 with a new level that maps to rank
        // 4 calls UpgradeRank(2), while an equal or lower rank changes nothing.
        if (newRank - currRank > 0)
        {
            GameEntity.Player.UpgradeRank(newRank - currRank);
        }
        GameEntity.EventCtrl.TriggerEvent("Event_Store_PurchasSholveUpgradePack_Succ");
    }

    private void DoArenaPackReward(Data_StoreCombination_Arena productCfg)
    {
        var rewardItems = BaseRewardItem.CreateByRewardIds(productCfg.RewardsId, productCfg.RewardsCount);
        GameEntity.Store.PopCommonConfirmWindow(false, productCfg.ProductKey, rewardItems.ToList());

        GameEntity.EventCtrl.TriggerEvent("Event_Store_PurchasArenaPack_Succ");
    }

    private void DoPetPackReward(Data_StoreCombination_Pet productCfg)
    {
        var rewardItems = BaseRewardItem.CreateByRewardIds(productCfg.RewardsId, productCfg.RewardsCount);
        GameEntity.Store.PopCommonConfirmWindow(false, productCfg.ProductKey, rewardItems.ToList());
    }

    private void DoFlagPackReward(Data_StoreCombination_Flag productCfg)
    {
        // Collects every flag that is still locked; all of them are unlocked below.
        var needUnlockFlagIds = FlagCfgHelper.GetAllFlags().Where(d =>
        {
            var isUnlock = GameEntity.DataCtrl.Flag.IsFlagUnlock(d);
            return !isUnlock;
        }).ToArray();

        // gemCount totals UnlockNeedGem over the flags returned by GetAllUnlockedFlag. These are
        // copied into a list before UnlockFlags runs, and the total is the amount used in the
        // diamond fly-in.
        var currUnlockFlags = GameEntity.DataCtrl.Flag.GetAllUnlockedFlag();
        var currUnlockFlagIds = currUnlockFlags.ToList();
        var gemCount = 0;
        for (int i = 0; i < currUnlockFlagIds.Count; i++)
        {
            Data_Flag flagCfg = FlagCfgHelper.GetFlagCfg(currUnlockFlagIds[i]);
            gemCount += flagCfg.UnlockNeedGem;
        }

        GameEntity.Flag.UnlockFlags(needUnlockFlagIds);
        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Diamond, InputUtility.PointerUIWorldPos, gemCount);

        var rewardItems = BaseRewardItem.CreateByRewardIds(productCfg.RewardsId, productCfg.RewardsCount);
        GameEntity.Store.PopCommonConfirmWindow(false, productCfg.ProductKey, rewardItems.ToList());
    }

    /// <summary>
    /// Grants each reward with the fly animation from the pointer. It then marks the pack bought,
    /// which also removes the pack's timers.
    /// </summary>
    private void DoNewPlayerPackReward(Data_StoreCombination_NewPlayer productCfg)
    {
        var rewardItems = BaseRewardItem.CreateByRewardIds(productCfg.RewardsId, productCfg.RewardsCount);
        foreach (var item in rewardItems)
        {
            item.RewardGet(true, 1d, InputUtility.PointerUIWorldPos);
        }

        OnBuyNewPlayerPackSuccess();
    }

    /// <summary>
    /// On-sale packs track gold bars and blueprints for each reward and grant all rewards through
    /// the common window, while child packs grant a single reward. Any other config type grants
    /// nothing, but the success event still fires.
    /// </summary>
    private void DoDailyOrWeeklyPackReward(StoreProductCfg productCfg)
    {
        void CheckSendEventTrack(PropsIdEnum propId, double count, string payTag)
        {
            // Only GearMaterial2 and RandomPrint are tracked; other props are skipped.
            if (propId == PropsIdEnum.GearMaterial2)
            {
                GameEntity.EventTrackCtrl.Event_gem_getgold(ETGetGoldType.gold_bar_get2, count, payTag);
            }
            if (propId == PropsIdEnum.RandomPrint)
            {
                GameEntity.EventTrackCtrl.Event_blueprint_get(ETGetBlueprintType.get4, (int)count, null, true, payTag);
            }
        }
        Vector3 ptPos = InputUtility.PointerUIWorldPos;
        double count = 0;
        if (productCfg is Data_StoreRepetition_OnSale onSaleCfg)
        {
            for (int i = 0; i < onSaleCfg.RewardsId.Length; i++)
            {
                var propsId = onSaleCfg.RewardsId[i];
                count = onSaleCfg.RewardsCount[i];
                CheckSendEventTrack((PropsIdEnum)propsId, count, onSaleCfg.payTag);
            }
            var rewardItems = BaseRewardItem.CreateByRewardIds(onSaleCfg.RewardsId, onSaleCfg.RewardsCount);
            GameEntity.Store.PopCommonConfirmWindow(false, productCfg.ProductKey, rewardItems.ToList());
        }
        else if (productCfg is Data_StoreRepetition_Child childCfg)
        {
            var rewardItem = BaseRewardItem.CreateByRewardId(childCfg.RewardsId, childCfg.RewardsCount);
            GameEntity.Store.PopCommonConfirmWindow(false, productCfg.ProductKey, new List<BaseRewardItem>() { rewardItem });
        }
        GameEntity.EventCtrl.TriggerEvent("Event_Store_PurchaseRepetitionOnSalePack_Succ");
    }

    private void DoChestReward(Data_StoreChest productCfg)
    {
        // Adds the chest prop and opens it through the blueprint chest event, without a reward
        // window.
        GameEntity.BackpackCtrl.AddProps(productCfg.PropId, productCfg.PropCount);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest", productCfg.PropId, 1, 0));
    }

    private void DoConsumableReward(Data_StoreConsumables productCfg)
    {
        // Diamond and blueprint amounts are tracked with the product's pay tag before one reward
        // item is granted through the common window.
        if (productCfg.PropId == (int)PropsIdEnum.Diamond)
        {
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get2_, productCfg.PropCount, productCfg.payTag);
        }

        if (productCfg.PropId == (int)PropsIdEnum.RandomPrint)
        {
            GameEntity.EventTrackCtrl.Event_blueprint_get(ETGetBlueprintType.get4, (int)productCfg.PropCount, null, true, productCfg.payTag);
        }

        var rewardItem = BaseRewardItem.CreateByRewardId(productCfg.PropId, productCfg.PropCount);
        GameEntity.Store.PopCommonConfirmWindow(false, productCfg.ProductKey, new List<BaseRewardItem>() { rewardItem });
    }

    private void DoNotStoreReward(StoreProductCfg productCfg)
    {
        // Sends products outside the store pages to the feature controller that owns them, by
        // product key. An unknown key is only logged.
        switch (productCfg.ProductKey)
        {
            case StoreProductEnum.ws_savingpot:
                DoSavingPotReward();
                break;
            case StoreProductEnum.ws_act_savingpot1:
            case StoreProductEnum.ws_act_savingpot2:
            case StoreProductEnum.ws_act_savingpot3:
            case StoreProductEnum.ws_act_savingpot4:
                // All four activity saving pots share one call and pass their own key.
                GameEntity.SavingPot.GetActSavingPotRerward(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_battlepass_vip_low:
                GameEntity.BattlePassCtrl.BuyBattlePassVipLowsucceed();
                break;
            case StoreProductEnum.ws_battlepass_vip_high:
                GameEntity.BattlePassCtrl.BuyBattlePassHighVipsucceed();
                break;
            case StoreProductEnum.ws_doublerevenue_payindiamond:
                DoDoubleRevenuePayInDiamondReward();
                break;
            case StoreProductEnum.ws_actpack_4:
                // 活动超值大礼包
                DoActivitySuperGiftPack();
                break;
            case StoreProductEnum.ws_threegiftpackage_1:
            case StoreProductEnum.ws_threegiftpackage_2:
            case StoreProductEnum.ws_threegiftpackage_3:
                // 活动大礼包
                DoActivityCombineGiftPack(productCfg.ProductKey);

                // The combined bundle success event carries the bought product key.
                GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args1("ActBundle_BuyCombineBundleSuccess", productCfg.ProductKey));
                break;
            case StoreProductEnum.ws_sprintpack_1:
            case StoreProductEnum.ws_sprintpack_2:
            case StoreProductEnum.ws_sprintpack_3:
            case StoreProductEnum.ws_sprintpack_4:
            case StoreProductEnum.ws_sprintpack_5:
            case StoreProductEnum.ws_sprintfreepack_1:
            case StoreProductEnum.ws_sprintpack_6:
            case StoreProductEnum.ws_sprintpack_7:
            case StoreProductEnum.ws_sprintpack_8:

                DoSprintActGift(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_growthpack_1:
                GameEntity.ActGrowthPack.BuyGrowthPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_return_freepack_1:
            case StoreProductEnum.ws_return_pack_1:
            case StoreProductEnum.ws_return_pack_2:
            case StoreProductEnum.ws_return_pack_3:
            case StoreProductEnum.ws_return_pack_4:
            case StoreProductEnum.ws_return_pack_5:
            case StoreProductEnum.ws_return_pack_6:
                DoReturnPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_hallowmas_freepack_1:
            case StoreProductEnum.ws_hallowmas_adpack_1:
            case StoreProductEnum.ws_hallowmas_pack_1:
            case StoreProductEnum.ws_hallowmas_pack_2:
            case StoreProductEnum.ws_hallowmas_pack_3:
            case StoreProductEnum.ws_hallowmas_pack_4:
            case StoreProductEnum.ws_hallowmas_pack_5:
            case StoreProductEnum.ws_hallowmas_pack_6:
                GameEntity.Hallowmas.BuyHallowmasPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_hallowmas_pass:
                GameEntity.Hallowmas.BuyPassVip();
                break;
            case StoreProductEnum.ws_activitypass_pass:
                GameEntity.ActivityPass.BuyPassVip();
                break;
            case StoreProductEnum.ws_activitypass_act_pass:
                GameEntity.ActivityPassAct.BuyPassVip();
                break;
            case StoreProductEnum.ws_thanksgiving_freepack_1:
            case StoreProductEnum.ws_thanksgiving_adpack_1:
            case StoreProductEnum.ws_thanksgiving_pack_1:
            case StoreProductEnum.ws_thanksgiving_pack_2:
            case StoreProductEnum.ws_thanksgiving_pack_3:
            case StoreProductEnum.ws_thanksgiving_pack_4:
            case StoreProductEnum.ws_thanksgiving_pack_5:
            case StoreProductEnum.ws_thanksgiving_pack_6:
                GameEntity.Thanksgiving.BuyThanksgivingPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_thanksgiving_pass:
                GameEntity.Thanksgiving.BuyPassVip();
                break;
            case StoreProductEnum.ws_christmas_freepack_1:
            case StoreProductEnum.ws_christmas_adpack_1:
            case StoreProductEnum.ws_christmas_pack_1:
            case StoreProductEnum.ws_christmas_pack_2:
            case StoreProductEnum.ws_christmas_pack_3:
            case StoreProductEnum.ws_christmas_pack_4:
            case StoreProductEnum.ws_christmas_pack_5:
            case StoreProductEnum.ws_christmas_pack_6:
            case StoreProductEnum.ws_christmas_pack_7:
                GameEntity.Christmas.BuyChristmasPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_christmas_pass:
                GameEntity.Christmas.BuyPassVip();
                break;
            case StoreProductEnum.ws_worldboss_christmas_freepack_1:
            case StoreProductEnum.ws_worldboss_christmas_daypack_1:
            case StoreProductEnum.ws_worldboss_christmas_weekpack_1:
            case StoreProductEnum.ws_worldboss_newyear_freepack_1:
            case StoreProductEnum.ws_worldboss_newyear_daypack_1:
            case StoreProductEnum.ws_worldboss_newyear_weekpack_1:
            case StoreProductEnum.ws_worldboss_birthdayone_freepack_1:
            case StoreProductEnum.ws_worldboss_birthdayone_daypack_1:
            case StoreProductEnum.ws_worldboss_birthdayone_weekpack_1:
            case StoreProductEnum.ws_worldboss_easter_freepack_1:
            case StoreProductEnum.ws_worldboss_easter_daypack_1:
            case StoreProductEnum.ws_worldboss_easter_weekpack_1:
            case StoreProductEnum.ws_worldboss_mothersday_freepack_1:
            case StoreProductEnum.ws_worldboss_mothersday_daypack_1:
            case StoreProductEnum.ws_worldboss_mothersday_weekpack_1:
                GameEntity.WorldBoss.BuyPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_newyear_freepack_1:
            case StoreProductEnum.ws_newyear_adpack_1:
            case StoreProductEnum.ws_newyear_pack_1:
            case StoreProductEnum.ws_newyear_pack_2:
            case StoreProductEnum.ws_newyear_pack_3:
            case StoreProductEnum.ws_newyear_pack_4:
            case StoreProductEnum.ws_newyear_pack_5:
            case StoreProductEnum.ws_newyear_pack_6:
            case StoreProductEnum.ws_newyear_pack_7:
                GameEntity.NewYear.BuyPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_newyear_pass:
                GameEntity.NewYear.BuyPassVip();
                break;
            case StoreProductEnum.ws_birthdayone_freepack_1:
            case StoreProductEnum.ws_birthdayone_adpack_1:
            case StoreProductEnum.ws_birthdayone_pack_1:
            case StoreProductEnum.ws_birthdayone_pack_2:
            case StoreProductEnum.ws_birthdayone_pack_3:
            case StoreProductEnum.ws_birthdayone_pack_4:
            case StoreProductEnum.ws_birthdayone_pack_5:
            case StoreProductEnum.ws_birthdayone_pack_6:
            case StoreProductEnum.ws_birthdayone_pack_7:
                GameEntity.BirthdayOne.BuyPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_birthdayone_token_freepack_1:
            case StoreProductEnum.ws_birthdayone_token_adpack_1:
            case StoreProductEnum.ws_birthdayone_token_diamondpack_1:
                GameEntity.BirthdayOne.BuyTokenPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_birthdayone_pass:
                GameEntity.BirthdayOne.BuyPassVip();
                break;
            case StoreProductEnum.ws_easter_pass:
                GameEntity.Easter.BuyPassVip();
                break;
            case StoreProductEnum.ws_easter_freepack_1:
            case StoreProductEnum.ws_easter_adpack_1:
            case StoreProductEnum.ws_easter_pack_1:
            case StoreProductEnum.ws_easter_pack_2:
            case StoreProductEnum.ws_easter_pack_3:
            case StoreProductEnum.ws_easter_pack_4:
            case StoreProductEnum.ws_easter_pack_5:
            case StoreProductEnum.ws_easter_pack_6:
            case StoreProductEnum.ws_easter_pack_7:
                GameEntity.Easter.BuyPack(productCfg.ProductKey);
                break;
            case StoreProductEnum.ws_mothersday_pass:
                GameEntity.MothersDay.BuyPassVip();
                break;
            case StoreProductEnum.ws_mothersday_freepack_1:
            case StoreProductEnum.ws_mothersday_adpack_1:
            case StoreProductEnum.ws_mothersday_pack_1:
            case StoreProductEnum.ws_mothersday_pack_2:
            case StoreProductEnum.ws_mothersday_pack_3:
            case StoreProductEnum.ws_mothersday_pack_4:
            case StoreProductEnum.ws_mothersday_pack_5:
            case StoreProductEnum.ws_mothersday_pack_6:
            case StoreProductEnum.ws_mothersday_pack_7:
                GameEntity.MothersDay.BuyPack(productCfg.ProductKey);
                break;

            case StoreProductEnum.ws_supervisor_pack_1:
                GameEntity.Supervisor.BuyDrawPack(1);
                break;

            case StoreProductEnum.ws_supervisor_pack_2:
                GameEntity.Supervisor.BuyDrawPack(2);
                break;
            case StoreProductEnum.ws_supervisor_pack_3:
                GameEntity.Supervisor.BuyDrawPack(3);
                break;

            case StoreProductEnum.ws_supervisor_pack_4:
                GameEntity.Supervisor.BuyDrawPack(4);
                break;
            // ws_supervisor_pack_9 is the product passed 5. Packs 5 to 8 below go to the piece
            // prop pack instead of a draw pack.
            case StoreProductEnum.ws_supervisor_pack_9:
                GameEntity.Supervisor.BuyDrawPack(5);
                break;

            case StoreProductEnum.ws_supervisor_pack_5:
                GameEntity.Supervisor.BuyPiecePropPack();
                break;
            case StoreProductEnum.ws_supervisor_pack_6:
                GameEntity.Supervisor.BuyPiecePropPack();
                break;
            case StoreProductEnum.ws_supervisor_pack_7:
                GameEntity.Supervisor.BuyPiecePropPack();
                break;
            case StoreProductEnum.ws_supervisor_pack_8:
                GameEntity.Supervisor.BuyPiecePropPack();
                break;
            // Four growth fund products share one supervisor growth handler.
            case StoreProductEnum.ws_supervisor_growth_pack:
            case StoreProductEnum.ws_supervisor_growth_pack_2:
            case StoreProductEnum.ws_growthFund_boundle:
            case StoreProductEnum.ws_fuseGrowthFund_boundle:
                GameEntity.Supervisor.BuyGrowthPack();
                break;
            case StoreProductEnum.ws_supervisor_pass:
                GameEntity.Supervisor.BuyPassVip();
                break;
            default:
                Debug.LogError(string.Format("未处理的发奖类型:{0}", productCfg.ProductKey));
                break;
        }
    }

    private void DoSavingPotReward()
    {
        GameEntity.SavingPot.ReceiveSavingPotReward();
    }

    private void DoDoubleRevenuePayInDiamondReward()
    {
        // Activates the bonus before CheckDoubleRevenuePayInDiamondTimer runs, because that check
        // only starts the countdown while the bonus is active.
        GameEntity.DataCtrl.StoreData.OpenDoubleRevenuePayInDiamond();
        GameEntity.EventCtrl.TriggerEvent("Event_Store_DoubleRevenuePayInDiamond_Exchange_Succ");
        CheckDoubleRevenuePayInDiamondTimer();
    }

    public void ReceiveEverydayFreeChest()
    {
        var productCfg = StoreCfgHelper.GetProductCfg<Data_StoreFreeProp>(StoreProductEnum.ws_freechest);
        GameEntity.BackpackCtrl.AddProps((PropsIdEnum)productCfg.PropId, productCfg.PropCount);
        // Direct claim path outside GetReward. It adds the blueprint chest, records the claim with
        // false, and opens the chest. The activity version below passes true.
        GameEntity.DataCtrl.StoreData.ReceiveEverydayFreeChest(false);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest", productCfg.PropId, 1, 0));
        GameEntity.EventCtrl.TriggerEvent("Event_Store_FreeChest_Received");
    }

    public void ResetActStoreDailyFree(int actTerrainId)
    {
    }

    /// <summary>
    /// Adds the activity chest prop with no window or animation.
    /// </summary>
    private void DoActivityChest(Data_ActivityStoreChild productCfg)
    {
        GameEntity.BackpackCtrl.AddProps(productCfg.PropId, productCfg.PropCount);
    }

    public void ReceiveActivityFreeChest()
    {
        var fullPaytag = ActivityTerrainCfgHelper.GetCurActivityTerrainCfg().StoreChestPayTag;
        // The last entry of the current activity terrain's StoreChestPayTag array is taken as the
        // free chest's pay tag; an empty array would throw.
        var paytag = fullPaytag[fullPaytag.Length - 1];
        var productCfg = StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, paytag);
        GameEntity.BackpackCtrl.AddProps((PropsIdEnum)productCfg.PropId, productCfg.PropCount);
        GameEntity.DataCtrl.StoreData.ReceiveEverydayFreeChest(true);
        GameEntity.EventCtrl.TriggerEvent("Event_ActivityStore_FreeChest_Received");
    }

    public void ReceiveActivityFreeToken(bool isRecordTime)
    {
        var fullPaytag = ActivityTerrainCfgHelper.GetCurActivityTerrainCfg().StoreDrawCoinPropPayTag;
        var paytag = fullPaytag[fullPaytag.Length - 1];
        var productCfg = StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, paytag);
        // Both branches add the same token reward. true records the daily free-token time; false
        // records a free-product claim for the pay tag's product and calls
        // AddTodayFreePropADTimes.
        if (isRecordTime)
        {
            GameEntity.BackpackCtrl.AddProps((PropsIdEnum)productCfg.PropId, productCfg.PropCount);
            GameEntity.DataCtrl.StoreData.RecordDailyFreeTokenTime();
        }
        else
        {
            GameEntity.BackpackCtrl.AddProps((PropsIdEnum)productCfg.PropId, productCfg.PropCount);
            GameEntity.DataCtrl.StoreData.RecordNonePurchaseProductReceiveTime(StoreCfgHelper.GetProductEnumByPaytag(paytag));
            GameEntity.DataCtrl.StoreData.AddTodayFreePropADTimes();
        }
        
        GameEntity.EventCtrl.TriggerEvent("Event_ActivityStore_FreeToken_Received");
    }

    private void DoActivityConsume(Data_ActivityStoreChild productCfg)
    {
        // Activity upgrade and token purchases only fly the prop in from the pointer position.
        GameEntity.FlyAnim.PlayPropFly
            ((PropsIdEnum)productCfg.PropId, InputUtility.PointerUIWorldPos, productCfg.PropCount);
    }

    private void DoActivitySkipCoin(Data_ActivityStoreChild productCfg)
    {
        GameEntity.UICtrl.CloseAllWindow();
        // The amount is PropCount times the summed per-minute auto profit. Example: PropCount 60
        // at 50 per minute gives 3000, shown in skip-coin mode after all windows close.
        var awardCount = productCfg.PropCount * GameEntity.Device.GetAutoProfitPerMinuteSum();
        GameEntity.UICtrl.OpenWindow<UIOffLineRevenueWindow>((win) =>
        {
            win.InitView(OfflineWindowType.SkipCoin, awardCount, GameEntity.OfflineIncome.OfflineSupervisorLevelUpPropIncome);
        });
    }

    private void DoActivitySuperGiftPack()
    {
        var details = ActivityGiftPackCfgHelper.GetActivitySuperGiftCfg();
        // Grants each configured super gift reward without the fly animation and without a reward
        // window.
        var awards = BasePropDetail.Create(details.RewardIds, details.RewardCounts);
        foreach (var award in awards)
        {
            BaseRewardItem.CreateByPropDetail(award).RewardGet(false);
        }
    }

    private void DoActivityCombineGiftPack(StoreProductEnum storeProduct)
    {
        // Builds one reward item per combined pack detail and grants them all through the common
        // window.
        var awards = ActivityGiftPackCfgHelper.GetCombineDetails(storeProduct);
        List<BaseRewardItem> awardList = new List<BaseRewardItem>();
        for (int i = 0; i < awards.Length; i++)
        {
            var item = BaseRewardItem.CreateByPropDetail(awards[i]);
            awardList.Add(item);
        }
        GameEntity.Store.PopCommonConfirmWindow(false, storeProduct, awardList);
    }

    private void DoSprintActGift(StoreProductEnum storeProduct)
    {
        string payTag = StoreCfgHelper.GetProductPaytagByEnum(storeProduct);
        // buyActCache names the sprint activity. Its server sprint id and the pay tag select the
        // gift config, whose rewards are granted and whose buy count is increased.
        ActivityIdEnum actId = GameEntity.SprintActCtrl.buyActCache;

        GameEntity.SprintActCtrl.TryGetSprintAct(actId, out SprintAct sprintAct);

        var cfg = SprintActCfgHelper.GetGiftCfgByPaytag(sprintAct.ServerSprintActId, payTag);

        var items = BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums);
        GameEntity.Store.PopCommonConfirmWindow(false, storeProduct, items.ToList());

        // 增加购买次数
        GameEntity.DataCtrl.SprintAct.AddGiftBuyCount((int)actId, cfg.Id);

        var payTagStr = StoreCfgHelper.GetProductPaytagByEnum(storeProduct);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_GiftBuy_Success", payTagStr));
    }

    private void DoReturnPack(StoreProductEnum storeProduct)
    {
        string payTag = StoreCfgHelper.GetProductPaytagByEnum(storeProduct);

        // Return packs follow the same flow, with the gift found by pay tag alone and its buy
        // count stored in the return reward data.
        Data_ReturnRewardPack cfg = ReturnRewardCfgHelper.GetGiftCfgByPaytag(payTag);

        var items = BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums);
        GameEntity.Store.PopCommonConfirmWindow(false, storeProduct, items.ToList());
       
        GameEntity.DataCtrl.ReturnReward.AddGiftBuyCount(cfg.Id);

        var payTagStr = StoreCfgHelper.GetProductPaytagByEnum(storeProduct);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ReturnReward_BuyReturnPackSuccess", payTagStr));

    }

    private void DoGetManager(Data_StoreSpecialPack productCfg)
    {
        // A null config grants nothing. Otherwise the reward id list is handed to the coach
        // controller as coach ids.
        if (productCfg == null) return;

        var coachIds = productCfg.ImmediatelyGetRewardsId;
        GameEntity.Coach.GetCoachIds(coachIds, true);
    }

    public void PopCommonConfirmWindow(bool isShowTipBox, StoreProductEnum productEnum, List<BaseRewardItem> rewarditemList = null)
    {
        // With the tip box, rewards are granted only when its button is pressed; 0.5f is passed
        // through to CommonTipBox. Without it they are granted immediately.
        if (isShowTipBox)
        {
            var name = StoreCfgHelper.GetProductName(productEnum);
            var tip = GameEntity.LanguageCtrl.GetById("ChannelPay_12", name);
            var btnName = GameEntity.LanguageCtrl.GetById("Common_3");

            GameEntity.TipCtrl.CommonTipBox(title: "", desc: tip, btnText: btnName, () =>
            {
                GetRewardAndOpenCommonRewardWindow(rewarditemList, productEnum);
                }, 0.5f);
        }
        else
        {
            GetRewardAndOpenCommonRewardWindow(rewarditemList, productEnum);
        }
    }

    private void GetRewardAndOpenCommonRewardWindow(List<BaseRewardItem> rewardList, StoreProductEnum productEnum)
    {
        // A null or empty list returns before any window opens, so the channel-pay bonus is not
        // shown either.
        if (rewardList == null || rewardList.Count == 0) return;
        // Each item is granted without animation before the bonus is appended.
        rewardList.ForEach(item => item.RewardGet(false));

        if (GameEntity.ThirdChannelPay.IsChannelPayGetReward)
        {
            var productCfg = StoreCfgHelper.GetProductBaseCfg(productEnum);
            var awardDiamond = productCfg.ChannelPayAwardDiamonds;
            // The bonus is added after granting, so it appears in the window but reaches the
            // backpack through GetReward.
            rewardList.Add(BaseRewardItem.CreateByRewardId((int)PropsIdEnum.Diamond, awardDiamond));
        }
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win => win.InitView(rewardList.ToArray()));
    }

    #endregion


}
