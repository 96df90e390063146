/*
 * Runs the activity pass: it keeps an in-memory map of collectibles placed on devices, mirrors
 * every add, remove and clear into ActivityPassActDataService, and turns experience into levels
 * and levels into normal and VIP rewards. Experience enters through AddPassExp, which stores it
 * and then recomputes the level from the pass config. Rewards are claimed per level with
 * GetPassRewardByLevel or gathered in bulk with GetFinishPassRewardItem, and both consult the same
 * claimed-level sets so no level pays twice. Changes are announced to listeners through string
 * events.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using UnityEngine;

public class ActivityPassActCtrl : BaseCtrl
{
    /// <summary>
    /// 是否还可以生成纹理
    /// </summary>
    public bool IsGenerable => GameEntity.DataCtrl.ActivityPassAct.TodayCollectionCount <
                               GameEntity.DataCtrl.ActivityPassAct.CollectionLimit &&
                               GameEntity.DataCtrl.ActivityPassAct.AllExp <=
                               ActivityPassCfgHelper.GetPassMaxExp(GameEntity.ActivityPassAct.CurPassId);

    

    /// <summary>
    /// 获取当前活动收集物总数
    /// </summary>
    public int GetCurrentActivityCollectionCount()
    {
        // Only devices of type Autonomy or TowerDefence count. The sum is the number of occupied
        // positions, not the ActivityCollection values: a matching device with three positions
        // plus another-type device with two yields 3.
        HashSet<int> validDeviceIdList = GameEntity.Device.Devices
            .Where(d => d.Type is DeviceType.Autonomy or DeviceType.TowerDefence)
            .Select(d => d.Id)
            .ToHashSet();
        
        return activityCollectionDict
             .Where(kv => validDeviceIdList.Contains(kv.Key))
             .Sum(kv => kv.Value.Count);
    }

    /// <summary>
    /// 返回设备生成收集物的随机数量
    /// </summary>
    public int GetRandomCollectionCount(int deviceId)
    {
        // With at most one unlocked Autonomy or TowerDefence device, the low-order range is used
        // whatever deviceId is. In every branch the configured maximum plus one is passed as the
        // upper argument.
        if (GameEntity.Device.GetUnlockedDevices().Count(d => d.Type is DeviceType.Autonomy or DeviceType.TowerDefence) <= 1)
        {
            return RandomUtils.GetRandom(ActivityPassCfgHelper.Const.ActivityLowOrderDeviceMinCount,
                ActivityPassCfgHelper.Const.ActivityLowOrderDeviceMaxCount + 1);
        }
        
        return GameEntity.Device.IsHighOrderActivityDevice(deviceId)
            ? RandomUtils.GetRandom(ActivityPassCfgHelper.Const.ActivityHighOrderDeviceMinCount,
                ActivityPassCfgHelper.Const.ActivityHighOrderDeviceMaxCount + 1)
            : RandomUtils.GetRandom(ActivityPassCfgHelper.Const.ActivityLowOrderDeviceMinCount,
                ActivityPassCfgHelper.Const.ActivityLowOrderDeviceMaxCount + 1);
    }

    /// <summary>
    /// 该位置是否有收集物
    /// </summary>
    public bool HasActivityCollection(int deviceId, int positionId)
    {
        return activityCollectionDict.ContainsKey(deviceId) && activityCollectionDict[deviceId].ContainsKey(positionId);
    }

    /// <summary>
    /// 添加设备的收集物
    /// </summary>
    public void AddActivityCollection(int deviceId, int positionId, ActivityCollection collection)
    {
        // TryAdd creates the per-device map only on first use. Adding the same position again
        // replaces the in-memory entry, but the data service keeps the count it stored first.
        activityCollectionDict.TryAdd(deviceId, new Dictionary<int, ActivityCollection>());
        activityCollectionDict[deviceId][positionId] = collection;
        GameEntity.DataCtrl.ActivityPassAct.AddCollection(deviceId, positionId, collection.Count);
    }

    /// <summary>
    /// 移除设备的收集物
    /// </summary>
    public void RemoveActivityCollection(int deviceId, int positionId)
    {
        // An unknown device returns before the data service is called, so a position stored only
        // in persisted data is not removed by this call.
        if (!activityCollectionDict.TryGetValue(deviceId, out var collectionDic))
        {
            return;
        }

        collectionDic.Remove(positionId);
        GameEntity.DataCtrl.ActivityPassAct.RemoveCollection(deviceId, positionId);
    }

    /// <summary>
    /// 清除所有设备收集物
    /// </summary>
    public void ClearCollection()
    {
        activityCollectionDict.Clear();
        GameEntity.DataCtrl.ActivityPassAct.ClearAllCollection();
        GameEntity.EventCtrl.TriggerEvent("ActivityPassAct_ClearCollection");
    }
    

    public override void InitCtrl()
    {
        
    }

    /// <summary>
    /// 本地账号清除数据时 调用
    /// </summary>
    public void ClearData()
    {
        // Collections are cleared first so their clear event fires, then the pass state is reset.
        // TodayCollectionCount and the finger-tip flags are left unchanged.
        ClearCollection();
        GameEntity.DataCtrl.ActivityPassAct.ClearData();
    }
    
    

    /// <summary>
    /// Maps deviceId to positionId to collection. Only the counts reach persisted data, through the
    /// data service.
    /// </summary>
    private readonly Dictionary<int, Dictionary<int, ActivityCollection>>
        activityCollectionDict = new Dictionary<int, Dictionary<int, ActivityCollection>>();

    public int CurPassId => GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
    

    /// <summary>
    /// 增加通行证经验
    /// </summary>
    public void AddPassExp(int addExp)
    {
        // Experience is stored, clamped to the pass maximum, before the level check, because that
        // check reads the updated AllExp.
        GameEntity.DataCtrl.ActivityPassAct.AddExp(addExp);
        GameEntity.EventCtrl.TriggerEvent("ActivityPassAct_PassExp_Change");
        CheckPassLevelChange();
    }

    private void CheckPassLevelChange()
    {
        ActivityPassActDataService service = GameEntity.DataCtrl.ActivityPassAct;
        // 当前等级
        int currentLevel = service.CurrentLevel;
        int passId = GameEntity.ActivityPassAct.CurPassId;
        // 是否满级
        if (ActivityPassActCfgHelper.IsPassMaxLv(passId, currentLevel))
        {
            return;
        }

        int allExp = service.AllExp;
        // In this scan, entry i acts as the threshold for level i + 2, and consecutive thresholds
        // met by allExp are counted from the entry for the next level. Example: with LevelNeed 10,
        // 30, 60 at level 0, allExp 35 passes two entries, the first-gain bonus below makes it 3,
        // and the player reaches level 3. Below 10, the level stays 0.
        int startIndex = currentLevel - 1 <= 0 ? 0 : currentLevel - 1;
        List<Data_ActivityPass_Reward> passCfg = ActivityPassActCfgHelper.GetAllPassLevelCfgs(passId);
        int addLv = 0;
        for (int i = startIndex; i < passCfg.Count; i++)
        {
            if (allExp < passCfg[i].LevelNeed)
            {
                break;
            }
            addLv++;
        }

        if (addLv > 0)
        {
            // 首次获得经验 会从1级开始 一次升2级
            if (currentLevel == 0)
            {
                addLv++;
            }
            
            // AddCurrentLevel clamps the result to the pass max level.
            service.AddCurrentLevel(addLv);
            GameEntity.EventCtrl.TriggerEvent("ActivityPassAct_PassLevel_Change");
        }

        
    }


    /// <summary>
    /// 获取通行证 普通 vip 经验奖励
    /// </summary>
    /// <param name="level"></param>
    /// <param name="startPos"></param>
    public void GetPassRewardByLevel(int level, Vector3 startPos)
    {
        ActivityPassActDataService service = GameEntity.DataCtrl.ActivityPassAct;
        // Unreached levels can't be claimed. Each part is then granted only if its level is not
        // yet in the matching claimed set.
        if (service.CurrentLevel < level)
        {
            return;
        }

        Data_ActivityPass_Reward cfg =
            ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(CurPassId, level);


        // 领取普通奖励
        BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardID, cfg.RewardNum);
        
        if (!service.IsNormalGetReward(level))
        {
            rewardItem.RewardGet(true, 1d, startPos, default(Vector3), false);
            service.AddInNormalRewardSet(level);
            GameEntity.EventTrackCtrl.Event(EventTrackType.activepass_levelup, "activepass_id", CurPassId.ToString(),
                "activepass_level", level.ToString(), "method", "1");
        }

        // 领取vip奖励
        if (service.IsVip && !service.IsVipGetReward(level))
        {
            // The same item is reused: after the normal grant, it is scaled by the VIP rate minus
            // one, so the VIP grant is only the extra share. This is the factor
            // GetFinishPassRewardItem applies, and scaling before the normal grant would inflate
            // the normal reward.
            rewardItem.MultiplyCount(ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate - 1);
            rewardItem.RewardGet(true, 1d, startPos, default(Vector3), false);
            service.AddInVipRewardSet(level);
            GameEntity.EventTrackCtrl.Event(EventTrackType.activepass_levelup, "activepass_id", CurPassId.ToString(),
                "activepass_level", level.ToString(), "method", "2");
        }


        // 领取普通奖励时 如果 pop触发窗口
        if (!service.IsVip && cfg.IsPopVIPWindow)
        {
            // Runs on every call for a non-VIP player whose level config asks for it, even when
            // both rewards were already claimed.
            GameEntity.TimerCtrl.Delay(1.0f, delegate { GameEntity.UICtrl.OpenWindow<UIActivityPassActVIPWindow>(); }, true);
        }

        GameEntity.EventCtrl.TriggerEvent("ActivityPassAct_GetPassReward");
    }

    /// <summary>
    /// 购买通行证 vip
    /// </summary>
    public void BuyPassVip()
    {
        // Reward id 2 with ActivityExtraDiamonds is shown as the bonus in the store confirm
        // window. The VIP flag is then set and announced.
        BaseRewardItem passRewardItem = BaseRewardItem.CreateByRewardId(2, ActivityPassActCfgHelper.Const.ActivityExtraDiamonds);
        GameEntity.Store.PopCommonConfirmWindow(isShowTipBox: true, productEnum: StoreProductEnum.ws_activitypass_pass,
            rewarditemList: new List<BaseRewardItem>() { passRewardItem });
        
        GameEntity.DataCtrl.ActivityPassAct.IsVip = true;
        GameEntity.EventCtrl.TriggerEvent("ActivityPassAct_BuyPassVip");
    }

    /// <summary>
    /// 活动结束时 返回奖励物品
    /// </summary>
    public List<BaseRewardItem> GetFinishPassRewardItem()
    {
        ActivityPassActDataService service = GameEntity.DataCtrl.ActivityPassAct;
        bool isVip = service.IsVip;
        int curLevel = service.CurrentLevel;
        int passId = GameEntity.ActivityPassAct.CurPassId;
        
        Dictionary<int, double> propDic = new Dictionary<int, double>();

        void AddInPropDic(int propId, double propCount)
        {
            if (!propDic.ContainsKey(propId))
            {
                propDic.Add(propId, propCount);
                return;
            }

            propDic[propId] += propCount;
        }


        // No active pass returns an empty list, while nothing left to claim returns null, so
        // callers must handle both.
        if (passId <= 0)
        {
            return new List<BaseRewardItem>();
        }

        List<Data_ActivityPass_Reward> allLvCfgList = ActivityPassActCfgHelper.GetAllPassLevelCfgs(passId);
        
        foreach (Data_ActivityPass_Reward cfg in allLvCfgList)
        {
            // The break relies on configs ordered by PassLevel. Example: VIP rate 3, level 2
            // reached, level 1 (reward 5 ×10) claimed as normal only, and level 2 (reward 5 ×20)
            // unclaimed gives 20 + 10×2 + 20×2 = 80 of reward 5.
            if (curLevel < cfg.PassLevel)
            {
                break;
            }


            if (!service.IsNormalGetReward(cfg.PassLevel))
            {
                AddInPropDic(cfg.RewardID, cfg.RewardNum);
            }
            
            if (isVip && !service.IsVipGetReward(cfg.PassLevel))
            {
                AddInPropDic(cfg.RewardID, cfg.RewardNum * (ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate - 1));
            }
        }

        
        if (propDic.Count > 0)
        {
            return BaseRewardItem.CreateByRewardIds(propDic.Keys, propDic.Values).ToList();
        }
        
        return null;
    }
}
