/*
 * Serves activity-terrain gift-pack configs, meaning one super gift and one combined gift set for
 * each activity ID, chosen by the terrain the game is in now. Init fills both static dictionaries
 * and keeps the first entry for any repeated activity ID. Every later query goes through the
 * current-terrain properties, which need GameEntity.Terrain to be an activity terrain. The
 * combined-gift config uses parallel arrays indexed by sub-pack: PayTags, RewardIds, RewardCounts
 * and ShowDiscount. The banner query scans the super gift first and uses the combined packs only
 * when the manager is not found there.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ActivityGiftPackCfgHelper
{
    private static Dictionary<int, ActivityGiftPackInfo> superGiftPackDic = new Dictionary<int, ActivityGiftPackInfo>();
    private static Dictionary<int, Data_ActivityCombineGiftPack> combineGiftDic = new Dictionary<int, Data_ActivityCombineGiftPack>();
    /// <summary>
    /// Returns null with an error log when the game is outside an activity terrain or this terrain
    /// has no combined gift.
    /// </summary>
    static Data_ActivityCombineGiftPack CurCombineGift
    {
        get
        {
            if (!(GameEntity.Terrain.IsActivityTerrain))
            {
                Debug.LogError("不在运营沙盘，不能访问运营沙盘礼包数据！");
                return null;
            }
            if (combineGiftDic.TryGetValue(GameEntity.Terrain.CurrentTerrainId, out var value))
            {
                return value;
            }
            Debug.LogError($"沙盘组合礼包未配置！TerrainId:{GameEntity.Terrain.CurrentTerrainId}");
            return null;
        }
    }

    static void InitCombineGifts(Data_ActivityCombineGiftPack[] combineGifts)
    {
        // A later gift with an activity ID already present is ignored, so the first one wins.
        foreach (var gift in combineGifts)
        {
            var id = gift.ActivityId;
            if (!combineGiftDic.ContainsKey(id))
                combineGiftDic.Add(id, gift);
        }
    }


    /// <summary>
    /// 获取当前沙盘的组合礼包配置，如果没有则可能没配置
    /// </summary>
    /// <returns></returns>
    public static Data_ActivityCombineGiftPack GetActivityCombineGiftCfg()
    {
        return CurCombineGift;
    }


    /// <summary>
    /// 本地检测当前所有组合礼包是否已关闭(已购买，已入驻所有经理)
    /// </summary>
    /// <returns></returns>
    public static bool IsCombineBundleClose()
    {
        Data_ActivityCombineGiftPack combineGift = GetActivityCombineGiftCfg();//获取组合礼包配置
        if (combineGift == null)
        {
            return true;
        }

        StoreProductEnum sp;
        int closedCount = 0;
        // A tag counts as closed only when it parses to a StoreProductEnum that ActBundle lists as
        // combined. Example: three tags with two listed gives 2 >= 3, which is false.
        for (int i = 0; i < combineGift.PayTags.Length; i++)
        {
            if (System.Enum.TryParse(combineGift.PayTags[i], out sp) && GameEntity.DataCtrl.ActBundle.HasInCombineList(sp))
            {
                closedCount++;
            }
        }
        // A missing config, or an empty PayTags array (0 >= 0), both count as closed.
        return closedCount >= combineGift.PayTags.Length;
    }

    /// <summary>
    /// 获取组合礼包中每个礼包包含的详情，如果无则为null
    /// </summary>
    /// <param name="storePrice"></param>
    /// <returns></returns>
    public static BasePropDetail[] GetCombineDetails(StoreProductEnum storePrice)
    {
        var combineGift = GetActivityCombineGiftCfg();
        if (combineGift == null)
        {
            return null;
        }
        var index = -1;
        // The loop has no break, so if two tags match, the later index wins.
        for (int i = 0; i < combineGift.PayTags.Length; i++)
        {
            if (System.Enum.TryParse(combineGift.PayTags[i], out StoreProductEnum e) && e == storePrice)
            {
                index = i;
            }
        }
        if (index == -1)
        {
            Debug.LogError($"配置的PayTag字段不存在？？StoreProductEnum:{storePrice}");
            return null;
        }
        if (combineGift.RewardIds.Length == 0)
        {
            return null;
        }

        // RewardIds and RewardCounts are jagged arrays, one row per sub-pack, at the same index as
        // the matching PayTag.
        return BasePropDetail.Create(combineGift.RewardIds[index], combineGift.RewardCounts[index]);
    }


    /// <summary>
    /// 当前沙盘的活动沙盘礼包
    /// </summary>
    private static ActivityGiftPackInfo CurInfo
    {
        get
        {
            if (!(GameEntity.Terrain.IsActivityTerrain))
            {
                Debug.LogError("不在运营沙盘，不能访问运营沙盘礼包数据！");
                return null;
            }
            // The dictionary indexer throws KeyNotFoundException when Init had no super gift for
            // this terrain ID.
            return superGiftPackDic[GameEntity.Terrain.CurrentTerrainId];
        }
    }

    public static void Init(Data_ActivtySuperGiftPack[] superGiftPacks, Data_ActivityCombineGiftPack[] combineGifts)
    {
        foreach (var gift in superGiftPacks)
        {
            var id = gift.ActivityId;
            if (!superGiftPackDic.ContainsKey(id))
                superGiftPackDic.Add(id, new ActivityGiftPackInfo(id, gift));
        }
        InitCombineGifts(combineGifts);
    }

    /// <summary>
    /// 获取当前运营沙盘的超级礼包配置
    /// </summary>
    /// <returns></returns>
    public static Data_ActivtySuperGiftPack GetActivitySuperGiftCfg()
    {
        // The caller must be in an activity terrain that has a super gift, because CurInfo is
        // dereferenced directly.
        return CurInfo.cfg;
    }

    /// <summary>
    /// 获取经理Banner上显示的礼包信息
    /// </summary>
    /// <param name="managerId"></param>
    /// <returns></returns>
    public static ManagerBannerInfo GetActivityGiftPackCfgByManagerId(int managerId)
    {
        Data_ActivtySuperGiftPack cfg = ActivityGiftPackCfgHelper.GetActivitySuperGiftCfg();
        int[] rewardIds = cfg.RewardIds;
        int[] rewardCounts = cfg.RewardCounts;

        var info = new ManagerBannerInfo();

        // Upgrade items and manager or device pieces are summed over the whole pack, not only the
        // manager. Example: rewards [upgrade x5, manager M x1] with managerId M give upgradeCount
        // 5, managerCount 1 and window type SuperGift.
        for (int i = 0; i < rewardIds.Length; i++)
        {
            var typeEnum = GamePropCfgHelper.GetPropType(rewardIds[i]);
            //将升级符/碎片的数量单独统计
            if (typeEnum == GamePropsTypeEnum.UpgradeProp)
            {
                info.upgradeCount += rewardCounts[i];
            }
            else if (typeEnum == GamePropsTypeEnum.ManagerPiece || typeEnum == GamePropsTypeEnum.DevicePiece)
            {
                info.cardCount += rewardCounts[i];
            }


            if (rewardIds[i] == managerId)
            {
                info.managerCount = rewardCounts[i];
                info.windowType = ActivityGiftPackWindowType.SuperGift;
                info.showDiscount = cfg.ShowDiscount;
            }
        }

        if (info.managerCount>0)
        {
            return info;
        }

        // Starts over with an empty info, so the combined-pack totals do not include the super
        // gift's counts.
        info = new ManagerBannerInfo();
        //如果超级礼包没有相关经理
        Data_ActivityCombineGiftPack combineCfg = ActivityGiftPackCfgHelper.GetActivityCombineGiftCfg();
        if (combineCfg == null)
        {
            return info;
        }
        int[][] rewardIdsCollect = combineCfg.RewardIds;
        int[][] rewardCountsCollect = combineCfg.RewardCounts;
        // Totals run across all combined sub-packs. If the manager appears in more than one, the
        // last sub-pack decides the count, window type and discount.
        for (int i = 0; i < rewardIdsCollect.Length; i++)
        {
            rewardIds = rewardIdsCollect[i];
            rewardCounts = rewardCountsCollect[i];
            for (int j = 0; j < rewardIds.Length; j++)
            {
                var typeEnum = GamePropCfgHelper.GetPropType(rewardIds[j]);
                //将升级符/碎片的数量单独统计
                if (typeEnum == GamePropsTypeEnum.UpgradeProp)
                {
                    info.upgradeCount += rewardCounts[j];
                }
                else if (typeEnum == GamePropsTypeEnum.ManagerPiece || typeEnum == GamePropsTypeEnum.DevicePiece)
                {
                    info.cardCount += rewardCounts[j];
                }


                if (rewardIds[j] == managerId)
                {
                    info.managerCount = rewardCounts[j];
                    info.windowType = ActivityGiftPackWindowType.CombineGift;
                    // Shows the discount of the combo pack that holds the manager.
                    info.showDiscount = combineCfg.ShowDiscount[i];
                }
            }
        }

        if (info.managerCount > 0)
        {
            return info;
        }

        // When the manager is not found anywhere, the info still carries the combined-pack totals,
        // with managerCount 0 and the default window type.
        Debug.LogError($"经理资源不存在于礼包中！managerId:{managerId}");

        return info;
    }
}

//运营沙盘礼包信息
public class ActivityGiftPackInfo
{
    /// <summary>
    /// 运营沙盘ID
    /// </summary>
    public int activityId;

    /// <summary>
    /// The super gift config for activityId, which Init takes straight from the input array.
    /// </summary>
    public Data_ActivtySuperGiftPack cfg;

    public ActivityGiftPackInfo() { }
    public ActivityGiftPackInfo(int activityId, Data_ActivtySuperGiftPack cfg)
    {
        this.activityId = activityId;
        this.cfg = cfg;
    }
}
