/*
 * Wraps a persisted TerrainData record and answers gameplay queries about sandbox areas: which
 * areas are unlocked, the current scene, per-area flags and timers, owned upgrade ids and device
 * levels. Each area's state lives in TerrainDataDic, keyed by terrain id. InitTerrainData must
 * create an area's entry before most per-area getters and setters can work, because GetTerrainData
 * logs an error and returns null for a missing id. IsInActivityScene switches CurrentScene between
 * two stored scene ids. The upgrade-effect methods walk the owned upgrade ids and the upgrade
 * config from TerrainCfgHelper, then sum or multiply the parameters of one upgrade type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class TerrainDataService
{
    /// <summary>
    /// The backing record. Every read and write in this class goes to this one object, including
    /// the fields shared by all areas, such as the ad counter and the monster click count.
    /// </summary>
    private TerrainData data;


    public TerrainDataService(TerrainData d)
    {
        data = d;
    }


    /// <summary>
    /// Selects which stored scene id CurrentScene reads and writes. It defaults to the regular
    /// terrain scene.
    /// </summary>
    public bool IsInActivityScene { get; set; } = false;


    /// <summary>
    /// Reads and writes go to data.CurrentActivityScene while IsInActivityScene is true, and to
    /// data.CurrentScene otherwise. If the flag changes between a set and a get, the get returns
    /// the other stored id.
    /// </summary>
    public int CurrentScene
    {
        get
        {
            if (!IsInActivityScene)
            {
                return CurrentTerrainScene;
            }
            else
            {
                return CurrentActivityScene;
            }
        }
        set
        {
            if (IsInActivityScene)
            {
                data.CurrentActivityScene = value;
            }
            else
            {
                data.CurrentScene = value;
            }
        }
    }
    /// <summary>
    /// The chapter is derived from the scene that CurrentScene resolves to, so it follows the
    /// activity scene while that flag is set.
    /// </summary>
    public int CurrChapter => TerrainCfgHelper.GetChapterId(CurrentScene);


    /// <summary>
    /// Always the regular scene id, whatever IsInActivityScene says.
    /// </summary>
    public int CurrentTerrainScene => data.CurrentScene;

    public bool IsReceiveCurrTerrainReward => data.IsReceiveCurrTerrainReward;

    public int WatchTerrainUpgradeAdCount => data.WatchTerrainUpgradeAdCount;

    public int CurrentActivityScene => data.CurrentActivityScene;

    /// <summary>
    /// The entry for the scene CurrentScene resolves to, or null when that id has no entry.
    /// SetCurTerrainLeaveTime checks for null; GetCurTerrainLeaveTime needs the entry to exist.
    /// </summary>
    private TerrainDiffData CurTerrainData
    {
        get
        {
            if (!data.TerrainDataDic.ContainsKey(CurrentScene)) return null;
            else
            {
                return data.TerrainDataDic[CurrentScene];
            }
        }
    }

    private TerrainCommonData TerrainComData => data.TerrainComData;

    public int MonsterClickTimes => data.MonsterClickTimes;

    /// <summary>
    /// 指定区域是否解锁
    /// </summary>
    public bool IsTerrainUnlock(int terrainID)
    {
        // An area counts as unlocked exactly when it has an entry in TerrainDataDic, and
        // InitTerrainData is what adds one.
        return data.TerrainDataDic.ContainsKey(terrainID);
    }
    /// <summary>
    /// 获取所有已经解锁的沙盘
    /// </summary>
    public int[] GetUnlockedTerrainIds()
    {
        // Returns a snapshot of the keys, so later unlocks do not change the returned array.
        return data.TerrainDataDic.Keys.ToArray();
    }

    /// <summary>
    /// 直接前往下一个沙盘不发送对应的消息
    /// </summary>
    public void GoNextTerrain()
    {
        // Clamped to 1..max terrain id, so on the last area this stays put and the InitTerrainData
        // call below is skipped when the area already has an entry.
        data.CurrentScene = Mathf.Clamp(data.CurrentScene + 1, 1, TerrainCfgHelper.GetMaxTerrainId());
        // Example: with scene 3 and a max of 5, the scene becomes 4. Area 4 is initialised only if
        // it has no entry yet, so returning to an area keeps its progress.
        if (!data.TerrainDataDic.ContainsKey(data.CurrentScene))
            InitTerrainData(data.CurrentScene);
    }
    /// <summary>
    /// 当前点是否是最大沙盘
    /// </summary>
    public bool IsCurrMaxTerrain()
    {
        // Compares the resolved CurrentScene. In an activity scene, the activity id is the one
        // compared with the max terrain id.
        return CurrentScene == TerrainCfgHelper.GetMaxTerrainId();
    }

    /// <summary>
    /// 获取指定沙盘数据
    /// </summary>
    private TerrainDiffData GetTerrainData(int terrainId)
    {
        // Shared lookup for most per-area methods. A missing id logs an error and yields null;
        // some callers return early on null, while others assume the entry exists.
        if (data.TerrainDataDic.TryGetValue(terrainId, out TerrainDiffData diffData))
        {
            return diffData;
        }
        Debug.LogError($"不存在沙盘{terrainId}的数据");
        return null;
    }

    /// <summary>
    /// 初始化沙盘数据
    /// </summary>
    public void InitTerrainData(int terrainID)
    {
        // Creates a fresh per-area record and calls OnCreate on it before it is filled or stored,
        // the same order ClearTerrainData uses.
        TerrainDiffData tmpDiffData = new TerrainDiffData();
        tmpDiffData.OnCreate();

        var coins = TerrainCfgHelper.GetDefaultCoins(terrainID);

        // Seeds backpack key 1 with the area's configured default coin amount, cast to
        // GuardDouble.
        tmpDiffData.GameBackPackInfoList.Add(1, (GuardDouble)coins);
        // MapField.Add throws on a duplicate key, so call this only for an area with no entry yet,
        // as GoNextTerrain ensures.
        data.TerrainDataDic.Add(terrainID, tmpDiffData);

        // 首次进入时初始化一次观看广告计数
        data.WatchTerrainUpgradeAdCount = 0;
    }

    /// <summary>
    /// Resets an existing area to an empty record and ignores unknown ids. Unlike InitTerrainData,
    /// it does not seed default coins or reset the ad counter. The area stays unlocked because its
    /// key remains.
    /// </summary>
    public void ClearTerrainData(int terrainID)
    {
        if (!data.TerrainDataDic.ContainsKey(terrainID))
            return;

        TerrainDiffData tmpDiffData = new TerrainDiffData();
        tmpDiffData.OnCreate();

        data.TerrainDataDic[terrainID] = tmpDiffData;

        // If the cleared area was the stored activity scene, that stored id is reset to 0.
        if (data.CurrentActivityScene == terrainID) data.CurrentActivityScene = 0;
    }

    /// <summary>
    /// Returns the area's backpack map itself, not a copy, so writes to it change the stored data.
    /// Key 1 holds the coins seeded by InitTerrainData. Returns null when the area has no entry.
    /// </summary>
    public MapField<int, GuardDouble> GetDiffPropData(int terrainID)
    {
        if (!data.TerrainDataDic.TryGetValue(terrainID, out TerrainDiffData tmpDiffData))
        {
            return null;
        }
        else
        {
            return tmpDiffData.GameBackPackInfoList;
        }
    }

    /// <summary>
    /// 沙盘是否第一次进入
    /// </summary>
    public bool IsFirstEnter(int terrainId)
    {
        // Requires the area's entry to exist, since GetTerrainData returns null otherwise.
        return GetTerrainData(terrainId).IsFirstEnter;
    }


    /// <summary>
    /// 沙盘游玩时间
    /// </summary>
    public TimeSpan GetPlayTimeByTerrainId(int terrainId)
    {
        // PlayTime is stored as a protobuf Duration and converted to a TimeSpan here.
        return GetTerrainData(terrainId).PlayTime.ToTimeSpan();
    }

    public void AddPlayTimeByCurrentTerrainId(TimeSpan timeSpan)
    {
        // The scene id comes from GameEntity.DataCtrl.TerrainData, not from this instance's
        // fields. The local variable named data hides the field.
        TerrainDiffData data = GetTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene);
        // Accumulates by converting Duration to TimeSpan, adding, and converting back. For
        // example, 90 s stored plus 30 s becomes 120 s.
        data.PlayTime = data.PlayTime.ToTimeSpan().Add(timeSpan).ToDuration();
    }


    /// <summary>
    /// 设置沙盘是否第一次进入
    /// </summary>
    public void SetIsFirstEnter(bool isFirstEnter, int terrainId)
    {
        TerrainDiffData data = GetTerrainData(terrainId);
        if (data == null)
        {
            return;
        }
        data.IsFirstEnter = isFirstEnter;
    }

    public int[] GetAllOwnedUpgradeIds(int terrainId)
    {
        TerrainDiffData data = GetTerrainData(terrainId);
        // Returns a copy of the ids, and an empty array rather than null for an unknown area.
        if (data != null) return data.OwnedUpgradeIds.ToArray();
        return Array.Empty<int>();
    }


    /// <summary>
    /// 注册玩家
    /// </summary>
    public void RegisterNewUser()
    {
        // Registers only while the scene read from GameEntity.DataCtrl.TerrainData is 1; in any
        // other scene the call does nothing.
        var cscene = GameEntity.DataCtrl.TerrainData.CurrentScene;
        if (cscene != 1)
        {
            return;
        }

        // IsNewUser acts as a set-once guard, so RegisterTime is written on the first qualifying
        // call only.
        if (TerrainComData.IsNewUser) return;

        TerrainComData.IsNewUser = true;
        TerrainComData.RegisterTime = GameEntity.DateTime.Now.ToTimeStramp();
    }

    /// <summary>
    /// 获取玩家的注册时间(本地时间)
    /// </summary>
    public DateTime GetRegisterTime()
    {
        // RegisterTime is the timestamp written by RegisterNewUser, converted here to local time.
        return TerrainComData.RegisterTime.ToLocalDateTime();
    }

    private int[] GetAllOwnedUpgradeIdsAtCurrentTerrain()
    {
        // Same as GetAllOwnedUpgradeIds, but for the scene read from
        // GameEntity.DataCtrl.TerrainData. The effect methods below iterate this list.
        TerrainDiffData data = GetTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene);
        if (data != null) return data.OwnedUpgradeIds.ToArray();
        return Array.Empty<int>();
    }
    /// <summary>
    /// 指定沙盘是否拥有指定id的升级项
    /// </summary>
    public bool IsUpgradeIdOwned(int terrainId, int upgradeId)
    {
        var data = GetTerrainData(terrainId);
        // Returns false both for an unknown area and for an upgrade id that is not owned.
        return data != null && data.OwnedUpgradeIds.Contains(upgradeId);
    }
    /// <summary>
    /// 获取当前沙盘中指定店面指定升级项的参数
    /// </summary>
    public double GetDeviceIncomeMultiplierParamsByIdAtCurrentTerrain(int terrainId, int deviceId)
    {
        // The result is a product starting at 1.0. Each owned DeviceIncomeAdd upgrade whose
        // Params_1 matches deviceId multiplies in its Params_2: values 1.5 and 2 give 3.0, and
        // none gives 1.0. Owned ids come from the current scene, while configs are looked up under
        // the terrainId argument.
        double baseValue = 1.0d;
        foreach (var upgradeId in GetAllOwnedUpgradeIdsAtCurrentTerrain())
        {
            if (TerrainCfgHelper.TerrainContainsUpgrade(terrainId, upgradeId))
            {
                var cfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
                if (cfg != null && cfg.Type == TerrainUpgradeType.DeviceIncomeAdd && (int)cfg.Params_1 == deviceId)
                {
                    baseValue *= cfg.Params_2;
                }
            }
        }
        return baseValue;
    }
    /// <summary>
    /// 获取指定店面效率提升
    /// </summary>
    public float GetDeviceProcessingDurationMultiplierAtCurrentTerrain(int deviceId)
    {
        var terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        // The result is a sum starting at 0. Owned DeviceSpeedAdd upgrades for this device add
        // their Params_2, so 0.1 and 0.25 give 0.35; with no match the result is 0.
        float baseValue = 0;
        foreach (var upgradeId in GetAllOwnedUpgradeIdsAtCurrentTerrain())
        {
            if (TerrainCfgHelper.TerrainContainsUpgrade(terrainId, upgradeId))
            {
                var cfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
                if (cfg != null && cfg.Type == TerrainUpgradeType.DeviceSpeedAdd && (int)cfg.Params_1 == deviceId)
                {
                    baseValue += cfg.Params_2;
                }
            }
        }
        return baseValue;
    }

    public float[] GetAllDeviceProcessingDurationMultiplierAtCurrentTerrain(int deviceId)
    {
        var terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        // Uses the same filter as the method above, but keeps each Params_2 separately instead of
        // summing. Values appear in the order the owned ids are listed.
        var result = new System.Collections.Generic.List<float>();
        foreach (var upgradeId in GetAllOwnedUpgradeIdsAtCurrentTerrain())
        {
            if (TerrainCfgHelper.TerrainContainsUpgrade(terrainId, upgradeId))
            {
                var cfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
                if (cfg != null && cfg.Type == TerrainUpgradeType.DeviceSpeedAdd && (int)cfg.Params_1 == deviceId)
                {
                    result.Add(cfg.Params_2);
                }
            }
        }

        return result.ToArray();
    }

    /// <summary>
    /// 获取总仓库容量
    /// </summary>
    public int GetMaxWarehouseCapAtCurrentTerrain()
    {
        var terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        // Sums the Params_2 of every owned WarehouseCapacityAdd upgrade, truncating each to int
        // before adding; for example, 10.7 and 5 give 15. Params_1 is not compared, so every
        // warehouse's upgrades contribute.
        int maxCap = 0;
        foreach (var upgradeId in GetAllOwnedUpgradeIdsAtCurrentTerrain())
        {
            if (TerrainCfgHelper.TerrainContainsUpgrade(terrainId, upgradeId))
            {
                var cfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
                if (cfg != null && cfg.Type == TerrainUpgradeType.WarehouseCapacityAdd)
                {
                    maxCap += (int)cfg.Params_2;
                }
            }
        }
        return maxCap;
    }

    /// <summary>
    /// 获取当前沙盘中员工的行进速度
    /// </summary>
    public float GetEmployeeMaxMoveSpeedMultiplierAtCurrentTerrain()
    {
        var terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        // Sums the Params_1 of owned EmployeeWalkSpeedAdd upgrades, starting from 0, so the result
        // is 0 when nothing applies.
        float baseSpeed = 0f;
        foreach (var upgradeId in GetAllOwnedUpgradeIdsAtCurrentTerrain())
        {
            if (TerrainCfgHelper.TerrainContainsUpgrade(terrainId, upgradeId))
            {
                var cfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
                if (cfg != null && cfg.Type == TerrainUpgradeType.EmployeeWalkSpeedAdd)
                {
                    baseSpeed += cfg.Params_1;
                }
            }
        }
        return baseSpeed;
    }
    /// <summary>
    /// 获取指定沙盘中所有设备的产出倍数
    /// </summary>
    public float GetAllIncomeMultiplierParamsByIdAtCurrentTerrain(int terrainId)
    {
        // Multiplies the Params_1 of every owned GlobalIncomeAdd upgrade into a factor starting at
        // 1; for example, 1.2 and 1.5 give 1.8. Owned ids come from the current scene, while
        // configs are looked up under terrainId.
        float baseValue = 1.0f;
        foreach (var upgradeId in GetAllOwnedUpgradeIdsAtCurrentTerrain())
        {
            if (TerrainCfgHelper.TerrainContainsUpgrade(terrainId, upgradeId))
            {
                var cfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
                if (cfg != null && cfg.Type == TerrainUpgradeType.GlobalIncomeAdd)
                {
                    baseValue *= cfg.Params_1;
                }
            }
        }
        return baseValue;
    }
    /// <summary>
    /// 获取指定沙盘中指定资源点的采集加速倍数
    /// </summary>
    public float GetRawmaterialProductionDurationMultiplierAtCurrentTerrain(int terrainId, int rawmaterialId)
    {
        float baseValue = 0f;
        foreach (var upgradeId in GetAllOwnedUpgradeIdsAtCurrentTerrain())
        {
            if (TerrainCfgHelper.TerrainContainsUpgrade(terrainId, upgradeId))
            {
                var cfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
                // Params_1 is a float holding the raw-material id, so it is compared with
                // Mathf.Approximately instead of the int cast the other methods use.
                if (cfg != null && cfg.Type == TerrainUpgradeType.RawmaterialSpeedAdd && Mathf.Approximately(cfg.Params_1, rawmaterialId))
                {
                    baseValue += cfg.Params_2;
                }
            }
        }

        // When UISucai.isSucai is set, the summed bonus is scaled by UISucai.ProductSpeed. A bonus
        // of 0 stays 0.
        if (UISucai.isSucai)
        {
            baseValue *= UISucai.ProductSpeed;
        }
        return baseValue;
    }
    /// <summary>
    /// 获取运载量修正值
    /// </summary>
    public int GetEmployeeCapacityOffset()
    {
        var terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        // Sums the Params_1 of owned WeightBearingAdd upgrades, truncating each to int; for
        // example, 2.9 and 1 give 3.
        int baseValue = 0;
        foreach (var upgradeId in GetAllOwnedUpgradeIdsAtCurrentTerrain())
        {
            if (TerrainCfgHelper.TerrainContainsUpgrade(terrainId, upgradeId))
            {
                var cfg = TerrainCfgHelper.GetTerrainUpgrade(terrainId, upgradeId);
                if (cfg != null && cfg.Type == TerrainUpgradeType.WeightBearingAdd)
                {
                    baseValue += (int)cfg.Params_1;
                }
            }
        }
        return baseValue;
    }
    /// <summary>
    /// 获取工坊工作效率增幅的剩余时间
    /// </summary>
    public float GetProcessingMultiplierRemainingTime()
    {
        // Reads a timer on the current scene's area, so that area must have an entry.
        return GetTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene).ProcessingMultiplierRemainingTime;
    }
    /// <summary>
    /// 设置工坊工作效率增幅的剩余时间
    /// </summary>
    public void SetProcessingMultiplierRemainingTime(float time)
    {
        // Negative times are stored as 0, so the remaining time never drops below zero; for
        // example, -3 is stored as 0.
        GetTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene).ProcessingMultiplierRemainingTime = Mathf.Max(0, time);
    }
    /// <summary>
    /// 获取额外雇佣员工的剩余时间
    /// </summary>
    public float GetExtraEmployeeRemainingTime()
    {
        return GetTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene).AdditionalEmployeeRemainingTime;
    }

    /// <summary>
    /// 设置额外雇佣员工的剩余时间
    /// </summary>
    public void SetExtraEmployeeRemainingTime(float time)
    {
        // Clamped at 0, like the other timer setters.
        GetTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene).AdditionalEmployeeRemainingTime = Mathf.Max(0, time);
    }
    /// <summary>
    /// 获取收益倍增的剩余时间
    /// </summary>
    public float GetProfitMultiplierRemainingTime()
    {
        return GetTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene).ProfitMultiplierRemainingTime;
    }

    /// <summary>
    /// 设置收益倍增的剩余时间
    /// </summary>
    public void SetProfitMultiplierRemainingTime(float time)
    {
        GetTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene).ProfitMultiplierRemainingTime = Mathf.Max(0, time);
    }

    /// <summary>
    /// 当前沙盘添加一个升级项Id
    /// </summary>
    /// <param name="terrainId">要添加的沙盘ID</param>
    /// <param name="upgradeId">要添加的升级项ID</param>
    public bool AddUpgradeId(int terrainId, int upgradeId)
    {
        // Returns false when the area is unknown or the id is already owned, so this method never
        // adds a duplicate to OwnedUpgradeIds. A return of true means the id was appended.
        TerrainDiffData tmpDiffData = GetTerrainData(terrainId);
        if (tmpDiffData == null)
        {
            return false;
        }

        if (tmpDiffData.OwnedUpgradeIds.Contains(upgradeId))
        {
            return false;
        }

        tmpDiffData.OwnedUpgradeIds.Add(upgradeId);
        return true;
    }

    /// <summary>
    /// 设置当前沙盘是否领取过了奖励
    /// </summary>
    public void SetReceiveCurrTerrainRewardState(bool state)
    {
        // This flag is stored once on the record rather than in an area entry.
        data.IsReceiveCurrTerrainReward = state;
    }

    /// <summary>
    /// 增加魔物被点击的次数
    /// </summary>
    public void AddMonsterClickTimes()
    {
        // The click count is stored on the record and shared by all areas; ClearMonsterClickTimes
        // sets it back to 0.
        data.MonsterClickTimes++;
    }

    public void ClearMonsterClickTimes()
    {
        data.MonsterClickTimes = 0;
    }

    /// <summary>
    /// 增加观看沙盘内升级项广告的计数
    /// </summary>
    public void AddWatchTerrainUpgradeAdCount()
    {
        // The ad counter is shared by all areas, and InitTerrainData resets it to 0 whenever a new
        // area is created.
        data.WatchTerrainUpgradeAdCount++;
    }

    public void SetIsCheckShopLvUnlock(int terrainId)
    {
        TerrainDiffData data = GetTerrainData(terrainId);
        if(data == null) return;
        // Nothing in this class sets IsCheckShopLvUnlock back to false once it is true.
        data.IsCheckShopLvUnlock = true;
    }

    public bool IsCheckShopLvUnlock(int terrainId)
    {
        TerrainDiffData data = GetTerrainData(terrainId);
        // An unknown area reads as false, the same as in IsUseShopLvUnlock.
        if (data == null) return false;

        return data.IsCheckShopLvUnlock;

    }

    public void SetIsUseShopLvUnlock(int terrainId, bool isUse)
    {
        TerrainDiffData data = GetTerrainData(terrainId);
        if (data == null) return;
        data.IsUseShopLvUnlock = isUse;
    }

    public bool IsUseShopLvUnlock(int terrainId)
    {
        TerrainDiffData data = GetTerrainData(terrainId);
        if (data == null) return false;

        return data.IsUseShopLvUnlock;
    }

    /*----------------------店面数据-----------------------*/

    private DeviceInfo GetDeviceInfo(int terrainId, int deviceId)
    {
        // Returns null when the area is unknown. If the area exists but the device does not, it
        // logs a warning and inserts a level-0 entry. So even read-only callers such as
        // IsDeviceUnlocked and GetDeviceLvlById can add entries to DeviceInfos.
        var terrainData = GetTerrainData(terrainId);
        if (terrainData == null)
        {
            return null;
        }

        if (terrainData.DeviceInfos.TryGetValue(deviceId, out var deviceInfo))
        {
            return deviceInfo;
        }

        Debug.LogWarning($"沙盘{terrainId}不存在id为{deviceId}设备数据，已生成默认数据");
        terrainData.DeviceInfos.Add(deviceId, new DeviceInfo { Lv = 0 });
        return terrainData.DeviceInfos[deviceId];
    }
    /// 获取已解锁的设施列表
    public int[] GetUnlockedDevices(int currentTerrainId)
    {
        // Requires the area's entry to exist. A device counts as unlocked at level 1 or above. The
        // array is sized for all devices, filled with matching ids, then trimmed. For example,
        // levels {1:2, 2:0, 3:1} give a result holding 1 and 3.
        TerrainDiffData deviceInfos = GetTerrainData(currentTerrainId);

        int[] result = new int[deviceInfos.DeviceInfos.Count];
        int length = 0;

        foreach (KeyValuePair<int, DeviceInfo> pair in deviceInfos.DeviceInfos)
        {
            if (pair.Value.Lv > 0)
            {
                result[length++] = pair.Key;
            }
        }

        Array.Resize(ref result, length);

        return result;
    }
    /// <summary>
    /// 指定设施是否已解锁
    /// </summary>
    public bool IsDeviceUnlocked(int terrainId, int deviceId)
    {
        var deviceInfo = GetDeviceInfo(terrainId, deviceId);
        // For an unknown area, the null-conditional gives null > 0, which is false.
        return deviceInfo?.Lv > 0;
    }
    /// <summary>
    /// 获取指定设备的等级
    /// </summary>
    public int GetDeviceLvlById(int terrainId, int deviceId)
    {
        var deviceInfo = GetDeviceInfo(terrainId, deviceId);
        // Missing data counts as level 0, and the stored level is clamped to the configured max;
        // for example, a stored 12 with a max of 10 reads as 10.
        int currentLvl = deviceInfo?.Lv ?? 0;
        int maxLvl = DeviceCfgHelper.GetDeviceMaxLvl(deviceId);
        return Mathf.Clamp(currentLvl, 0, maxLvl); // 返回值被强制限制在0到最大等级之间
    }

    public void UpgradeDeviceLvl(int terrainId, int deviceId, int addLv)
    {
        var deviceInfo = GetDeviceInfo(terrainId, deviceId);
        if (deviceInfo == null)
        {
            return;
        }

        int maxLvl = DeviceCfgHelper.GetDeviceMaxLvl(deviceId);
        // Adds addLv and clamps the result to 0..max, so a negative addLv lowers the level but
        // never below 0. For example, level 9 plus 3 with a max of 10 becomes 10.
        deviceInfo.Lv = Mathf.Clamp(deviceInfo.Lv + addLv, 0, maxLvl);
    }

    /// <summary>
    /// 获取离开沙盘时间
    /// </summary>
    public long GetCurTerrainLeaveTime()
    {
        // Reads the entry of the resolved current scene, so that entry must exist here.
        return CurTerrainData.LeaveTime;
    }

    public void SetCurTerrainLeaveTime(DateTime time)
    {
        if (CurTerrainData == null)
        {
            return;
        }

        // Stores the time as a long stamp from TimeUtils.GetLongTimeStamp. An unknown scene has
        // already been ignored by the check above.
        CurTerrainData.LeaveTime = (long)TimeUtils.GetLongTimeStamp(time);
    }

}
