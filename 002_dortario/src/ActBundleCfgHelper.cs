/*
 * Indexes activity bundle config rows so callers can look up a bundle, its group and the global
 * limits, and decides whether a bundle may go on sale. Init must run before any other call: it
 * fills the bundle, group and check-type dictionaries and the const row, and wraps each bundle row
 * in a Data_ActBundleCfg with its trigger conditions. The sale decision combines live state from
 * GameEntity.DataCtrl.ActBundle and GameEntity.ActBundle with the configured limits, and
 * Data_ActBundleCfg.Check has GameEntity.ActBundle evaluate each trigger condition.
 */
using System.Collections.Generic;
using System.Linq;

public static class ActBundleCfgHelper
{
    private static Dictionary<int, Data_ActBundle_BundleGroup> m_BundleGroupCfgs = new Dictionary<int, Data_ActBundle_BundleGroup>();

    /// <summary>
    /// Maps a group id to the ids of the bundles in that group, built in Init.
    /// </summary>
    private static Dictionary<int, HashSet<int>> m_ActGroupCfgs = new Dictionary<int, HashSet<int>>();
    
    private static Dictionary<int, Data_ActBundleCfg> m_BundleCfgs = new Dictionary<int, Data_ActBundleCfg>();

    /// <summary>
    /// Maps a terrain id to the ids of the bundles placed on it; GetAllBundleIds reads it with the
    /// current activity scene.
    /// </summary>
    private static Dictionary<int, HashSet<int>> m_BundleIdInTerrainDic = new Dictionary<int, HashSet<int>>();
    
    private static Dictionary<ActBundleCheckType, Data_ActBundle_CheckType> m_CheckTypeCfgs = new Dictionary<ActBundleCheckType, Data_ActBundle_CheckType>();

    private static Data_ActBundle_Const m_ConstCfg;

    public static void Init(Data_ActBundle_Const[] consts, Data_ActBundle_BundleGroup[] groups, Data_ActBundle_Bundle[] bundles, Data_ActBundle_CheckType[] checkTypes)
    {
        // Only the first const row is used, and an empty array throws here.
        m_ConstCfg = consts[0];
        foreach (var item in groups)
        {
            m_BundleGroupCfgs.Add(item.GroupId, item);
        }
        foreach (var item in bundles)
        {
            Data_ActBundleCfg cfg = new Data_ActBundleCfg();
            cfg.baseCfg = item;
            // Fills the wrapper's condition dictionary from the row's TriggerCondition so that
            // Check can evaluate it later.
            cfg.m_TriggerConditionDic.AddConditions(item.TriggerCondition);
            // A repeated BundleId makes Dictionary.Add throw and stops Init part way through; the
            // same holds for repeated group ids and check types.
            m_BundleCfgs.Add(item.BundleId, cfg);
            m_ActGroupCfgs.GetOrAdd(item.GroupId).Add(item.BundleId);
            m_BundleIdInTerrainDic.GetOrAdd(item.TerrainId).Add(item.BundleId);
        }
        foreach (var item in checkTypes)
        {
            m_CheckTypeCfgs.Add(item.CheckType, item);
        }
    }
    
    public static HashSet<int> GetAllBundleIds()
    {
        int activityScene = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
        if (m_BundleIdInTerrainDic.ContainsKey(activityScene))
        {
            // Returns the stored set itself, so a caller that changes it changes the index. A
            // scene with no bundles gets a fresh empty set.
            return m_BundleIdInTerrainDic[activityScene];
        }
        else
        {
            return new HashSet<int>();
        }
    }
    
    public static Data_ActBundleCfg GetBundleCfgByBundleId(int bundleId)
    {
        // A missing id logs an error and returns null. GetBundleGroupId and GetBundleStoreProduct
        // turn that null into 0 and StoreProductEnum.none.
        if (!m_BundleCfgs.ContainsKey(bundleId))
        {
            UnityEngine.Debug.LogError($"不存在BundleId为{bundleId}的礼包数据");
            return null;
        }
        return m_BundleCfgs[bundleId];
    }

    public static int GetBundleGroupId(int bundleId)
    {
        Data_ActBundleCfg bundleCfg = GetBundleCfgByBundleId(bundleId);
        if (bundleCfg == null)
        {
            return 0;
        }
        return bundleCfg.baseCfg.GroupId;
    }
    
    public static int GetBundlePriority(int bundleId)
    {
        return GetBundleCfgByBundleId(bundleId).baseCfg.Priority;
    }
    
    public static BaseRewardItem[] GetBundleRewards(int bundleId)
    {
        Data_ActBundleCfg cfg = GetBundleCfgByBundleId(bundleId);
        List<BaseRewardItem> propList = new List<BaseRewardItem>();
        // The rewards are built from the parallel PropIds and PropNums columns, then copied
        // through a list into a new array.
        BaseRewardItem[] props = BaseRewardItem.CreateByRewardIds(cfg.baseCfg.PropIds, cfg.baseCfg.PropNums);
        propList.AddRange(props);
        return propList.ToArray();
    }

    /// <summary>
    /// 是否超过礼包购买上限
    /// </summary>
    public static bool IsActBundleOverPurchaseLimit(int bundleId)
    {
        int nowCount = GameEntity.DataCtrl.ActBundle.GetBundlePurchaseCount(bundleId);
        int totalCount = GetBundleCfgByBundleId(bundleId).baseCfg.PurchaseLimit;
        // A negative PurchaseLimit means unlimited. With a limit of 3, two purchases give false
        // and three give true.
        if (totalCount < 0)
        {
            return false;
        }
        return nowCount >= totalCount;
    }
    
    public static StoreProductEnum GetBundleStoreProduct(int bundleId)
    {
        Data_ActBundleCfg cfg = GetBundleCfgByBundleId(bundleId);
        if (cfg == null)
        {
            return StoreProductEnum.none;
        }
        return StoreCfgHelper.GetProductEnumByPaytag(cfg.baseCfg.PayTag);
    }

    /// <summary>
    /// 是否是可以弹出的
    /// </summary>
    public static bool IsCanPopUp(int bundleId)
    {
        return GetBundleCfgByBundleId(bundleId).baseCfg.CanPopUp;
    }

    public static Data_ActBundle_BundleGroup GetBundleGroupCfgByGroupId(int bundleGroupId)
    {
        if (!m_BundleGroupCfgs.ContainsKey(bundleGroupId))
        {
            UnityEngine.Debug.LogError($"不存在BundleGroupId为{bundleGroupId}的礼包组数据");
            return null;
        }
        return m_BundleGroupCfgs[bundleGroupId];
    }

    public static int GetBundleGroupSellLimit(int bundleGroupId)
    {
        Data_ActBundle_BundleGroup cfg = GetBundleGroupCfgByGroupId(bundleGroupId);
        if (cfg == null)
        {
            // -1 stands for a missing group. The over-limit checks compare count >= limit, so a
            // missing group reads as over its limit for any count of zero or more.
            return -1;
        }
        return cfg.SellLimit;
    }

    /// <summary>
    /// 获取礼包组的日触发上限
    /// </summary>
    public static int GetBundleGroupDailyTriggerLimit(int bundleGroupId)
    {
        Data_ActBundle_BundleGroup cfg = GetBundleGroupCfgByGroupId(bundleGroupId);
        if (cfg == null)
        {
            return -1;
        }
        return cfg.DailyTriggerLimit;
    }
    
    /// <summary>
    /// 活动礼包全部检测点类型
    /// </summary>
    public static ActBundleCheckType[] GetAllCheckTypes()
    {
        var keyCollection = m_CheckTypeCfgs.Keys;
        return keyCollection.ToArray();
    }

    public static int GetTotalSellLimit()
    {
        return m_ConstCfg.TotalSellLimit;
    }
    
    /// <summary>
    /// 获取礼包日全部触发上限
    /// </summary>
    public static int GetTotalDailyTriggerLimit()
    {
        return m_ConstCfg.TotalDailyTriggerLimit;
    }

    /// <summary>
    /// 礼包是否可以售卖
    /// </summary>
    public static bool IsBunldeCanSell(int bundleId)
    {
        // A bundle is refused if it was already sold, is on sale now, or is waiting to be sold.
        // Only after that are the group's daily trigger limit and the bundle's own trigger
        // conditions checked.
        if (GameEntity.DataCtrl.ActBundle.HasInSelledList(bundleId))
        {
            return false;
        }
        if (GameEntity.DataCtrl.ActBundle.IsBundleOnSale(bundleId))
        {
            return false;
        }
        if (GameEntity.ActBundle.IsWaitSellBundlesContains(bundleId))
        {
            return false;
        }
        Data_ActBundleCfg cfg = GetBundleCfgByBundleId(bundleId);
        if (!IsAnyBundleCanSellWithGroup(cfg.baseCfg.GroupId))
        {
            return false;
        }
        return cfg.Check();
    }
    
    /// <summary>
    /// 是否存在其他礼包可以售卖
    /// 不存在等价于触发行为完成
    /// </summary>
    public static bool IsAnyBundleCanSell()
    {
        // Only the total daily trigger count against TotalDailyTriggerLimit decides this. With a
        // limit of 5, the fifth trigger today makes it false.
        if (IsTotalTriggerCountOverLimit())
        {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// 售卖中的礼包数是否超上限
    /// </summary>
    private static bool IsTotalSellingCountOverLimit()
    {
        int sellingCount = GameEntity.DataCtrl.ActBundle.GetSellingBundleCount();
        int limitCount = GetTotalSellLimit();
        // Reaching the limit already counts as over: 3 selling bundles with a TotalSellLimit of 3
        // gives true.
        return sellingCount >= limitCount;
    }

    /// <summary>
    /// 今日触发的礼包数是否超上限
    /// </summary>
    private static bool IsTotalTriggerCountOverLimit()
    {
        int triggerCount = GameEntity.DataCtrl.ActBundle.GetTodayTriggerCount();
        int limitCount = GetTotalDailyTriggerLimit();
        return triggerCount >= limitCount;
    }

    /// <summary>
    /// 给定礼包组编号，是否存在其他礼包可以售卖
    /// </summary>
    public static bool IsAnyBundleCanSellWithGroup(int bundleGroupId)
    {
        if (IsGroupTriggerCountOverLimit(bundleGroupId))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 给定礼包组编号，该礼包组售卖中的礼包数是否超上限
    /// </summary>
    public static bool IsGroupSellingCountOverLimit(int bundleGroupId)
    {
        int sellingCount = GameEntity.DataCtrl.ActBundle.GetGroupSellingBundleCount(bundleGroupId);
        int limitCount = GetBundleGroupSellLimit(bundleGroupId);
        // Compares against the group's SellLimit, and reaching it counts as over.
        return sellingCount >= limitCount;
    }

    /// <summary>
    /// 给定礼包组编号，该礼包组触发的礼包数是否超上限
    /// </summary>
    private static bool IsGroupTriggerCountOverLimit(int bundleGroupId)
    {
        int triggerCount = GameEntity.DataCtrl.ActBundle.GetTodayBundleGroupTriggerCount(bundleGroupId);
        int limitCount = GetBundleGroupDailyTriggerLimit(bundleGroupId);
        // Compares against the group's DailyTriggerLimit. For example, a limit of 2 with two
        // triggers today gives true, which blocks every bundle of that group in IsBunldeCanSell.
        return triggerCount >= limitCount;
    }
    
    /// <summary>
    /// 通过经理编号获取礼包临时数据
    /// </summary>
    public static ManagerBannerInfo GetActivityGiftPackCfgByManagerId(int managerId)
    {
        ManagerBannerInfo cfg = new ManagerBannerInfo();
        //先判断该经理是否在礼包中，在才走后续流程
        if (!GameEntity.DataCtrl.ActBundle.ManagerIsInSellBundle(managerId, out int bundleId))
        {
            UnityEngine.Debug.LogError("先判断经理在不在礼包再调用此方法！");
            // When no bundle holds the manager, the returned object keeps its default values.
            return cfg;
        }
        var giftPackCfg = GetBundleCfgByBundleId(bundleId).baseCfg;//礼包基础信息
        int[] idArr = giftPackCfg.PropIds; //出现道具列表
        double[] countArr = giftPackCfg.PropNums; //道具掉落数量列表
        cfg.bundleId = bundleId;
        //循环给cfg赋值
        for (int i = 0; i < idArr.Length; i++)
        {
            //判断每个奖励品类型
            GamePropsTypeEnum gType = GamePropCfgHelper.GetPropType(idArr[i]);
            //工牌
            if (gType == GamePropsTypeEnum.UpgradeProp)
            {
                // Upgrade props and manager or device pieces add up across all reward slots, so
                // two piece slots of 10 and 5 give a cardCount of 15.
                cfg.upgradeCount += countArr[i];
            }
            //碎片
            else if (gType == GamePropsTypeEnum.ManagerPiece ||
                gType == GamePropsTypeEnum.DevicePiece)
            {
                cfg.cardCount += countArr[i];
            }

            //经理 超值奖
            if (idArr[i] == managerId)
            {
                // This test is separate from the type checks, so a slot matching managerId also
                // adds to a count above if its type qualifies. A later matching slot overwrites
                // managerCount.
                cfg.managerCount = countArr[i];
                cfg.windowType = ActivityGiftPackWindowType.SuperGift;
                cfg.showDiscount = giftPackCfg.SuperValue;
            }
        }
        // Zero means no slot matched managerId; the error is logged, but the partly filled object
        // is still returned.
        if (cfg.managerCount <= 0) {
            UnityEngine.Debug.LogError($"经理资源不存在于礼包中！managerId:{managerId}");
        }
        return cfg;
    }
}

public class Data_ActBundleCfg
{
    public Data_ActBundle_Bundle baseCfg;
    /// <summary>
    /// Maps a check type to the int parameters of that condition, filled by Init from the row's
    /// TriggerCondition.
    /// </summary>
    public Dictionary<ActBundleCheckType, int[]> m_TriggerConditionDic = new Dictionary<ActBundleCheckType, int[]>();

    /// <summary>
    /// 获取所有触发条件检测点类型
    /// </summary>
    public ActBundleCheckType[] GetAllTriggerCheckTypes()
    {
        var keyCollection = m_TriggerConditionDic.Keys;
        return keyCollection.ToArray();
    }

    /// <summary>
    /// 检测
    /// </summary>
    public bool Check()
    {
        // Every condition must pass, so the first failing type returns false, and an empty
        // dictionary returns true.
        foreach (var item in m_TriggerConditionDic)
        {
            if (!GameEntity.ActBundle.CheckByType(item.Key, item.Value))
            {
                return false;
            }
        }
        return true;
    }
}
