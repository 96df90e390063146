/*
 * Wraps one StoreData record and keeps the store's saved bookkeeping: per-product popup and
 * purchase counters, bundle sale states with expiry timestamps, free-product and free-chest
 * receive times, revenue multipliers from owned packs and a timed diamond buff, discounts, no-ads
 * flags, push-pack pop counters, and Black Friday and channel-pay tallies. The instance given to
 * the constructor is kept in a field, and members read or change it in place. Stored times are
 * compared against GameEntity.DateTime.Now when each call runs. ResetDataBasedOnTime clears the
 * daily counters on every call, and clears the weekly ones once seven days have passed since the
 * recorded Monday.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class StoreDataService
{
    /// <summary>
    /// Members read this and its nested messages (BundleData, NoAdsData, BlackFridayData,
    /// ChannelPayData) without null checks, so it must be set before any call.
    /// </summary>
    private StoreData data;
    
    /// <summary>
    /// Removes every entry, so GetProductPopUpCount falls back to 0 for all products;
    /// ResetDataBasedOnTime calls this as part of the daily reset.
    /// </summary>
    public void ResetAllProductsPopCount()
    {
        data.BundleData.TodayPopUpCountDic.Clear();
    }

    /// <summary>
    /// Unlike the full reset, this keeps the key and stores 0; the indexer adds the key if it is
    /// absent.
    /// </summary>
    public void ResetProductPopCount(StoreProductEnum product)
    {
        data.BundleData.TodayPopUpCountDic[(int)product] = 0;
    }

    /// <summary>
    /// A missing entry is seeded with 0 before the increment, so the first call stores 1.
    /// </summary>
    public void AddProductPopupCount(StoreProductEnum productEnum)
    {
        var product = (int)productEnum;
        if (!data.BundleData.TodayPopUpCountDic.ContainsKey(product))
        {
            data.BundleData.TodayPopUpCountDic.Add(product, 0);
        }
        
        data.BundleData.TodayPopUpCountDic[product]++;
    }

    /// <summary>
    /// A product with no entry reads as 0, and no entry is added.
    /// </summary>
    public int GetProductPopUpCount(StoreProductEnum productEnum)
    {
        var product = (int)productEnum;
        if ( data.BundleData.TodayPopUpCountDic.ContainsKey(product))
            return data.BundleData.TodayPopUpCountDic[product];
        return 0;
    }

    /// <summary>
    /// Creates the bundle record lazily: a product seen for the first time gets a Lock entry whose
    /// expiry is now. Every bundle method below can therefore add an entry as a side effect.
    /// Setting State or ExpiredTime on the returned object edits the stored entry directly.
    /// </summary>
    private BundleInfo GetCoachBundleInfo(StoreProductEnum productEnum)
    {
        int product = (int)productEnum;
        if (!data.BundleData.BundleInfoDic.ContainsKey(product))
        {
            var bundleInfo = new BundleInfo () {
                Product = product,
                State = BundleState.Lock,
                ExpiredTime = GameEntity.DateTime.Now.ToTimeStramp()
            };
            data.BundleData.BundleInfoDic.Add(product,bundleInfo);
        }

        return data.BundleData.BundleInfoDic[product];
    }

    public BundleState GetBundleState(StoreProductEnum product)
    {
        var bundleInfo = GetCoachBundleInfo(product);
        return bundleInfo.State;
    }

    /// <summary>
    /// Expiry is now plus sellingTime; for example, a 2-hour sale started at 10:00 expires at
    /// 12:00.
    /// </summary>
    public void BundleSaleStart(StoreProductEnum product, TimeSpan sellingTime)
    {
        var bundleInfo = GetCoachBundleInfo(product);
        bundleInfo.State = BundleState.OnSale;
        bundleInfo.ExpiredTime = (GameEntity.DateTime.Now + sellingTime).ToTimeStramp();
    }
    
    /// <summary>
    /// Uses the same timing rule as a sale start, but the state becomes Cd, so the expiry marks the
    /// end of the cooldown.
    /// </summary>
    public void BundleCD(StoreProductEnum product, TimeSpan cdTime)
    {
        var bundleInfo = GetCoachBundleInfo(product);
        bundleInfo.State = BundleState.Cd;
        bundleInfo.ExpiredTime = (GameEntity.DateTime.Now + cdTime).ToTimeStramp();
    }
    
    /// <summary>
    /// Lock and Close change only the state and leave the earlier ExpiredTime as it was.
    /// </summary>
    public void BundleLock(StoreProductEnum product)
    {
        var bundleInfo = GetCoachBundleInfo(product);
        bundleInfo.State = BundleState.Lock;
    }
    
    public void BundleCloseSale(StoreProductEnum product)
    {
        var bundleInfo = GetCoachBundleInfo(product);
        bundleInfo.State = BundleState.Close;
    }
    
    public DateTime GetBundleExpiredTime(StoreProductEnum product)
    {
        var bundleInfo = GetCoachBundleInfo(product);
        return bundleInfo.ExpiredTime.ToLocalDateTime();
    }

    /// <summary>
    /// Scans only bundles that already have a record, created by GetCoachBundleInfo or loaded with
    /// the data; products never touched do not appear.
    /// </summary>
    public List<StoreProductEnum> GetAllSaleOrCDBundleProducts()
    {
        List<StoreProductEnum> products = new List<StoreProductEnum>();
        foreach (var pair in data.BundleData.BundleInfoDic)
        {
            var state = pair.Value.State;
            if (state == BundleState.OnSale || state == BundleState.Cd)
            {
                products.Add((StoreProductEnum) pair.Key);
            }
        }

        return products;
    }

    /// <summary>
    /// Returns (false, 0) unless the bundle is OnSale. Remaining seconds are clamped at 0, so an
    /// OnSale bundle past its expiry reports (true, 0) until its state changes.
    /// </summary>
    public (bool, double) GetIsBundleOnSaleAndLeftSeconds(StoreProductEnum product)
    {
        var bundleInfo = GetCoachBundleInfo(product);
        bool onSale = bundleInfo.State == BundleState.OnSale;
        double leftSeconds = 0;
        if (onSale)
        {
            leftSeconds = (bundleInfo.ExpiredTime.ToLocalDateTime() - GameEntity.DateTime.Now).TotalSeconds;
            if (leftSeconds < 0)
            {
                leftSeconds = 0;
            }
        }
        return (onSale, leftSeconds);
    }


    public bool TodayIsReceiveEverydayFreeChest => IsReceived(data.LastReceiveEverydayFreeChestRewardTime);

    /// <summary>
    /// This is a rolling window rather than a calendar-day check. It stays true until RecoverMinute
    /// minutes from the ws_freechest_1 config have passed since the last activity chest receive.
    /// For example, a receive at 09:00 with 120 minutes reads true until 11:00.
    /// </summary>
    public bool IsTodayReceiveActivityDailyChest
    {
        get
        {
            var productCfg = StoreCfgHelper.GetProductCfg<Data_StoreFreeProp>(StoreProductEnum.ws_freechest_1);
            return GameEntity.DateTime.Now < TimeUtils.FromLongTimeStamp(data.LastGainActivityDailyFreeChestTime).AddMinutes(productCfg.RecoverMinute);
        }
    }
    
    /// <summary>
    /// The private setter writes through to the data and raises
    /// Event_Store_SubscriptionWeeklyCard_Change only when the value actually flips, so repeated
    /// subscribe calls fire it once.
    /// </summary>
    public bool IsSubscriptionWeeklyCard
    {
        get { return data.IsSubscriptionWeeklyCard; }
        private set 
        {
            if (value != data.IsSubscriptionWeeklyCard)
            {
                data.IsSubscriptionWeeklyCard = value;
                GameEntity.EventCtrl.TriggerEvent("Event_Store_SubscriptionWeeklyCard_Change");
            }
        }
    }

    public bool TodayIsReceiveWeeklyCardReward => IsReceived(data.LastReceiveWeeklyCardRewardTime);

    /// <summary>
    /// Uses the reversed check: true when the last free token was not gained on today's calendar
    /// day.
    /// </summary>
    public bool CanReceiveDailyFreeToken => IsReceived(data.LastGainActDailyFreeTokenTime, true);

    /// <summary>
    /// A stored time later than now counts as received and returns true in both modes. Otherwise
    /// the calendar day is compared with now, returning the same-day result or, with isReverse, its
    /// negation.
    /// </summary>
    private bool IsReceived(long lastReceiveTime, bool isReverse = false)
    {
        double longTimeStamp = TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
        if (lastReceiveTime > longTimeStamp)
        {
            return true;
        }

        var isSameDay = IsSameDay(TimeUtils.FromLongTimeStamp(lastReceiveTime));
        if (!isReverse)
        {
            return isSameDay;
        }
        else
        {
            return !isSameDay;
        }
    }

    public StoreDataService(StoreData data)
    {
        this.data = data;
    }
    
    /// <summary>
    /// The open-store count, popup counts and Day-cycle purchase counts are cleared on every call.
    /// Week-cycle counts are cleared only when now is at least seven days after the stored Monday,
    /// and the stored Monday then moves to this week's. Example: stored Monday 00:00, called the
    /// next Monday at 08:00, clears the weekly table and stores that day's 00:00.
    /// </summary>
    public void ResetDataBasedOnTime()
    {
        ResetTodayOpenStoreCount();
        ResetAllProductsPopCount();
        ClearPurchasedCountByTimeCycle(TimeCycle.Day);
        var weeklyPackOpenTime = data.EveryWeeklyPackOpenTime.ToLocalDateTime();
        if (GameEntity.DateTime.Now >= weeklyPackOpenTime.AddDays(7))
        {
            ClearPurchasedCountByTimeCycle(TimeCycle.Week);
            RecordWeeklyPackOpenTime();
        }
    }

    private bool IsSameDay(DateTime compareTime)
    {
        return GameEntity.DateTime.Now.IsSameDay(compareTime);
    }

    /// <summary>
    /// Finds Monday of the current week, treating Monday as the first day: Sunday steps back 6
    /// days, and any other day steps back DayOfWeek minus 1 (Wednesday, 3, gives -2). The time of
    /// day is dropped, so the stored value is that Monday's midnight.
    /// </summary>
    public void RecordWeeklyPackOpenTime()
    {
        DateTime time = GameEntity.DateTime.Now;
        DayOfWeek dayOfWeek = time.DayOfWeek;
        int value = 0;
        if (dayOfWeek == DayOfWeek.Sunday)
        {
            value = -6;
        }
        else
        {
            value = -((int)dayOfWeek - 1);
        }

        DateTime monday = time.AddDays(value);
        data.EveryWeeklyPackOpenTime = new DateTime(monday.Year, monday.Month, monday.Day).ToTimeStramp();
    }

    public long GetLastFreeTokenTime()
    {
        return data.LastGainActDailyFreeTokenTime;
    }

    /// <summary>
    /// After this, CanReceiveDailyFreeToken stays false for the rest of the calendar day.
    /// </summary>
    public void RecordDailyFreeTokenTime()
    {
        data.LastGainActDailyFreeTokenTime = (long) TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
    }

    //GM命令
    public void GMResetFreeTokenTime()
    {
        data.LastGainActDailyFreeTokenTime = 0;
    }

    public DateTime GetFirstPurchaseTime()
    {
        return data.FirstPurchaseTime.ToLocalDateTime();
    }
    
    /// <summary>
    /// Converts to UTC before stamping; the getter converts back with ToLocalDateTime.
    /// </summary>
    public void SetFirstPurchaseTime(DateTime time)
    {
        data.FirstPurchaseTime = time.ToUniversalTime().ToTimeStramp();
    }

    //是否恢复过购买,仅ios有效
    public bool HasRestoredPurchase()
    {
        return data.HasRestoredPurchase;
    }

    public void SetRestoredPurchase()
    {
        data.HasRestoredPurchase = true;
    }

    /// <summary>
    /// Each purchase is recorded twice: in the lifetime table and in every time-cycle table, which
    /// the daily and weekly resets clear separately.
    /// </summary>
    public void AddPurchasedCount(StoreProductEnum product,int count = 1)
    {
        AddPurchaseCount(product,count);
        AddPurchaseCountByTimeCycle(product,count);
    }

    private void AddPurchaseCount(StoreProductEnum productEnum,int count = 1)
    {
        int product = (int)productEnum;
        if (data.PurchasedCountDic.Dic.ContainsKey(product))
        {
            data.PurchasedCountDic.Dic[product] += count;
        }
        else
        {
            data.PurchasedCountDic.Dic.Add(product,count);
        }
    }

    private void AddPurchaseCountByTimeCycle(StoreProductEnum productEnum, int count = 1)
    {
        int product = (int) productEnum;
        // Iterates every TimeCycle value, None included, and creates a cycle's table on first use.
        // The None bucket is filled too, although GetPurchasedCount with None reads the lifetime
        // table instead.
        foreach (TimeCycle eachEnum in Enum.GetValues(typeof(TimeCycle)))
        {
            var dicPurchasedTime = data.PurchasedCountDicTimeCycle.GetOrAdd((int)eachEnum).Dic;
            if (!dicPurchasedTime.ContainsKey(product))
            {
                dicPurchasedTime.Add(product,0);
            }

            dicPurchasedTime[product] += count;
        }
    }

    /// <summary>
    /// isActivity picks which timestamp is written: the daily chest read by
    /// TodayIsReceiveEverydayFreeChest, or the activity chest read by
    /// IsTodayReceiveActivityDailyChest.
    /// </summary>
    public void ReceiveEverydayFreeChest(bool isActivity = false)
    {
        if(!isActivity)
            data.LastReceiveEverydayFreeChestRewardTime = (long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
        else
            data.LastGainActivityDailyFreeChestTime = (long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
    }

    public int TotalPurchasedCount
    {
        get
        {
            var total = 0;
            foreach (var kv in data.PurchasedCountDic.Dic)
            {
                total += kv.Value;
            }

            return total;
        }
    }

    /// <summary>
    /// Counts only products that StoreCfgHelper reports as cash products. It reads the lifetime
    /// table, so cycle resets do not lower it.
    /// </summary>
    public int TotalCashPurchasedCount
    {
        get
        {
            var total = 0;
            foreach (var kv in data.PurchasedCountDic.Dic)
            {
                StoreProductEnum product = (StoreProductEnum) kv.Key;
                if (StoreCfgHelper.IsCashProduct(product))
                {
                    total += kv.Value;
                }
            }

            return total;
        }
    }
    
    /// <summary>
    /// None goes to the lifetime counter; any other cycle reads that cycle's table and returns 0 if
    /// the table or the product is missing.
    /// </summary>
    public int GetPurchasedCount(StoreProductEnum product, TimeCycle timeCycle = TimeCycle.None)
    {
        if (timeCycle == TimeCycle.None)
        {
            return GetProductPurchasedCount(product);
        }
        else
        {
            return GetProductPurchasedCountByTimeCycle(product,timeCycle);
        }
    }

    private int GetProductPurchasedCount(StoreProductEnum productEnum)
    {
        int product = (int)productEnum;
        if (data.PurchasedCountDic.Dic.TryGetValue(product,out var value))
        {
            return value;
        }
        return 0;
    }
    
    private int GetProductPurchasedCountByTimeCycle(StoreProductEnum productEnum,TimeCycle timeCycle = TimeCycle.None)
    {
        int product = (int) productEnum;
        if (data.PurchasedCountDicTimeCycle.TryGetValue((int)timeCycle,out var dicPurchasedTime)
            && dicPurchasedTime.Dic.ContainsKey(product))
        {
            return dicPurchasedTime.Dic[product];
        }
        return 0;
    }

    /// <summary>
    /// A product with no recorded receive time is always receivable. Otherwise it becomes
    /// receivable once RecoverMinute minutes from its free-prop config have passed; a receive at
    /// 10:00 with 30 minutes reads true from 10:30. ws_activity_freetokens also returns false while
    /// today's ad count has reached the current activity scene's limit.
    /// </summary>
    public bool IsCanReceiveFreeProduct(StoreProductEnum productEnum)
    {
        int product = (int)productEnum;
        if (data.NonePurchaseProductDataDic.TryGetValue(product, out var timestamp))
        {
            var productCfg = StoreCfgHelper.GetProductCfg<Data_StoreFreeProp>(productEnum);
            if (productEnum == StoreProductEnum.ws_activity_freetokens)
            {
                var adTimes = TodayFreePropADTimes;
                var uplimit = ActivityTerrainCfgHelper.GetStoreFreePropADUplimit(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
                if(adTimes >= uplimit)
                    return false;
                return GameEntity.DateTime.Now >= timestamp.ToLocalDateTime().AddMinutes(productCfg.RecoverMinute);
            }
            return GameEntity.DateTime.Now >= timestamp.ToLocalDateTime().AddMinutes(productCfg.RecoverMinute);
        }
        return true;
    }

    /// <summary>
    /// Gives the time left until the next free receive, which goes negative once recovery has
    /// passed, so zero or less means ready. When the free-token product has hit its ad limit, the
    /// countdown runs to midnight after the receive date instead (received 15:00, so until 00:00
    /// next day). A missing record or config gives zero.
    /// </summary>
    public TimeSpan GetFreeProductRecoverCountDownTime(StoreProductEnum productEnum)
    {
        int product = (int)productEnum;
        if (data.NonePurchaseProductDataDic.TryGetValue(product, out var timestamp))
        {
            if (productEnum == StoreProductEnum.ws_activity_freetokens)
            {
                var adTimes = TodayFreePropADTimes;
                var uplimit = ActivityTerrainCfgHelper.GetStoreFreePropADUplimit(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
                if (adTimes >= uplimit)
                {
                    return timestamp.ToLocalDateTime().Date.AddDays(1) - GameEntity.DateTime.Now;
                }
            }
            var productCfg = StoreCfgHelper.GetProductCfg<Data_StoreFreeProp>(productEnum);
            if (productCfg == null)
            {
                return TimeSpan.Zero;
            }
            return timestamp.ToLocalDateTime().AddMinutes(productCfg.RecoverMinute) - GameEntity.DateTime.Now;
        }

        return TimeSpan.Zero;
    }

    /// <summary>
    /// Overwrites any earlier receive time, which restarts the recovery window from now.
    /// </summary>
    public void RecordNonePurchaseProductReceiveTime(StoreProductEnum productEnum)
    {
        int product = (int)productEnum;
        if (data.NonePurchaseProductDataDic.ContainsKey(product))
        {
            data.NonePurchaseProductDataDic[product] = GameEntity.DateTime.Now.ToTimeStramp();
        }
        else
        {
            data.NonePurchaseProductDataDic.Add(product,GameEntity.DateTime.Now.ToTimeStramp());
        }
    }

    /// <summary>
    /// Removing the record, rather than zeroing it, makes IsCanReceiveFreeProduct return true for
    /// that product again.
    /// </summary>
    public void ResetActTerrrainNonePurchaseProduct(StoreProductEnum e)
    {
        int product = (int)e;
        if (data.NonePurchaseProductDataDic.ContainsKey(product))
        {
            data.NonePurchaseProductDataDic.Remove(product);
        }
    }

    /// <summary>
    /// The end time becomes now plus the configured minutes, which replaces any remaining buff time
    /// instead of adding to it.
    /// </summary>
    public void OpenDoubleRevenuePayInDiamond()
    {
        var buffMinutes = NormalCfgHelper.GetDoubleRevenuePayInDiamondDurationMinutes();
        DateTime now = GameEntity.DateTime.Now;
        DateTime targetTime = now.AddMinutes(buffMinutes);
        data.DoubleRevenuePayInDiamondEndTime = (long) TimeUtils.GetLongTimeStamp(targetTime);
    }

    /// <summary>
    /// Removes the product from each time-cycle table only; the lifetime count is kept.
    /// </summary>
    public void ClearPurchasedCountByProduct(StoreProductEnum product)
    {
        int productId = (int)product;
        foreach (var dicPurchasedTime in data.PurchasedCountDicTimeCycle.Values)
        {
            dicPurchasedTime.Dic.Remove(productId);
        }
    }

    /// <summary>
    /// A cycle whose table was never created is left alone.
    /// </summary>
    public void ClearPurchasedCountByTimeCycle(TimeCycle timeCycle)
    {
        if (data.PurchasedCountDicTimeCycle.TryGetValue((int)timeCycle,out var dicPurchasedTime))
        {
            dicPurchasedTime.Dic.Clear();
        }
    }

    /// <summary>
    /// EverydayPack counts down to the next local midnight. Any other sub-page counts down to seven
    /// days after the stored weekly Monday, which is negative if ResetDataBasedOnTime has not yet
    /// moved that Monday forward.
    /// </summary>
    public TimeSpan GetRepetitionOnSalePackCountDown(StoreSubPageEnum subPage)
    {
        DateTime now = GameEntity.DateTime.Now;
        if (subPage == StoreSubPageEnum.EverydayPack)
        {
            return new DateTime(now.Year,now.Month,now.Day).AddDays(1) - now;
        }
        else
        {
            return data.EveryWeeklyPackOpenTime.ToLocalDateTime().AddDays(7) - now;
        }
    }

    public bool HasBuyProduct(StoreProductEnum product,TimeCycle timeCycle = TimeCycle.None)
    {
        return GetPurchasedCount(product,timeCycle) > 0;
    }
    
    /// <summary>
    /// Purchases are kept per stage number; RecordHelmentPurchaseStage skips a stage already
    /// listed, so the list holds no duplicates.
    /// </summary>
    public bool HasBuyHelmentPack(int stage)
    {
        return data.BoughtHelmentPackStage.Contains(stage);
    }

    public void RecordHelmentPurchaseStage(int stage)
    {
        if (!data.BoughtHelmentPackStage.Contains(stage))
        {
            data.BoughtHelmentPackStage.Add(stage);
        }
    }

    /// <summary>
    /// Maps each special pack to its ownership check. The revenue packs read their own flags, both
    /// card products share the weekly-card subscription flag, and ws_manager_all asks whether every
    /// coach is owned. Any other product logs an error and returns false.
    /// </summary>
    public bool IsPurchaseSpecialPack(StoreProductEnum productId)
    {
        switch (productId)
        {
            case StoreProductEnum.ws_forever_double_revenue_1:
                return data.IsPurchaseForeverDoubleRevenuePack;
            case StoreProductEnum.ws_quadruple_revenue_1:
                return data.IsPurchaseQuadrupleRevenuePack;
            case StoreProductEnum.ws_weeklycard_2:
            case StoreProductEnum.ws_monthlycard_3:
                return data.IsSubscriptionWeeklyCard;
            case StoreProductEnum.ws_manager_all:
                return GameEntity.Coach.IsGetAllCoach();
            case StoreProductEnum.ws_manager_1:
            case StoreProductEnum.ws_manager_2:
            case StoreProductEnum.ws_manager_3:
                {
                    // 教练直接礼包，检查第一个教练是否已经解锁
                    var cfg = StoreCfgHelper.GetProductCfg<Data_StoreSpecialPack>(productId);
                    // A missing config or an empty reward list counts as not owned.
                    if (cfg == null || cfg.ImmediatelyGetRewardsId.Length == 0)
                    {
                        return false;
                    }
                    return GameEntity.DataCtrl.Coach.HaveCoachByCoachId(cfg.ImmediatelyGetRewardsId[0]);
                }
            default:
                Debug.LogError($"优惠礼包中没有该类型:{productId}，检查是否配置错误或函数调用错误");
                return false;
        }
    }

    public void PurchaseForeverDoubleRevenuePack()
    {
        data.IsPurchaseForeverDoubleRevenuePack = true;
    }

    public void PurchaseQuadrupleRevenuePack()
    {
        data.IsPurchaseQuadrupleRevenuePack = true;
    }

    /// <summary>
    /// Sets the flag through the property, so the change event fires if the flag was off.
    /// </summary>
    public void SubscriptionWeeklyCard(DateTime endTime)
    {
        IsSubscriptionWeeklyCard = true;
        data.WeeklyCardEndTime = endTime.ToTimeStramp();
    }

    /// <summary>
    /// Clears the flag, raising the event if it was set, and resets both the last-reward time and
    /// the end time to DateTime.MinValue.
    /// </summary>
    public void WeeklyCardPastDue()
    {
        IsSubscriptionWeeklyCard = false;
        data.LastReceiveWeeklyCardRewardTime = (long)TimeUtils.GetLongTimeStamp(DateTime.MinValue);
        data.WeeklyCardEndTime = DateTime.MinValue.ToTimeStramp();
    }
    public void ReceiveWeeklyCardReward()
    {
        data.LastReceiveWeeklyCardRewardTime = (long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
    }

    public DateTime GetWeeklyCardEndTime()
    {
        return data.WeeklyCardEndTime.ToLocalDateTime();
    }

    /// <summary>
    /// Multiplies the owned boosts: quadruple pack 4, forever double 2, active diamond buff 2. All
    /// three give 4*2*2 = 16; none gives 1.
    /// </summary>
    public double GetRevenueMultiple()
    {
        double multiple = 1;
        if (data.IsPurchaseQuadrupleRevenuePack)
        {
            multiple *= 4;
        }

        if (data.IsPurchaseForeverDoubleRevenuePack)
        {
            multiple *= 2;
        }

        if (IsHaveDoubleRevenuePayInDiamond())
        {
            multiple *= 2;
        }
        
        return multiple;
    }

    /// <summary>
    /// These per-source getters return 0, not 1, when the source is absent, so their results cannot
    /// be multiplied together as factors.
    /// </summary>
    public double GetQuadrupleRevenueMultiple()
    {
        if (data.IsPurchaseQuadrupleRevenuePack)
        {
            return 4;
        }
        return 0;
    }
    public double GetForeverDoubleRevenueMultiple()
    {
        if (data.IsPurchaseForeverDoubleRevenuePack)
        {
            return 2;
        }
        return 0;
    }
    public double GetDoubleRevenuePayInDiamondMultiple()
    {
        if (IsHaveDoubleRevenuePayInDiamond())
        {
            return 2;
        }
        return 0;
    }

    public long GetDoubleRevenuePayInDiamondEndTimeStamp()
    {
        return data.DoubleRevenuePayInDiamondEndTime;
    }

    /// <summary>
    /// The buff is active while the stored end timestamp is strictly later than now.
    /// </summary>
    public bool IsHaveDoubleRevenuePayInDiamond()
    {
        return GetDoubleRevenuePayInDiamondEndTimeStamp() > TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
    }

    /// <summary>
    /// Returns (false, null) when the product has no discount entry.
    /// </summary>
    public (bool,ProductDiscountInfo) GetProductDiscountInfo(StoreProductEnum productEnum)
    {
        var product = (int)productEnum;
        if (data.ProductDiscountDic.ContainsKey(product))
        {
            return (true, data.ProductDiscountDic[product]);
        }

        return (false,null);
    }

    public List<StoreProductEnum> GetAllDiscountProducts()
    {
        var lst = new List<StoreProductEnum>();
        foreach (var product in data.ProductDiscountDic.Keys)
        {
            lst.Add((StoreProductEnum)product);
        }

        return lst;
    }

    /// <summary>
    /// A product that is already discounted keeps its original window. Otherwise the window runs
    /// from now for discountDurationDay days; 3 days from a Monday at 10:00 ends Thursday at 10:00.
    /// </summary>
    public void AddProductDiscountInfo(StoreProductEnum productEnum,int discountDurationDay)
    {
        var product = (int)productEnum;
        if (data.ProductDiscountDic.ContainsKey(product))
        {
            Debug.Log($"{product}已经在打折了！");
            return;
        }
        var now = GameEntity.DateTime.Now;
        var next = now.AddDays(discountDurationDay);
        data.ProductDiscountDic.Add(product,new ProductDiscountInfo { StartTime = now.ToTimeStramp(), EndTime = next.ToTimeStramp() });
    }

    /// <summary>
    /// A product with no entry is ignored.
    /// </summary>
    public void RemoveProductDiscountInfo(StoreProductEnum productEnum)
    {
        var product = (int)productEnum;
        if (data.ProductDiscountDic.ContainsKey(product))
        {
            data.ProductDiscountDic.Remove(product);
        }
        else
        {
            return;
        }
    }

    public int GetDiscountingProductCount()
    {
        return data.ProductDiscountDic.Count;
    }

    public void AddPayDollarCount(double dollarCount)
    {
        data.TotalPayDollar += dollarCount;
    }

    public double GetTotalPayDollar()
    {
        return data.TotalPayDollar;
    }

    public bool IsPlayerHasPay()
    {
        return GetTotalPayDollar() > 0;
    }

    /// <summary>
    /// Ads are off after a permanent purchase, or while a subscription's expiry is still in the
    /// future.
    /// </summary>
    public bool IsNoAd => IsNoAdForever || IsNoAdSubscribe;
    public bool IsNoAdForever => data.NoAdsData.IsNoAdForever;
    public bool IsNoAdSubscribe => NoAdExpireDate > GameEntity.DateTime.Now;
    public void SetNoAdForever( bool isNoAd)
    {
        data.NoAdsData.IsNoAdForever = isNoAd;
    }

    public void SetNoAdExpireDate(DateTime noAdExpireDate)
    {
        data.NoAdsData.NoAdExpireDate = noAdExpireDate.ToTimeStramp();
    }

    public DateTime NoAdExpireDate => data.NoAdsData.NoAdExpireDate.ToLocalDateTime();

    public bool NoAdHasDiscount => data.NoAdsData.NoAdHasDiscount;

    public void NoAdDiscount()
    {
        data.NoAdsData.NoAdHasDiscount = true;
    }

    public int TodayOpenStoreCount => data.TodayOpenStoreCount;

    public void AddTodayOpenStoreCount()
    {
        data.TodayOpenStoreCount++;
    }

    public void ResetTodayOpenStoreCount()
    {
        data.TodayOpenStoreCount = 0;
    }

    /// <summary>
    /// Reading a missing product returns 0 and does not create an entry.
    /// </summary>
    public int GetPushPackPopCount(StoreProductEnum productKey)
    {
        if (data.PushPackPopInfoDic.ContainsKey((int)productKey))
        {
            return data.PushPackPopInfoDic[(int)productKey].HasPopCount;
        }

        return 0;
    }
    
    /// <summary>
    /// The pop record is created on the first pop, and SetPushPackCountDownStartTime only takes
    /// effect once it exists.
    /// </summary>
    public void AddPushPackPopCount(StoreProductEnum productKey)
    {
        if (!data.PushPackPopInfoDic.ContainsKey((int)productKey))
        {
            data.PushPackPopInfoDic.Add((int)productKey, new PushPackPopInfo());
        }

        data.PushPackPopInfoDic[(int)productKey].HasPopCount++;
    }


    public void ResetPushPackPopCount(StoreProductEnum productKey)
    {
        if (!data.PushPackPopInfoDic.ContainsKey((int) productKey))
        {
            return;
        }

        data.PushPackPopInfoDic[(int)productKey].HasPopCount = 0;
    }
    

    /// <summary>
    /// Does nothing for a product that has never popped.
    /// </summary>
    public void SetPushPackCountDownStartTime(StoreProductEnum productKey)
    {
        if (!data.PushPackPopInfoDic.ContainsKey((int) productKey))
        {
            return;
        }

        data.PushPackPopInfoDic[(int)productKey].CDStartTime = (long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
    }
    
    /// <summary>
    /// A product without a record returns default(DateTime).
    /// </summary>
    public DateTime GetPushPackCountDownStartTime(StoreProductEnum productKey)
    {
        if (data.PushPackPopInfoDic.ContainsKey((int) productKey))
        {
            return (TimeUtils.FromLongTimeStamp(data.PushPackPopInfoDic[(int) productKey].CDStartTime));
        }
        return new DateTime();
    }

    /// <summary>
    /// Returns true as soon as any configured push pack has reached its pop limit.
    /// </summary>
    public bool IsHavePushPackPopCountArriveLimit()
    {
        foreach (var defineItem in StoreCfgHelper.GetAllPushPackCfg())
        {
            if (IsPushPackPopCountArriveLimite(defineItem.Key))
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// An unconfigured product never counts as at the limit; otherwise a pop count at or above
    /// PopLimit does.
    /// </summary>
    public bool IsPushPackPopCountArriveLimite(StoreProductEnum productKey)
    {
        var storePushPackDefine = StoreCfgHelper.GetPushPackCfg(productKey);
        if (storePushPackDefine == null)
        {
            return false;
        }

        return GetPushPackPopCount(productKey) >= storePushPackDefine.PopLimit;
    }

    /// <summary>
    /// Clears both activity free timestamps. Then, for each of the chest and draw-coin pay-tag
    /// arrays that has exactly four entries, it maps the last entry to a product and removes that
    /// product's free-receive record so it can be received again.
    /// </summary>
    public void ClearActivityTerrainData(int actTerrainId)
    {
        //清空免费代币宝箱的领取时间
        data.LastGainActivityDailyFreeChestTime = 0;
        data.LastGainActDailyFreeTokenTime = 0;
        var storeChestPayTag = ActivityTerrainCfgHelper.GetActivityTerrainCfg(actTerrainId).StoreChestPayTag;
        if (storeChestPayTag != null && storeChestPayTag.Length == 4)
        {
            var productEnum = StoreCfgHelper.GetProductEnumByPaytag(storeChestPayTag[storeChestPayTag.Length - 1]);
            ResetActTerrrainNonePurchaseProduct(productEnum);
        }
        var storeDrawCoinPropPayTag = ActivityTerrainCfgHelper.GetActivityTerrainCfg(actTerrainId).StoreDrawCoinPropPayTag;
        if (storeDrawCoinPropPayTag != null && storeDrawCoinPropPayTag.Length == 4)
        {
            var productEnum = StoreCfgHelper.GetProductEnumByPaytag(storeDrawCoinPropPayTag[storeDrawCoinPropPayTag.Length - 1]);
            ResetActTerrrainNonePurchaseProduct(productEnum);
        }
    }

    /// <summary>
    /// Today's watched-ad count; it caps ws_activity_freetokens in IsCanReceiveFreeProduct and in
    /// the recovery countdown.
    /// </summary>
    public int TodayFreePropADTimes => data.TodayWatchFreeTokenADTimes;
    public void AddTodayFreePropADTimes()
    {
        data.TodayWatchFreeTokenADTimes++;
    }

    public void ResetTodayFreePropADTimes()
    {
        data.TodayWatchFreeTokenADTimes = 0;
    }

    public bool IsPurchaseNewPlayerPack
    {
        get 
        {
            return data.IsPurchaseNewPlayerPack;
        }
        
        // Writes only when the value changes, and unlike IsSubscriptionWeeklyCard raises no event.
        set
        {
            if (value != data.IsPurchaseNewPlayerPack)
            {
                data.IsPurchaseNewPlayerPack = value;
            }
        }
    }
    
    public DateTime NewPlayerPackStartTime
    {
        get { return data.NewPlayerPackStartTime.ToLocalDateTime(); }
        set
        {
            data.NewPlayerPackStartTime = value.ToTimeStramp();
        }
    }

    public int BlackFridayFreeTicketTimes => data.BlackFridayData.GetFreeTicketCount;

    /// <summary>
    /// A null stored timestamp reads as DateTime.MinValue.
    /// </summary>
    public DateTime LastGetFreeTicketTime => data.BlackFridayData.LastGetFreeTicketTime?.ToLocalDateTime() ??
                                             DateTime.MinValue;
    /// <summary>
    /// Stamps with GameEntity.DateTimeServer rather than GameEntity.DateTime, which the rest of
    /// this class uses.
    /// </summary>
    public void AddBlackFridayFreeTicketTimes()
    {
        data.BlackFridayData.GetFreeTicketCount++;
        data.BlackFridayData.LastGetFreeTicketTime = GameEntity.DateTimeServer.Now.ToTimeStramp();
    }


    /// <summary>
    /// A change in either the activity id or the session id wipes the free-ticket count, its time
    /// and all per-paytag purchase counts; matching ids leave everything untouched.
    /// </summary>
    public void TryResetBlackFridayData(int activityID, int sessionID)
    {
        if (data.BlackFridayData.ActivityID != activityID ||
            data.BlackFridayData.SessionID != sessionID)
        {
            data.BlackFridayData.ActivityID = activityID;
            data.BlackFridayData.SessionID = sessionID;
            data.BlackFridayData.LastGetFreeTicketTime = DateTime.MinValue.ToTimeStramp();
            data.BlackFridayData.GetFreeTicketCount = 0;
            data.BlackFridayData.PurchaseCountDic.Clear();
        }
    }

    /// <summary>
    /// Purchase counts are keyed by the product's pay tag, not by its enum value.
    /// </summary>
    public int GetBlackFridayLimitCount(StoreProductEnum productEnum)
    {
        var paytag = StoreCfgHelper.GetProductPaytagByEnum(productEnum);
        if (data.BlackFridayData.PurchaseCountDic.TryGetValue(paytag, out var count))
        {
            return count;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The first purchase stores 1; later ones increment.
    /// </summary>
    public void RecordBlackFridayPurchaseTime(StoreProductEnum productEnum)
    {
        var paytag = StoreCfgHelper.GetProductPaytagByEnum(productEnum);
        if (!data.BlackFridayData.PurchaseCountDic.ContainsKey(paytag))
        {
            data.BlackFridayData.PurchaseCountDic.Add(paytag, 1);
        }
        else
        {
            data.BlackFridayData.PurchaseCountDic[paytag]++;
        }
    }
    #region ChannelPay

    public Dortario.PB.ChannelPayData ChannelPayData => data.ChannelPayData;

    public int WebPayTimesThisWeek
    {
        get => data.ChannelPayData.WebPayTimesThisWeek;
        set => data.ChannelPayData.WebPayTimesThisWeek = value;
    }

    /// <summary>
    /// 重置每周相关数据，包括支付次数和奖励领取情况
    /// </summary>
    public void ResetChannelPayWeeklyData()
    {
        data.ChannelPayData.WebPayTimesThisWeek = 0;
        data.ChannelPayData.RewardGetList.Clear();
    }

    /// <summary>
    /// 判断某个支付次数的奖励是否已经领取
    /// </summary>
    /// <param name="webPayTimes"></param>
    /// <returns></returns>
    public bool IsChannelPayRewardGet(int webPayTimes)
    {
        return data.ChannelPayData.RewardGetList.Contains(webPayTimes);
    }

    /// <summary>
    /// 记录某个支付次数的奖励已经领取
    /// </summary>
    /// <param name="webPayTimes"></param>
    public void AddChannelPayRewardGet(int webPayTimes)
    {
        // Appends without a duplicate check; IsChannelPayRewardGet only tests membership.
        data.ChannelPayData.RewardGetList.Add(webPayTimes);
    }

    #endregion
}
