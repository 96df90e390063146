/*
 * Runs the supervisor feature: periodic upgrade props placed on counters, unlocking and raising
 * supervisors with pieces and props, stat and income queries, card draws, the draw and piece
 * packs, the growth fund, and the supervisor pass. Persistent values live in the data service
 * reached through `SupervisorDataService`, and this class mostly validates, charges the backpack,
 * writes that service, and then fires events. `InitCtrl` starts timers that keep running across
 * scene changes. One drives upgrade-prop generation, one recomputes the growth-fund round each
 * second, and one checks the draw-pack and piece-pack loop numbers each second. `NewDay` repeats
 * the loop checks and also rolls the pass season and the pass tasks.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using Random = UnityEngine.Random;
using Sirenix.Utilities;
using System.Linq;
using DG.Tweening;

public class SupervisorCtrl : BaseCtrl
{
    /// <summary>
    /// Shortcut to the persisted supervisor data; most reads and writes in this class go through
    /// it.
    /// </summary>
    private SupervisorDataService SupervisorDataService => GameEntity.DataCtrl.Supervisor;

    /// <summary>
    /// Live upgrade-prop objects keyed by counter id. The data service keeps a matching entry with
    /// only the prop count, so add, remove and clear update both sides.
    /// </summary>
    public Dictionary<int, UpgradeProp> UpgradePropDict { get; } = new();
    /// <summary>
    /// Counter that is waiting for its upgrade prop to finish loading; -1 means none. It is set in
    /// `GenerateUpgradeProp` and reset at the end of `CreateUpgradeProp`.
    /// </summary>
    public int CurrentProcessingCountId { get; set; } = -1;

    /// <summary>
    /// Timer keys must stay distinct, because each one names a separate repeating timer registered
    /// in `InitCtrl`.
    /// </summary>
    private const string GenerateSupervisorUpgradePropTimerKey = "Supervisor_Generate_Upgrade_Prop_Collection";
    private const string SupervisorGrowthPackTimerKey = "Supervisor_Growth_Pack";
    private const string PerSecondTickKey = "Supervisor_PerSecondTickKey";

    /// <summary>
    /// Gate that spaces out generation. It is false at start and after each generation, and a
    /// delayed callback of `UpgradePropInternal * 60` seconds turns it back on.
    /// </summary>
    private bool isGenerableUpgradeProp;

    /// <summary>
    /// True only when the supervisor system is unlocked and the player is not in an activity scene.
    /// Upgrade-prop generation and pass-task registration both check it.
    /// </summary>
    public bool IsSupervisorAvailable => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Supervisor)
                                         && !GameEntity.DataCtrl.TerrainData.IsInActivityScene;

    /// <summary>
    /// Round and state of the growth fund as computed from the server clock on the last one-second
    /// tick. `UpdateGrowthPackRound` compares them with the persisted copies in the data service to
    /// detect a new round or a close.
    /// </summary>
    public SupervisorGrowthPackState CurrentGrowthPackState { get; private set; }

    private int CurrentGrowthPackRound { get; set; }

    /// <summary>
    /// Call order matters here. Unlocked devices are recorded once and pass tasks are registered
    /// before any timer fires. The first upgrade prop cannot appear until a full interval has
    /// passed, because the flag is only set by the delay.
    /// </summary>
    public override void InitCtrl()
    {
        RecordCurrentDeviceId();
        AddStatisticTaskData(); 
        GameEntity.TimerCtrl.AddTimer(SupervisorGrowthPackTimerKey, 1, -1, UpdateGrowthPackRound, destroyOnSceneChange: false);
        // Registered with a zero interval. The real pacing of generation comes from
        // `isGenerableUpgradeProp` and the delayed re-enable, not from this timer.
        GameEntity.TimerCtrl.AddTimer(GenerateSupervisorUpgradePropTimerKey, 0, -1, GenerateUpgradeProp, destroyOnSceneChange: false);
        // `UpgradePropInternal` is used as minutes. The value is turned into whole seconds, so 2.5
        // becomes 150 seconds.
        GameEntity.TimerCtrl.Delay((float)(int)(SupervisorConfigHelper.UpgradePropInternal * 60), () =>
        {
            isGenerableUpgradeProp = true;
        }, false);
        // 刮奖相关定时器检查
        GameEntity.TimerCtrl.AddTimer(PerSecondTickKey, 1f, -1, () =>
        {
            // Called every second, so a loop boundary is noticed within about a second of the
            // server time crossing it, even when no new day begins.
            TryUpdateDrawPackLoop();  
            TryUpdatePiecePropPackLoop();
        }, destroyOnSceneChange: false); 
    }

    public void AddUpgradeProp(int counterId, UpgradeProp upgradeProp)
    {
        UpgradePropDict[counterId] = upgradeProp;
        GameEntity.DataCtrl.Supervisor.AddUpgradeProp(counterId, upgradeProp.Count);
    }

    public void RemoveUpgradeProp(int counterId)
    {
        UpgradePropDict.Remove(counterId);
        GameEntity.DataCtrl.Supervisor.RemoveUpgradeProp(counterId);
    }

    public void ClearUpgradeProp()
    {
        // Each prop object is released before the dictionary is emptied, so the scene objects do
        // not outlive their entries.
        UpgradePropDict.Values.ForEach(e => { e.Release(); });
        UpgradePropDict.Clear();
        GameEntity.DataCtrl.Supervisor.ClearUpgradeProp();
    }

    private void GenerateUpgradeProp()
    {
        // Generation needs three things: supervisors available, offline generation of the activity
        // pass finished, and the interval gate open. If any is missing, the tick does nothing and
        // the gate stays as it is.
        if (!GameEntity.Supervisor.IsSupervisorAvailable
            || !GameEntity.ActivityPass.OfflineGenerationCompleted
            || !isGenerableUpgradeProp)
        {
            return;
        }

        // Picks the counter with the lowest id that has neither an activity-pass collection nor an
        // upgrade prop, is not the activity pass's current counter, is not a relay, and is not
        // counter 0. Ordering by id makes the choice the same on every tick.
        Counter counter = GameEntity.Device.Counters
            .OrderBy(c => c.counterId)
            .FirstOrDefault(c => !GameEntity.DataCtrl.ActivityPass.ContainsCollection(c.counterId) &&
                                 !GameEntity.DataCtrl.Supervisor.ContainsUpgradeProp(c.counterId) &&
                                 c.counterId != GameEntity.ActivityPass.CurrentProcessingCountId &&
                                 c.CounterType != CounterType.Relay &&
                                 c.counterId != 0);
        // When no counter is free or the prop limit is reached, the tick returns without closing
        // the gate, so a later tick can try again as soon as room appears.
        if (counter == null || UpgradePropDict.Values.Count >= SupervisorConfigHelper.UpgradePropLimit)
        {
            return;
        }

        int propId = SupervisorConfigHelper.GetLevelUpCommonPropId();
        // The count scales the unlock rate from per-hour to one interval in minutes. With a rate
        // of 120 and an interval of 5, the count is 120 / 60 * 5 = 10. A result below 1 is raised
        // to 1.
        double propCount = GameEntity.Supervisor.GetCurrentUnlockUpgradePropRate() / 60 *
                           SupervisorConfigHelper.UpgradePropInternal;
        propCount = Math.Max(propCount, 1);
        // The gate closes before the async creation starts, so ticks that arrive while the prefab
        // loads cannot start a second prop.
        isGenerableUpgradeProp = false;
        CurrentProcessingCountId = counter.counterId;
        // Fire-and-forget: the prop registers itself into `UpgradePropDict` when loading
        // completes, not before this method returns.
        CreateUpgradeProp(counter, propId, propCount).Coroutine();
        // Re-opens generation one full interval after this prop was started, not after it finished
        // loading.
        GameEntity.TimerCtrl.Delay((float)(int)(SupervisorConfigHelper.UpgradePropInternal * 60), () =>
        {
            isGenerableUpgradeProp = true;
        }, false);
    }

    private async ETTask CreateUpgradeProp(Counter counter, int propId, double propCount)
    {
        UpgradeProp upgradeProp =
            await GameEntity.GameObjectPool.Show<UpgradeProp>("Assets/ResBundles/Prefabs/Other/UpgradeProp.prefab");
        // The prop is placed just above and beside the counter's fee side: x + 0.5 and y + 0.3,
        // with the same z.
        await upgradeProp.OnShow(new Vector3(counter.FeeSide.x + 0.5f, counter.FeeSide.y + 0.3f, counter.FeeSide.z),
            counter.counterId, propId, propCount);
        // Registering through `GameEntity.Supervisor` stores the object and records its count in
        // the data service before the processing marker is cleared.
        GameEntity.Supervisor.AddUpgradeProp(counter.counterId, upgradeProp);
        CurrentProcessingCountId = -1;
    }

    public void ReduceSupervisorPieceNum(int supervisorId, double pieceNum)
    {
        // Spends pieces of the given supervisor, resolving its piece prop id from config.
        int pieceId = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId).PiecePropId;
        GameEntity.BackpackCtrl.CostProps(pieceId, pieceNum);
    }

    public void TryUnlockSupervisor(int propId)
    {
        // The argument is a piece prop id. The supervisor it belongs to is looked up from it.
        int supervisorId = SupervisorConfigHelper.GetSupervisorIdByPieceId(propId);

        Data_Supervisor supervisorConfig =
            SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
        double hasCount = GameEntity.BackpackCtrl.GetPropsCount(supervisorConfig.PiecePropId);
        int countToUnlock = supervisorConfig.CountToUnlock;
        // Not enough pieces for `CountToUnlock` means no unlock and no cost.
        if (hasCount < countToUnlock)
        {
            return;
        }

        // The cost is attempted only when the supervisor is not already owned. If the backpack
        // refuses the cost, nothing is unlocked.
        if (SupervisorDataService.HasSupervisor(supervisorId) ||
            !GameEntity.BackpackCtrl.CostProps(propId, countToUnlock))
        {
            return;
        }

        SupervisorDataService.UnlockSupervisor(supervisorId);

        // A new unlock fires three events in this order (unlock, star-up, level-up), so listeners
        // of each one refresh for the new supervisor.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Supervisor_Unlock, supervisorId));
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Supervisor_StarUp, supervisorId));
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Supervisor_LevelUp, supervisorId));
    }

    public void TryAddPiece(int supervisorId, int count, out bool hasRemain)
    {
        // Adds `count` pieces but never lets the held total exceed what is still needed to reach
        // max star. The surplus goes out as a generic quality-based prop.
        int residue = 0;
        Data_Supervisor supervisorConfig = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
        int pareId = supervisorConfig.PiecePropId;
        int propCount = (int)GameEntity.BackpackCtrl.GetPropsCount(pareId);
        int curStar = SupervisorDataService.GetNowStarById(supervisorId);
        int maxStar = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
        int maxPieceCount = 0;
        // Sums the pieces still needed from the current star to max star. Star 0 counts as a
        // single piece; every other star uses its star config's `UpgradeNeedPieceNum`. Example: at
        // star 0 with max 3, star 1 needing 10 and star 2 needing 20, the cap is 1 + 10 + 20 = 31.
        for (int i = curStar; i < maxStar; i++)
        {
            if (i == 0)
            {
                maxPieceCount++;
            }
            else
            {
                Data_SupervisorStar config = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, i);
                maxPieceCount += config.UpgradeNeedPieceNum;
            }
        }

        int total = propCount + count;
        int reduce;
        // Example with a cap of 31, 25 held and 10 added: total 35, residue 4, and 6 pieces added.
        // When more than the cap is already held, `reduce` is negative and the excess over the cap
        // is taken back.
        if (total > maxPieceCount)
        {
            residue = total - maxPieceCount;
            reduce = maxPieceCount - propCount;
        }
        else
        {
            reduce = count;
        }

        if (reduce > 0)
        {
            GameEntity.BackpackCtrl.AddProps(pareId, Math.Abs(reduce));
        }
        else
        {
            GameEntity.BackpackCtrl.CostProps(pareId, Math.Abs(reduce));
        }

        // Residue turns into the conversion prop for the supervisor's quality at its configured
        // ratio, so 4 residue at a ratio of 5 gives 20. `hasRemain` tells the caller that a
        // conversion happened.
        if (residue > 0)
        {
            (int convertPieceId, int conversionRatio) =
                SupervisorConfigHelper.GetConvertPropsBySupervisorQuality(supervisorConfig.Quality);
            GameEntity.BackpackCtrl.AddProps(convertPieceId, conversionRatio * residue);
            hasRemain = true;
        }
        else
        {
            hasRemain = false;
        }
    }

    #region 产出经理道具以及升级星级相关

    /// <summary>
    /// 不包括经理自身收益的收益
    /// </summary>
    /// <returns></returns>
    public double GetCurrentUnlockUpgradePropRate()
    {
        // Uses the scene recorded in terrain data, so the rate follows whichever scene is current.
        return GetUnlockUpgradePropRate(GameEntity.DataCtrl.TerrainData.CurrentScene);
    }

    public double GetUnlockUpgradePropRate(int terrainId)
    {
        // Rate is the terrain's base value plus the extra value of each unlocked device. Base 100
        // with devices worth 5 and 10 gives 115.
        double baseValue = TerrainCfgHelper.GetTerrainCfg(terrainId).SupervisorUpgradePropBaseValue;

        double value = GameEntity.DataCtrl.TerrainData
            .GetUnlockedDevices(terrainId)
            .Sum(d => DeviceCfgHelper.GetDeviceCfg(d).SupervisorUpgradePropExtraValue);

        return baseValue + value;
    }

    /// <summary>
    /// 不包括经理自身收益的收益
    /// </summary>
    /// <returns></returns>
    public double GetAllUpgradePropRate(int terrainId)
    {
        // Same sum as the unlocked version, but over every device in the terrain, which gives the
        // rate when everything is unlocked.
        double baseValue = TerrainCfgHelper.GetTerrainCfg(terrainId).SupervisorUpgradePropBaseValue;

        double value = DeviceCfgHelper.GetAllDeviceIdInTerrain(terrainId)
            .Sum(d => DeviceCfgHelper.GetDeviceCfg(d).SupervisorUpgradePropExtraValue);

        return baseValue + value;
    }

    public double GetDeviceUpgradePropRate(int deviceId)
    {
        return DeviceCfgHelper.GetDeviceCfg(deviceId).SupervisorUpgradePropExtraValue;
    }

    public bool IsReachMaxLevel(int supervisorId)
    {
        int nowStar = SupervisorDataService.GetNowStarById(supervisorId);
        int nowLevel = SupervisorDataService.GetNowLevelById(supervisorId);
        // The level cap depends on the current star, so starring up can lift the cap and make
        // levelling possible again.
        int maxLevel = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId, nowStar);
        return nowLevel >= maxLevel;
    }

    public bool HasEnoughLevelUpProp(int supervisorId)
    {
        int nowLevel = SupervisorDataService.GetNowLevelById(supervisorId);
        Data_SupervisorLevel levelConfig = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, nowLevel);
        // `LevelUpPropIds` and `LevelUpPropNums` are parallel arrays: entry i of one pairs with
        // entry i of the other. Any single shortage returns false at once.
        for (int i = 0; i < levelConfig.LevelUpPropIds.Length; i++)
        {
            int propId = levelConfig.LevelUpPropIds[i];
            int needCount = levelConfig.LevelUpPropNums[i];
            if (GameEntity.BackpackCtrl.GetPropsCount(propId) < needCount)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Unlike the plain overload, this one checks every required prop and reports each shortfall.
    /// Holding 3 of a prop that needs 10 adds (propId, 7).
    /// </summary>
    public bool HasEnoughLevelUpProp(int supervisorId, out List<(int propId, double count)> noEnoughProps)
    {
        noEnoughProps = new List<(int propId, double count)>();
        int nowLevel = SupervisorDataService.GetNowLevelById(supervisorId);
        Data_SupervisorLevel levelConfig = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, nowLevel);
        for (int i = 0; i < levelConfig.LevelUpPropIds.Length; i++)
        {
            int propId = levelConfig.LevelUpPropIds[i];
            double hasCount = GameEntity.BackpackCtrl.GetPropsCount(propId);
            double needCount = levelConfig.LevelUpPropNums[i];
            double diff = hasCount - needCount;
            if (diff < 0)
            {
                noEnoughProps.Add((levelConfig.LevelUpPropIds[i], Math.Abs(diff)));
            }
        }

        if (noEnoughProps.Count > 0)
        {
            return false;
        }

        return true;
    }

    public void LevelUpSupervisor(int supervisorId)
    {
        // Both guards run again here, so callers may invoke this without checking first. A
        // supervisor at the cap or short of props is left unchanged.
        if (IsReachMaxLevel(supervisorId) || !HasEnoughLevelUpProp(supervisorId))
        {
            return;
        }

        // The level is read before it is raised, so the cost comes from the current level's
        // config.
        int nowLevel = SupervisorDataService.GetNowLevelById(supervisorId);
        Data_SupervisorLevel levelConfig = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, nowLevel);
        for (int i = 0; i < levelConfig.LevelUpPropIds.Length; i++)
        {
            int propId = levelConfig.LevelUpPropIds[i];
            int needCount = levelConfig.LevelUpPropNums[i];
            GameEntity.BackpackCtrl.CostProps(propId, needCount);
        }

        // The level is raised only after every cost has been deducted. The tracking call then
        // reads the new level.
        SupervisorDataService.AddSupervisorLevel(supervisorId);
        GameEntity.EventCtrl.TriggerEvent(
            EventArgsPool.Args1(GameEventDefines.Supervisor_LevelUp, supervisorId));
        GameEntity.EventTrackCtrl.EventSupervisorLvlUp(supervisorId, SupervisorDataService.GetNowLevelById(supervisorId));
    }

    public bool IsReachMaxStar(int supervisorId)
    {
        int nowStar = SupervisorDataService.GetNowStarById(supervisorId);
        int maxStar = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
        return nowStar >= maxStar;
    }

    /// <summary>
    /// `missing` is how many pieces are short for the current star's upgrade. Holding 7 when 10 are
    /// needed gives 3; enough pieces gives 0.
    /// </summary>
    public bool HasEnoughStarUpPiece(int supervisorId, out int missing)
    {
        int nowStar = SupervisorDataService.GetNowStarById(supervisorId);
        Data_SupervisorStar starConfig = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, nowStar);
        int pieceId = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId).PiecePropId;
        int needCount = starConfig.UpgradeNeedPieceNum;
        double hasCount = GameEntity.BackpackCtrl.GetPropsCount(pieceId);
        double diff = hasCount - needCount;
        if (diff < 0)
        {
            missing = (int)-diff;
            return false;
        }

        missing = 0;
        return true;
    }

    public void StarUpSupervisor(int supervisorId)
    {
        if (IsReachMaxStar(supervisorId) || !HasEnoughStarUpPiece(supervisorId, out _))
        {
            return;
        }

        // The current star's config defines the cost. The star is raised only after the pieces are
        // spent.
        int nowStar = SupervisorDataService.GetNowStarById(supervisorId);
        Data_SupervisorStar starConfig = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, nowStar);
        int pieceId = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId).PiecePropId;
        GameEntity.BackpackCtrl.CostProps(pieceId, starConfig.UpgradeNeedPieceNum);
        SupervisorDataService.AddSupervisorStar(supervisorId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Supervisor_StarUp, supervisorId));
        GameEntity.EventTrackCtrl.EventSupervisorStarUp(supervisorId, SupervisorDataService.GetNowStarById(supervisorId));
    }

    #endregion

    #region 属性获取相关

    /// <summary>
    /// Income multiplies the star income by the level value. A missing star or level config gives
    /// 0, which makes the whole product 0.
    /// </summary>
    public double GetSupervisorCurrentIncome(int supervisorId)
    {
        Data_SupervisorStar starConfig =
            SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId,
                SupervisorDataService.GetNowStarById(supervisorId));
        double income = starConfig?.Income ?? 0;
        double levelRatio = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId,
            SupervisorDataService.GetNowLevelById(supervisorId))?.Income ?? 0;
        double finalIncome = income * levelRatio;
        return finalIncome;
    }

    public double GetCurrentSceneLowestSupervisorIncome()
    {
        // Returns 0 as soon as any device in the scene has level 0 or below, or any device's
        // supervisor is not owned. Otherwise it returns the smallest current income among the
        // supervisors of the scene's devices.
        if (GameEntity.Device.Devices.Any(d => d.Lvl <= 0))
        {
            return 0;
        }

        if (GameEntity.Device.Devices.Select(d => DeviceCfgHelper.GetDeviceCfg(d.Id).SupervisorId)
            .Any(supervisorId => !SupervisorDataService.HasSupervisor(supervisorId)))
        {
            return 0;
        }

        return GameEntity.Device.Devices.Min(d =>
            GetSupervisorCurrentIncome(DeviceCfgHelper.GetDeviceCfg(d.Id).SupervisorId));
    }


    /// <summary>
    /// 获取当前指定经理的攻击力，不受神器影响
    /// </summary>
    public double GetSupervisorCurrentAttack(int supervisorId)
    {
        // Attack and health add the star and level contributions, while income multiplies them. A
        // missing config adds 0.
        Data_SupervisorStar starConfig =
            SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId,
                SupervisorDataService.GetNowStarById(supervisorId));
        double staInc = starConfig?.Attack ?? 0;
        double lvlInc = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId,
            SupervisorDataService.GetNowLevelById(supervisorId))?.Attack ?? 0;
        double increase = staInc + lvlInc;
        return increase;
    }

    /// <summary>
    /// 获取当前指定经理生命值 不受神器影响
    /// </summary>
    public double GetSupervisorCurrentHealth(int supervisorId)
    {
        Data_SupervisorStar starConfig =
            SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId,
                SupervisorDataService.GetNowStarById(supervisorId));
        double staInc = starConfig?.Health ?? 0;
        double lvlInc = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId,
            SupervisorDataService.GetNowLevelById(supervisorId))?.Health ?? 0;
        double value = staInc + lvlInc;
        return value;
    }

    /// <summary>
    /// 获取假装指定星级，等级时，该经理的收益 
    /// </summary>
    public double GetSupervisorIncome(int supervisorId, int star, int level)
    {
        // The star and level are taken as given, so the UI can preview stats at levels the
        // supervisor does not have.
        Data_SupervisorStar starConfig = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, star);
        double sta = starConfig?.Income ?? 0;
        double lev = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, level)?.Income ?? 0;
        double income = sta * lev;
        return income;
    }

    public double GetSupervisorAttack(int supervisorId, int star, int level)
    {
        Data_SupervisorStar starConfig = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, star);
        double staInc = starConfig?.Attack ?? 0;
        double lvlInc = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, level)?.Attack ?? 0;
        double increase = staInc + lvlInc;
        return increase;
    }

    public double GetSupervisorHealth(int supervisorId, int star, int level)
    {
        Data_SupervisorStar starConfig = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, star);
        double staInc = starConfig?.Health ?? 0;
        double lvlInc = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, level)?.Health ?? 0;
        double value = staInc + lvlInc;
        return value;
    }

    /// <summary>
    /// 计算所有属性包括等级星级的加成
    /// </summary>
    /// <returns></returns>
    public double GetAllSupervisorOwnedAtk()
    {
        // Adds the owned-bonus attack from the current star and level config of every owned
        // supervisor; missing configs add nothing.
        double atk = 0;
        List<int> allSupervisor = SupervisorDataService.AllHasSupervisors();
        foreach (int supervisorId in allSupervisor)
        {
            int star = SupervisorDataService.GetNowStarById(supervisorId);
            int level = SupervisorDataService.GetNowLevelById(supervisorId);
            Data_SupervisorStar starConfig =
                SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, star);
            Data_SupervisorLevel levelConfig =
                SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, level);
            if (starConfig != null)
            {
                atk += starConfig.OwnedAttack;
            }

            if (levelConfig != null)
            {
                atk += levelConfig.OwnedAttack;
            }
        }

        return atk;
    }

    public double GetAllSupervisorOwnedHealth()
    {
        // Same accumulation as the attack total, using the `OwnedHealth` fields.
        double health = 0;
        List<int> allSupervisor = SupervisorDataService.AllHasSupervisors();
        foreach (int supervisorId in allSupervisor)
        {
            int star = SupervisorDataService.GetNowStarById(supervisorId);
            int level = SupervisorDataService.GetNowLevelById(supervisorId);
            Data_SupervisorStar starConfig =
                SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, star);
            Data_SupervisorLevel levelConfig =
                SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, level);
            if (starConfig != null)
            {
                health += starConfig.OwnedHealth;
            }

            if (levelConfig != null)
            {
                health += levelConfig.OwnedHealth;
            }
        }

        return health;
    }

    #endregion

    /// <summary>
    /// Sorts every configured supervisor into owned, reachable but not owned (its stage is at or
    /// before the current terrain), and not yet reachable. Each list is then sorted for display.
    /// </summary>
    public (List<SupervisorSlotData> has, List<SupervisorSlotData> ableAppear, List<SupervisorSlotData> wait)
        GetSupervisorSlotDataList()
    {
        List<SupervisorSlotData> hasData = new List<SupervisorSlotData>();
        List<SupervisorSlotData> ableAppear = new List<SupervisorSlotData>();
        List<SupervisorSlotData> waitData = new List<SupervisorSlotData>();
        //先生成所有经理的Data数据
        foreach (int supervisorId in SupervisorConfigHelper.AllSupervisorIds)
        {
            Data_Supervisor cfg = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
            int id = supervisorId;
            bool isUnlocked = SupervisorDataService.HasSupervisor(supervisorId);
            int curScene = GameEntity.Terrain.CurrentTerrainId;
            // Reachability compares the supervisor's stage id with the current terrain id, so
            // stage ids and terrain ids must share one ordering.
            bool isArriveTerrain = cfg.StageId <= curScene;
            string arrTerrainName = TerrainCfgHelper.GetChapterAndLvString(cfg.StageId);
            int arrTerrainId = cfg.StageId;
            SupervisorQuality quality = cfg.Quality;
            JobType job = cfg.Job;
            int level = SupervisorDataService.GetNowLevelById(supervisorId);
            int star = SupervisorDataService.GetNowStarById(supervisorId);
            int maxStar = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
            int id2 = cfg.PiecePropId;
            int appearanceId = cfg.AppearanceId;
            double pieceNum = GameEntity.BackpackCtrl.GetPropsCount(id2);
            double piecesNeed = cfg.CountToUnlock;
            bool isWorking = false;
            // For owned supervisors the piece target is the next star's cost instead of the unlock
            // count; a missing star config shows 0.
            if (isUnlocked)
            {
                piecesNeed = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, star)?.UpgradeNeedPieceNum ?? 0;
                isWorking = SupervisorDataService.GetSupervisorWorkingStateById(supervisorId);
            }

            SupervisorSlotData slotData = new SupervisorSlotData()
            {
                SupervisorId = id,
                IsUnlocked = isUnlocked,
                IsArriveTerrain = isArriveTerrain,
                ArriveTerrainName = arrTerrainName,
                ArriveTerrainId = arrTerrainId,
                Quality = quality,
                Job = job,
                AppearanceId = appearanceId,
                Level = level,
                Star = star,
                MaxStar = maxStar,
                PieceNum = pieceNum,
                NextStarPieceNum = piecesNeed,
                IsWorking = isWorking
            };
            if (isUnlocked)
            {
                hasData.Add(slotData);
            }
            else if (isArriveTerrain)
            {
                ableAppear.Add(slotData);
            }
            else
            {
                waitData.Add(slotData);
            }
        }

        //排序
        hasData.Sort((a, b) =>
        {
            // Every entry in this list is unlocked, so the first key never separates two entries.
            // The order in effect is quality descending, star descending, level descending, then
            // id ascending.
            int res = b.IsUnlocked.CompareTo(a.IsUnlocked);
            if (res != 0) return res;

            res = b.Quality.CompareTo(a.Quality);
            if (res != 0) return res;

            res = b.Star.CompareTo(a.Star);
            if (res != 0) return res;
            res = b.Level.CompareTo(a.Level);
            if (res != 0) return res;

            return a.SupervisorId.CompareTo(b.SupervisorId);
        });
        // Reachable but not owned: higher quality first, then id.
        ableAppear.Sort((a, b) =>
        {
            int res = b.Quality.CompareTo(a.Quality);
            if (res != 0) return res;
            return a.SupervisorId.CompareTo(b.SupervisorId);
        });
        // Unreachable: the nearest stage first, then higher quality, then id.
        waitData.Sort((a, b) =>
        {
            int res = a.ArriveTerrainId.CompareTo(b.ArriveTerrainId);
            if (res != 0) return res;
            res = b.Quality.CompareTo(a.Quality);
            if (res != 0) return res;
            return a.SupervisorId.CompareTo(b.SupervisorId);
        });

        return (hasData, ableAppear, waitData);
    }

    #region 经理红点相关

    public bool IsRedDotSupervisorInventory()
    {
        // Stops at the first owned supervisor that can star up, is flagged new, or can level up.
        // It returns false only when no owned supervisor meets any of these.
        foreach (int supervisorId in SupervisorDataService.AllHasSupervisors())
        {
            if (IsCanStarUp(supervisorId))
            {
                return true;
            }

            if (SupervisorDataService.IsNewSupervisor(supervisorId))
            {
                return true;
            }
            
            if (IsCanLevelUp(supervisorId))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True only when below the level cap and holding every level-up prop.
    /// </summary>
    public bool IsCanLevelUp(int supervisorId)
    {
        bool isReachMaxLevel = IsReachMaxLevel(supervisorId);
        bool hasEnoughLevelUpProp = HasEnoughLevelUpProp(supervisorId);
        if (!isReachMaxLevel && hasEnoughLevelUpProp)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True only when below the star cap and holding enough pieces for the next star.
    /// </summary>
    public bool IsCanStarUp(int supervisorId)
    {
        bool isReachMaxStar = IsReachMaxStar(supervisorId);
        bool hasEnoughStarUpPiece = HasEnoughStarUpPiece(supervisorId, out int missing);
        if (!isReachMaxStar && hasEnoughStarUpPiece)
        {
            return true;
        }

        return false;
    }

    #endregion

    /// <summary>
    /// Effect value 1-3 of skill skillId at the supervisor's current star; 0 when there is no
    /// supervisor (id 0), it is not owned, or it lacks the skill or has it at level 0.
    /// </summary>
    public double GetSkillEffectValue(int supervisorId, int skillId, int effectIndex)
    {
        // Each step depends on the one before: an id of 0 or below gives star 0, star 0 gives no
        // config, no config gives slot -1, a negative slot gives level 0, and level 0 gives no
        // skill row.
        int star = supervisorId > 0 ? SupervisorDataService.GetNowStarById(supervisorId) : 0;
        var config = star > 0 ? SupervisorConfigHelper.GetSupervisorConfigById(supervisorId) : null;
        // The slot index of the skill in `config.Skills` also selects the matching `SubSkills`
        // entry and the per-star skill level.
        int slot = config == null ? -1 : Array.IndexOf(config.Skills, skillId);
        int level = slot < 0 ? 0 : SupervisorConfigHelper.GetSupervisorStarSkillLevel(supervisorId, star, slot);
        var skill = level > 0 ? SupervisorConfigHelper.GetSupervisorSkillLevelById(skillId, config.SubSkills[slot], level) : null;
        if (skill == null)
        {
            return 0;
        }
        // Any index other than 1 or 2 reads `EffectValue3`.
        return effectIndex == 1 ? skill.EffectValue1 : effectIndex == 2 ? skill.EffectValue2 : skill.EffectValue3;
    }

    /// <summary>
    /// Stores the working flag only; no event is fired here.
    /// </summary>
    public void ApplySupervisorWork(int supervisorId, bool isWorking)
    {
        SupervisorDataService.SetSupervisorIsWorking(supervisorId, isWorking);
    }
    
    /// <summary>
    /// The common and super draw members from here down are thin wrappers that forward to the data
    /// service. Draw counts, levels, free times and video limits all live there.
    /// </summary>
    public int GetCommonDrawLevel()
    {
        return SupervisorDataService.GetCommonDrawLevel();
    }

    public void AddCommonDraw(int count)
    {
        SupervisorDataService.AddCommonDrawCount(count);
    }

    public bool IsReachMaxCommonDrawLevel()
    {
        return SupervisorDataService.IsReachMaxCommonDrawLevel();
    }

    public int GetCommonDrawCount()
    {
        return SupervisorDataService.GetCommonDrawCount();
    }

    public int GetNextCommonDrawCount()
    {
        return SupervisorDataService.GetNextCommonDrawCount();
    }

    public int GetSuperDrawCount()
    {
        return SupervisorDataService.GetSuperDrawCount();
    }

    public void AddSuperDraw(int count)
    {
        SupervisorDataService.AddSuperDrawCount(count);
    }

    public bool CanClaimSuperDrawReward()
    {
        return SupervisorDataService.CanClaimSuperDrawReward();
    }

    /// <summary>
    /// Pity is reached when the count of draws without a legendary is at or above the configured
    /// threshold.
    /// </summary>
    public bool IsReachLegendaryPityCount()
    {
        return SupervisorDataService.GetNoDrawLegendaryCount() >=
               SupervisorConfigHelper.GetSuperLegendaryPityCount();
    }

    /// <summary>
    /// With a threshold of 50 and 47 draws without a legendary, 3 draws remain. The result goes
    /// negative once the count passes the threshold.
    /// </summary>
    public int GetRemainingNoDrawLegendaryCount()
    {
        return SupervisorConfigHelper.GetSuperLegendaryPityCount() -
               SupervisorDataService.GetNoDrawLegendaryCount();
    }

    public void ResetSuperDrawCount()
    {
        SupervisorDataService.ResetSuperDrawCount();
    }

    public void ResetNoLegendaryCount()
    {
        SupervisorDataService.ResetNoLegendaryCount();
    }

    public bool HasFreeClaimTimes()
    {
        return SupervisorDataService.HasFreeClaimTimes();
    }

    public void CostTodayFreeDrawTimes()
    {
        SupervisorDataService.CostTodayFreeDrawTimes();
    }

    public bool CanWatchVideo()
    {
        return SupervisorDataService.CanWatchVideo();
    }

    public void WatchVideo()
    {
        SupervisorDataService.WatchVideo();
    }

    /// <summary>
    /// Daily order: data-service reset, then pass tasks are cleared and re-registered, then the
    /// pass season is checked, then both pack loops are checked.
    /// </summary>
    public void NewDay()
    {
        SupervisorDataService.NewDay();
        ResetStatisticTaskData();
        //Pass新一天重置
        SupervisorPassSystemTimePass();

        // 刮奖相关
        TryUpdateDrawPackLoop();  //刮奖相关的每日
        TryUpdatePiecePropPackLoop();
    }

    public List<int> GetCommonDrawCards(int count)
    {
        List<int> resIds = new List<int>();
        // The odds come from the common draw config for the player's current common draw level, so
        // levelling the common draw changes the odds.
        Data_SupervisorCommonDraw config =
            SupervisorConfigHelper.GetSupervisorCommonDrawByDrawLevel(GetCommonDrawLevel());
        List<float> aList = new List<float>();
        aList.Add(config.Rare);
        aList.Add(config.Epic);
        aList.Add(config.Legendary);
        aList.Add(config.Mythical);

        // Each card first rolls a quality, then picks a supervisor of that quality from the
        // current terrain's common pool.
        for (int i = 0; i < count; i++)
        {
            // The weights are listed Rare, Epic, Legendary, Mythical, and index i is cast to
            // quality value i + 1. The list order must follow the enum order.
            SupervisorQuality quality = (SupervisorQuality)(GetRandomIndex(aList) + 1);
            int curTerrainLevel = GameEntity.Terrain.CurrentTerrainId;
            int randomId = GetRandomOneQualityCardInCommonLevelPool(curTerrainLevel, quality);
            resIds.Add(randomId);
        }

        //开始第一生，检测新手配置
        if (!SupervisorDataService.HasParticipatedDraw())
        {
            // On the player's first draw, the first card is replaced with the supervisor of the
            // first device and the first-draw flag is set, so this happens once.
            resIds[0] = GameEntity.Device.Devices[0].SupervisorId;
            SupervisorDataService.SetHasFirstDrawSupervisor();
        }

        return resIds;
    }

    /// <summary>
    /// Same per-card procedure as the common draw, but with the super-draw quality rates and the
    /// rate-up pool. There is no first-draw override.
    /// </summary>
    public List<int> GetSuperDrawCards(int count)
    {
        List<int> resIds = new List<int>();
        List<float> aList = new List<float>();
        aList.Add(SupervisorConfigHelper.GetSuperDrawRate(SupervisorQuality.Rare));
        aList.Add(SupervisorConfigHelper.GetSuperDrawRate(SupervisorQuality.Epic));
        aList.Add(SupervisorConfigHelper.GetSuperDrawRate(SupervisorQuality.Legendary));
        aList.Add(SupervisorConfigHelper.GetSuperDrawRate(SupervisorQuality.Mythical));
        for (int i = 0; i < count; i++)
        {
            SupervisorQuality quality = (SupervisorQuality)(GetRandomIndex(aList) + 1);
            int curTerrainLevel = GameEntity.Terrain.CurrentTerrainId;
            int randomId = GetRandomOneQualityCardWithRateUpInSuperLevelPool(curTerrainLevel, quality);
            resIds.Add(randomId);
        }

        return resIds;
    }

    /// <summary>
    /// 普通关卡抽卡，返回符合ID
    /// </summary>
    /// <param name="terrainLevel"></param>
    /// <param name="quality"></param>
    /// <returns></returns>
    public int GetRandomOneQualityCardInCommonLevelPool(int terrainLevel, SupervisorQuality quality)
    {
        // Without a pool row for the terrain, every configured supervisor is a candidate.
        Data_SupervisorDrawlPool poolConfig =
            SupervisorConfigHelper.GetSupervisorDrawlPoolByLevel(terrainLevel); //获取当前关卡对应的try配置表
        List<int> poolList;
        if (poolConfig != null)
        {
            poolList = poolConfig.CommonPool.ToList();
        }
        else
        {
            poolList = SupervisorConfigHelper.AllSupervisorIds.ToList();
        }
        //剔除超过当前关卡的随从
        int curLevelTerrain = GameEntity.Terrain.CurrentTerrainId;
        // Removes supervisors whose stage is beyond the current terrain id. The filter uses the
        // current terrain rather than `terrainLevel`. Walking backwards keeps `RemoveAt` from
        // skipping the element after each removal.
        for (int i = poolList.Count - 1; i >= 0; i--)
        {
            if (SupervisorConfigHelper.GetSupervisorConfigById(poolList[i]).StageId > curLevelTerrain)
            {
                poolList.RemoveAt(i);
            }
        }
        List<int> qualityPoolSupervisorIds =
            SupervisorConfigHelper.GetQualitySupervisorIdsInTargetPool(poolList, quality); //拿到卡池里面对应品质的随从
        List<int> allSupervisorInThisQuality =
            SupervisorConfigHelper.GetQualitySupervisorIdsInTargetPool(SupervisorConfigHelper.AllSupervisorIds,
                quality); //拿到全部随从里面的对应品质的随从列表

        // An empty result after filtering logs an error and falls back to any supervisor of that
        // quality. The fallback list is not stage-filtered.
        if (qualityPoolSupervisorIds == null || qualityPoolSupervisorIds.Count == 0)
        {
            Debug.LogError($"GetRandomOneQualityCardInCommonLevelPool: 当前关卡你没有配置普通卡池,将返回任意一张同品质经理");
            return allSupervisorInThisQuality.Random();
        }

        return qualityPoolSupervisorIds.Random();
    }

    /// <summary>
    /// 高级抽卡池，返回跑龙套以及UP后的随从ID
    /// </summary>
    /// <param name="terrainLevel"></param>
    /// <param name="quality"></param>
    /// <returns></returns>
    public int GetRandomOneQualityCardWithRateUpInSuperLevelPool(int terrainLevel, SupervisorQuality quality)
    {
        Data_SupervisorDrawlPool poolConfig =
            SupervisorConfigHelper.GetSupervisorDrawlPoolByLevel(terrainLevel); //获取当前关卡对应的try配置表
        List<int> poolList;
        if (poolConfig != null)
        {
            poolList = poolConfig.SuperPool.ToList();
        }
        else
        {
            poolList = SupervisorConfigHelper.AllSupervisorIds.ToList();
        }
        //剔除超过当前关卡的随从
        int curLevelTerrain = GameEntity.Terrain.CurrentTerrainId;
        for (int i = poolList.Count - 1; i >= 0; i--)
        {
            if (SupervisorConfigHelper.GetSupervisorConfigById(poolList[i]).StageId > curLevelTerrain)
            {
                poolList.RemoveAt(i);
            }
        }
        // Rate-up cards come from the terrain's config for this quality. They are not passed
        // through the stage filter applied to the pool.
        List<int> rateUpCardsInSuperPoolThisQuality =
            SupervisorConfigHelper.GetSuperDrawRateUpCardsWithTerrainLevel(terrainLevel,
                quality); //拿到当前关卡里面的UP 卡
        List<int> qualityPoolSupervisorIds =
            SupervisorConfigHelper.GetQualitySupervisorIdsInTargetPool(poolList, quality); //拿到卡池里面对应品质的随从
        List<int> allSupervisorInThisQuality =
            SupervisorConfigHelper.GetQualitySupervisorIdsInTargetPool(SupervisorConfigHelper.AllSupervisorIds,
                quality); //拿到全部随从里面的对应品质的随从列表
        // Same fallback as the common pool: with no eligible pool entries, any supervisor of the
        // quality becomes a candidate, and the rate-up roll still follows.
        if (qualityPoolSupervisorIds == null || qualityPoolSupervisorIds.Count == 0)
        {
            Debug.LogError($"GetRandomOneQualityCardInCommonLevelPool: 当前关卡你没有配置高级卡池,将返回任意一张同品质经理");
            qualityPoolSupervisorIds = allSupervisorInThisQuality;
        }

        // The rate-up chance is computed from the rate-up list, the candidate pool and the quality
        // before the empty check below, so it is computed even when it goes unused.
        float rateUpRate = SupervisorConfigHelper.GetRateUpRate(rateUpCardsInSuperPoolThisQuality,
            qualityPoolSupervisorIds,
            quality); //根据卡池信息获取UP的概率

        //没有UP卡，返回跑龙套
        if (rateUpCardsInSuperPoolThisQuality == null || rateUpCardsInSuperPoolThisQuality.Count == 0)
        {
            return qualityPoolSupervisorIds.Random();
        }

        //有UP卡
        if (Random.Range(0f, 1f) < rateUpRate)
        {
            // A uniform roll in [0, 1) under the rate-up chance picks a rate-up card; otherwise a
            // card comes from the normal pool.
            return rateUpCardsInSuperPoolThisQuality.Random();
        }

        return qualityPoolSupervisorIds.Random();
    }


    /// <summary>
    /// 获取将随机返回那个索引的对象
    /// 根据权重返回假设 {3,2,1}  则返回  0 概率50    1  33    2  16
    /// </summary>
    private int GetRandomIndex(List<float> allWeights)
    {
        // A null or empty weight list gives index 0. When every weight is zero, each index is
        // equally likely.
        if (allWeights == null || allWeights.Count == 0)
            return 0;

        float totalWeight = allWeights.Sum();
        if (totalWeight == 0)
            return Random.Range(0, allWeights.Count);

        // Roulette selection: the roll falls in the first cumulative band that exceeds it. With
        // weights {3, 2, 1} and a roll of 4, the sums run 3 then 5, so index 1 is returned.
        float randomValue = Random.Range(0, totalWeight);
        float cumulativeWeight = 0f;

        for (int i = 0; i < allWeights.Count; i++)
        {
            cumulativeWeight += allWeights[i];
            if (randomValue < cumulativeWeight)
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Opens the store page first, then closes the supervisor level-up and star-up windows that may
    /// sit over it.
    /// </summary>
    public void JumpToDrawShop()
    {
        GameEntity.Store.JumpToShop(StorePageEnum.Supervisor, StoreSubPageEnum.SupervisorShop);
        GameEntity.UICtrl.CloseWindow<UISupervisorLevelUpWindow>();
        GameEntity.UICtrl.CloseWindow<UISupervisorStarUpWindow>();
    }

    public void JumpToDayWeekShop()
    {
        GameEntity.Store.JumpToShop(StorePageEnum.RepetitionOnSale, StoreSubPageEnum.EverydayPack);
        GameEntity.UICtrl.CloseWindow<UISupervisorLevelUpWindow>();
        GameEntity.UICtrl.CloseWindow<UISupervisorStarUpWindow>();
    }

    #region 刮奖相关

    public void BuyDrawPack(int packLevel)
    {
        // The pack's contents come from the config for the requested pack level.
        Data_SupervisorDrawPack config =
            SupervisorConfigHelper.GetDataSupervisorDrawPackByLevel(packLevel);

        List<BaseRewardItem> _rewardItemList = new List<BaseRewardItem>();

        for (int i = 0; i < config.PropIds.Length; i++)
        {
            int rewardId = config.PropIds[i];
            int rewardCount = config.PropCounts[i];
            BaseRewardItem brt = BaseRewardItem.CreateByRewardId(rewardId, rewardCount);
            // Every item is granted as it is created. The list is kept only so the reward window
            // can show it.
            brt.RewardGet(false);
            _rewardItemList.Add(brt);
        }

        // The pack level rises and the current loop is stored as the bought loop.
        // `TryUpdateDrawPackLoop` later measures skipped loops from that value.
        SupervisorDataService.AddDrawPackLevel();
        //记录当前批次
        SupervisorDataService.SetDrawPackBoughtLoop(SupervisorDataService.GetNowDrawPackLoop());

        GameEntity.UICtrl.CloseWindow<UISupervisorPropPackWindow>();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) => { win.InitView(_rewardItemList.ToArray()); });
        //重置当前UI
        SupervisorDataService.ResetDrawPackEntry();
    }

    /// <summary>
    /// Activates the entry only when it is not already available, so repeated calls do not reset
    /// it.
    /// </summary>
    public void ActiveDrawPackWindow()
    {
        if (SupervisorDataService.IsDrawPackEntryAvailable())
            return;

        SupervisorDataService.ActiveDrawPackEntry();
    }

    public void TryUpdateDrawPackLoop()
    {
        DateTime now = GameEntity.DateTimeServer.Now;
        // Loop numbers count from the configured first prize-pool date, in whole loop durations
        // rounded up.
        int[] startTimeIntArr = SupervisorConfigHelper.GetFirstPrizePoolStartTime();
        DateTime startDateTime = new DateTime(startTimeIntArr[0], startTimeIntArr[1], startTimeIntArr[2]);
        TimeSpan differenceInSeconds = now - startDateTime;
        long totalSeconds = (long)differenceInSeconds.TotalSeconds;
        int durationSeconds = SupervisorConfigHelper.GetDrawPackLoopDurationSeconds();
        // Rounding up means any part of a loop counts as that loop. With a 86400-second duration,
        // 100000 elapsed seconds give ceil(1.157) = 2.
        int pass = Mathf.CeilToInt(totalSeconds / (float)durationSeconds);
        if (pass < 0)
        {
            pass = 1;
        }
        // Work happens only when the loop number changes, so the per-second calls are cheap
        // between boundaries.
        if (SupervisorDataService.GetNowDrawPackLoop() !=
            pass)
        {
            SupervisorDataService.ResetDrawPackEntry();
            SupervisorDataService.SetDrawPackLoop(pass);
            int lastPay = SupervisorDataService.LastHasBoughtDrawPackLoop(); //上次的批次
            // Each full loop skipped without a purchase lowers the pack level by one, and the loop
            // right after a purchase is not counted. Example: bought in loop 3, now loop 6: 6 - 3
            // - 1 = 2 levels lost.
            int passLoop = SupervisorDataService.GetNowDrawPackLoop() - lastPay - 1; //减掉一个 进入新的刷新周期，周期差额
            passLoop = Math.Max(passLoop, 0);
            SupervisorDataService.SubtractDrawPackLevel(passLoop); //累计购买次数减少
            // Stores now minus one as the last handled loop, so the next boundary without a
            // purchase costs exactly one level. Moving from 6 to 7 gives 7 - 5 - 1 = 1.
            SupervisorDataService.SetDrawPackBoughtLoop(SupervisorDataService
                .GetNowDrawPackLoop() - 1); //记录批次  刷新为上一次处理过的时间
        }
    }

    #endregion

    #region 整备区碎片礼包相关

    public void BuyPiecePropPack()
    {
        // The pack's supervisor comes from the piece id stored in the data service, and the pack
        // config is chosen by that supervisor and the stored pack level.
        int supervisorId = SupervisorConfigHelper.GetSupervisorIdByPieceId(this.SupervisorDataService.GetPiecePropPackPieceId());
        Data_Supervisor supervisorConfig = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
        int supervisorLevel = this.SupervisorDataService.GetPiecePropPackLevel();

        Data_SupervisorPiecePropPack config = SupervisorConfigHelper.GetDataSupervisorPiecePropPackBySusprvisorLevel(supervisorId, supervisorLevel);

        List<BaseRewardItem> _rewardItemList = new List<BaseRewardItem>();

        // The first reward is always the supervisor's own pieces in the config's `PieceCount`. The
        // config's extra props follow in order.
        int rewardId = this.SupervisorDataService.GetPiecePropPackPieceId();
        int rewardCount = config.PieceCount;
        BaseRewardItem brt = BaseRewardItem.CreateByRewardId(rewardId, rewardCount);
        _rewardItemList.Add(brt);

        for (int i = 0; i < config.PropIds.Length; i++)
        {
            rewardId = config.PropIds[i];
            rewardCount = config.PropCounts[i];
            brt = BaseRewardItem.CreateByRewardId(rewardId, rewardCount);
            _rewardItemList.Add(brt);
        }
        // All items are granted only after the full list is built.
        foreach (var item in _rewardItemList)
        {
            item.RewardGet(false);
        }

        GameEntity.UICtrl.CloseWindow<UISupervisorPiecePackWindow>();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) => { win.InitView(_rewardItemList.ToArray()); });
        // Purchases are counted per quality of the pack's supervisor. `IsPiecePropPackAvailable`
        // compares that count with the per-quality limit.
        this.SupervisorDataService.AddPiecePropPackCount(supervisorConfig.Quality);
        this.SupervisorDataService.ResetPiecePropPackEntry();
    }

    /// <summary>
    /// Like the draw pack entry, this activates only when the entry is not already available.
    /// </summary>
    public void ActivePiecePropPackWindow()
    {
        if (SupervisorDataService.IsPiecePropPackEntryAvailable())
            return;

        SupervisorDataService.ActivePiecePropPackEntry();
    }

    public void TryUpdatePiecePropPackLoop()
    {
        DateTime now = GameEntity.DateTimeServer.Now;
        int[] startTimeIntArr = SupervisorConfigHelper.GetFirstPrizePoolStartTime();
        DateTime startDateTime = new DateTime(startTimeIntArr[0], startTimeIntArr[1], startTimeIntArr[2]);
        TimeSpan differenceInSeconds = now - startDateTime;
        long totalSeconds = (long)differenceInSeconds.TotalSeconds;
        int durationSeconds = SupervisorConfigHelper.GetPiecePropPackLoopDurationSeconds();
        // Uses the same start date and ceiling rule as the draw-pack loop, but with its own
        // duration.
        int pass = Mathf.CeilToInt(totalSeconds / (float)durationSeconds);
        if (pass < 0)
        {
            pass = 1;
        }
        if (SupervisorDataService.GetNowPiecePropPackLoop() !=
            pass)
        {
            // A new loop number wipes all piece-pack data, including per-quality purchase counts,
            // without carrying levels over as the draw pack does.
            SupervisorDataService.ResetPiecePropPackData();
            SupervisorDataService.SetPiecePropPackLoop(pass);
        }
    }

    /// <summary>
    /// Available while the purchases for this quality stay below the configured maximum.
    /// </summary>
    public bool IsPiecePropPackAvailable(SupervisorQuality quality)
    {
        int maxBuyingCount = SupervisorConfigHelper.GetPiecePropPackMaxBuyingCount(quality);
        if (this.SupervisorDataService.GetPiecePropPackBuyingCount(quality) < maxBuyingCount)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 成长基金

    /// <summary>
    /// Runs every second. It detects a first sighting, a new round or an open-to-close change by
    /// comparing the freshly computed round and state with the persisted ones.
    /// </summary>
    private void UpdateGrowthPackRound()
    {
        var (round, state) = GetCurrentGrowthPackRoundAndState();
        CurrentGrowthPackRound = round;
        CurrentGrowthPackState = state;
        // True when the stored state is still None, meaning the fund had not started when last
        // saved, and the clock now says Open or Close.
        var needUpdateDataClaimableReward = (SupervisorDataService.CurrentGrowthPackState == SupervisorGrowthPackState.None
                                             && (state == SupervisorGrowthPackState.Open ||
                                                 state == SupervisorGrowthPackState.Close));
        bool justClosed =
            SupervisorDataService.CurrentGrowthPackState == SupervisorGrowthPackState.Open &&
            CurrentGrowthPackState == SupervisorGrowthPackState.Close;
        // Claimable rewards are rebuilt before the pay tag, the purchase flag and the claimed ids
        // are reset. They are therefore computed from the old round's purchase and pack list. When
        // claimable rewards already exist, they are kept and not rebuilt.
        if (needUpdateDataClaimableReward || CurrentGrowthPackRound != SupervisorDataService.CurrentGrowthPackRound)
        {
            if (SupervisorDataService.ClaimableRewardCount == 0)
            {
                UpdateClaimableReward();
            }

            SupervisorDataService.CurrentGrowthPackRound = CurrentGrowthPackRound;
            // The new round's product depends on progress: a terrain id below
            // `UnlockSeniorGrowthPackLevelId` gets the basic fund, otherwise the other fund.
            SupervisorDataService.CurrentGrowthPackPayTag =
                GameEntity.Terrain.CurrentTerrainId < SupervisorConfigHelper.UnlockSeniorGrowthPackLevelId
                    ? StoreProductEnum.ws_growthFund_boundle
                    : StoreProductEnum.ws_fuseGrowthFund_boundle;

            SupervisorDataService.HasPurchasedGrowthPack = false;
            SupervisorDataService.ClearClaimedGrowthPackId();
        }
        else if (justClosed && (SupervisorDataService.ClaimableRewardCount == 0))
        {
            // When a round closes, unclaimed packs of a purchased fund move into claimable
            // rewards, and purchase and claims are reset for the next round.
            UpdateClaimableReward();
            SupervisorDataService.HasPurchasedGrowthPack = false;

            SupervisorDataService.ClearClaimedGrowthPackId();
        }

        // The state-change event fires only on an actual change. The time event fires every tick
        // so countdowns can redraw.
        if (CurrentGrowthPackState != SupervisorDataService.CurrentGrowthPackState)
        {
            SupervisorDataService.CurrentGrowthPackState = CurrentGrowthPackState;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_OnGrowthPackStateChanged);
        }

        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_OnGrowthPackTimeChanged);
    }

    private (int, SupervisorGrowthPackState) GetCurrentGrowthPackRoundAndState()
    {
        DateTime start = GetStartDateTime();
        DateTime now = GameEntity.DateTimeServer.Now;

        // Before the start date there is no round, reported as round 0 with state None.
        if (now < start)
        {
            return (0, SupervisorGrowthPackState.None);
        }

        TimeSpan ts = now - start;
        // Days are counted as whole days since start. Rounds repeat every duration plus interval
        // days. With a duration of 3 and an interval of 1, day 5 is round 5 / 4 + 1 = 2 with 5 % 4
        // = 1 < 3, so it is Open; day 7 gives 7 % 4 = 3, so it is Closed.
        int day = (int)ts.TotalDays;
        int duration = SupervisorConfigHelper.GrowthPackDuration;
        int interval = SupervisorConfigHelper.GrowthPackInterval;
        int circle = duration + interval;
        return (day / circle + 1, day % circle < duration ? SupervisorGrowthPackState.Open : SupervisorGrowthPackState.Close);
    }

    public long GetCloseTimestamp()
    {
        DateTime openDay = GetStartDateTime().AddDays((CurrentGrowthPackRound - 1) * 4 + 3);
        return new DateTimeOffset(openDay).ToUnixTimeSeconds();
    }

    private DateTime GetStartDateTime()
    {
        int[] arr = SupervisorConfigHelper.GrowthPackStartTimeArray;
        // Midnight of the configured year, month and day, with no explicit time zone kind.
        return new(arr[0], arr[1], arr[2], 0, 0, 0);
    }

    private void UpdateClaimableReward()
    {
        // Existing claimable rewards are always cleared first. Without a purchase, the result is
        // an empty set.
        SupervisorDataService.ClearClaimableReward();

        if (!SupervisorDataService.HasPurchasedGrowthPack)
        {
            return;
        }

        // Takes packs of the current pay tag whose stage is reached and that are unclaimed,
        // expands them into reward items, and merges equal reward ids. Two packs each giving 10 of
        // one id become a single entry of 20.
        foreach (BaseRewardItem item in GetCurrentGrowthPackIdList()
                     .Select(GetGrowthPackConfigByPackId)
                     .Where(config => config.StageId <= GameEntity.Terrain.CurrentTerrainId &&
                                      !SupervisorDataService.HasClaimedGrowthPackId(config.PackId))
                     .SelectMany(config =>
                         BaseRewardItem.CreateByRewardIds(config.PropIds, config.PropCounts))
                     .GroupBy(item => item.RewardId)
                     .Select(group =>
                         BaseRewardItem.CreateByRewardId(group.Key, group.Sum(item => item.Count))).ToList())
        {
            SupervisorDataService.AddClaimableReward(item.RewardId, item.Count);
        }

        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_OnGrowthClaimableRewardChanged);
    }

    /// <summary>
    /// Pack ids depend on the stored pay tag, not on the current terrain. The list stays fixed for
    /// a whole round.
    /// </summary>
    public List<int> GetCurrentGrowthPackIdList()
    {
        return SupervisorConfigHelper.GetGrowthPackIdListByPayTag(SupervisorDataService.CurrentGrowthPackPayTag);
    }

    public Data_SupervisorGrowthPack GetGrowthPackConfigByPackId(int packId)
    {
        return SupervisorConfigHelper.GetGrowthPackListByPayTagAndPackId(SupervisorDataService.CurrentGrowthPackPayTag,
            packId);
    }

    /// <summary>
    /// Only sets the purchase flag, shows the confirmation tip and fires the event. No rewards are
    /// granted here.
    /// </summary>
    public void BuyGrowthPack()
    {
        SupervisorDataService.HasPurchasedGrowthPack = true;
        
        string content = GameEntity.LanguageCtrl.GetById(LanguageKey.ChannelPay_12,
            GameEntity.LanguageCtrl.GetById(LanguageKey.GrowthPack_1));
        GameEntity.TipCtrl.CommonTipBox("", content, GameEntity.LanguageCtrl.GetById(LanguageKey.Common_3), null, 0.5f);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0(GameEventDefines.Supervisor_OnPurchasedGrowthPack));
    }

    public void ClaimGrowthPackByPackId(int packId)
    {
        // Claiming requires a purchase; without one, the player gets a tip and nothing is granted.
        if (!SupervisorDataService.HasPurchasedGrowthPack)
        {
            GameEntity.TipCtrl.Tip(
                GameEntity.LanguageCtrl.GetById(LanguageKey.Supervisor_BuyGrowthPack));
            return;
        }

        StoreProductEnum curPayTag = SupervisorDataService.CurrentGrowthPackPayTag;
        // A pack id that does not belong to the current round's pay tag is ignored without notice.
        if (!SupervisorConfigHelper.GetGrowthPackIdListByPayTag(curPayTag).Contains(packId))
        {
            return;
        }

        Data_SupervisorGrowthPack config =
            SupervisorConfigHelper.GetGrowthPackListByPayTagAndPackId(curPayTag, packId);
        if (config == null)
        {
            return;
        }

        // These grants pass true to `RewardGet`, while the other grant loops in this class pass
        // false.
        foreach (BaseRewardItem item in BaseRewardItem.CreateByRewardIds(config.PropIds, config.PropCounts))
        {
            item.RewardGet(true);
        }

        SupervisorDataService.AddClaimedGrowthPackId(packId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0(GameEventDefines.Supervisor_OnClaimedGrowthPack));
    }

    public void ClaimClaimableReward()
    {
        // Rewards are read into a list before the claimable store is cleared, so the list still
        // holds them for granting and display.
        List<BaseRewardItem> rewardItemList = SupervisorDataService.GetClaimableRewardIdList()
            .Select(rewardId => new
                { rewardId, rewardCount = SupervisorDataService.GetClaimableRewardCount(rewardId) })
            .Select(a => BaseRewardItem.CreateByRewardId(a.rewardId, a.rewardCount)).ToList();

        foreach (BaseRewardItem item in rewardItemList)
        {
            item.RewardGet(false);
        }

        SupervisorDataService.ClearClaimableReward();
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) => { win.InitView(rewardItemList.ToArray()); });
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_OnGrowthClaimableRewardChanged);
    }

    public bool IsShowRedDot()
    {
        // True when any pack of the current pay tag is reached and unclaimed. It does not check
        // whether the fund was bought.
        return GetCurrentGrowthPackIdList()
            .Select(GetGrowthPackConfigByPackId)
            .Any(config => config.StageId <= GameEntity.DataCtrl.TerrainData.CurrentScene &&
                           !SupervisorDataService.HasClaimedGrowthPackId(config.PackId));
    }

    #endregion

    #region 通行证相关

    /// <summary>
    /// 检查Support Pass时间并更新
    /// </summary>
    public void SupervisorPassSystemTimePass()
    {
        // Season numbering counts whole pass durations since the first pass date, rounded down.
        // Dates before the start count as 0.
        DateTime now = GameEntity.DateTimeServer.Now;
        int[] startTimeIntArr = SupervisorConfigHelper.GetFirstPassStartTime();
        DateTime startDateTime = new DateTime(startTimeIntArr[0], startTimeIntArr[1], startTimeIntArr[2]);
        TimeSpan differenceInSeconds = now - startDateTime;
        long totalSeconds = (long)differenceInSeconds.TotalSeconds;
        int durationSeconds = SupervisorConfigHelper.GetPassDurationSeconds();
        int pass = (int)(totalSeconds / durationSeconds);
        if (pass < 0)
        {
            pass = 0;
        }

        int totalPass = SupervisorConfigHelper.GetPassCount();
        // Pass ids cycle from 1 to the pass count. With 3 passes, elapsed period 2 gives id 3 and
        // period 3 gives id 1.
        int lastPass = pass % totalPass;
        lastPass++;
        // On a new pass id, the pass window is closed before the id changes and the old season's
        // data is cleared.
        if (SupervisorDataService.GetPassId() !=
            lastPass)
        {
            GameEntity.UICtrl.CloseWindow<UIBattlePassWindow>();
            SupervisorDataService.SetPassId(lastPass);
            SupervisorDataService.ClearPassData();
        }
    }

    public long GetPassReminingTime()
    {
        DateTime now = GameEntity.DateTimeServer.Now;
        int[] startTimeIntArr = SupervisorConfigHelper.GetFirstPassStartTime();
        DateTime startDateTime = new DateTime(startTimeIntArr[0], startTimeIntArr[1], startTimeIntArr[2]);
        TimeSpan differenceInSeconds = now - startDateTime;
        long totalSeconds = (long)differenceInSeconds.TotalSeconds;
        int durationSeconds = SupervisorConfigHelper.GetPassDurationSeconds();
        // Seconds left in the current period: with a duration of 100 and 250 elapsed, 100 - 50 =
        // 50.
        return durationSeconds - totalSeconds % durationSeconds;
    }

    /// <summary>
    /// 尝试购买通行证的经验，经验直接最大值提升
    /// </summary>
    /// <returns></returns>
    public bool TryBuyPassExp()
    {
        // At max level nothing is sold and no diamonds are spent.
        if (SupervisorDataService.GetPassLevel() == SupervisorConfigHelper.GetMaxPassLevel())
        {
            return false;
        }

        int needExp = GetNextPassLvNeedExp();
        // The diamond price is this exp gap times the supervisor pass's price of one exp.
        int needDiamond = needExp * SupervisorConfigHelper.GetDiamondCountPerExp();
        if (!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needDiamond))
        {
            return false;
        }

        // Buying exactly the gap brings total exp to the next level's threshold, so `AddAllExp`
        // raises at least one level.
        AddAllExp(needExp);
        return true;
    }

    /// <summary>
    /// 升级到下一个等级需要的经验值
    /// </summary>
    /// <returns></returns>
    public int GetNextPassLvNeedExp()
    {
        //获取到当前赛季Id
        int passId = SupervisorDataService.GetPassId();
        // Pass exp is a running total, and each level's `ExpNeed` is a cumulative threshold. With
        // 120 exp and a next-level threshold of 150, the gap is 30.
        int curPassLevel = SupervisorDataService.GetPassLevel();
        int maxPassLevel = SupervisorConfigHelper.GetMaxPassLevel();
        int curPassExp = SupervisorDataService.GetAllPassExp();
        if (curPassLevel == maxPassLevel)
        {
            return 0;
        }

        int nextLevel = curPassLevel + 1;
        return SupervisorConfigHelper.GetPassLevelConfigByPassLevelId(passId, nextLevel).ExpNeed - curPassExp;
    }

    public void AddAllExp(int addExp)
    {
        // A zero or negative amount is logged and ignored.
        if (addExp <= 0)
        {
            Debug.LogError($"经理系统通行证经验添加错误，添加的经验为{addExp}，应大于0");
            return;
        }

        int passId = SupervisorDataService.GetPassId();
        int curPassLevel = SupervisorDataService.GetPassLevel();
        int maxPassLevel = SupervisorConfigHelper.GetMaxPassLevel();
        //无论是否满级都可以加经验
        SupervisorDataService.AddAllPassExp(addExp);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_PassDataChanged);
        // Exp is added even at max level, so the running total keeps growing.
        int curPassExp = SupervisorDataService.GetAllPassExp();
        //已经满级啦
        if (curPassLevel == maxPassLevel)
        {
            return;
        }

        //看看需不需要加等级
        Dictionary<int, Data_SupervisorPassLevel> LevelConfigDict =
            SupervisorConfigHelper.GetPassLevelsByPassId(passId);
        // The new level is the highest configured level whose cumulative threshold is covered.
        // This allows several levels to be gained from one large amount of exp.
        int finalLevel = curPassLevel;
        foreach (var pair in LevelConfigDict)
        {
            //最新的等级
            if (pair.Value.ExpNeed <= curPassExp && finalLevel < pair.Value.PassLevel)
            {
                finalLevel = pair.Value.PassLevel;
            }
        }

        //确实加级了
        int diff = finalLevel - curPassLevel;
        if (diff > 0)
        {
            // Levels are added as a difference. Afterwards the unclaimed-reward snapshot is
            // refreshed and the changed event fires a second time.
            this.SupervisorDataService.AddPassLevel(diff);
            UpdateLastPassData();
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_PassDataChanged);;
        }
    }

    /// <summary>
    /// 购买Vip通行证
    /// </summary>
    public void BuyPassVip()
    {
        //如果是即将过期界面购买，只要最后一次购买
        UISupervisorPassExpiredWindow window = GameEntity.UICtrl.GetOpenWindow<UISupervisorPassExpiredWindow>();
        // When the expiry window is open and the last-season VIP is not yet granted, a purchase
        // only unlocks that VIP for the last season. Otherwise it buys VIP for the current pass.
        if (window != null && window.IsOpening && !SupervisorDataService.LastVipAvailable())
        {
            SupervisorDataService.SetLastVipAvailable(true);
            GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_supervisor_pass);
            window.OnLastVipStateChanged();
        }
        else
        {
            // The current-season purchase also refreshes the last-season snapshot, so its recorded
            // VIP availability follows the purchase.
            SupervisorDataService.BuyPassVip();
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_PassVipStateChanged);
            GameEntity.Store.PopCommonConfirmWindow(true, StoreProductEnum.ws_supervisor_pass);
            UpdateLastPassData();
        }
    }

    /// <summary>
    /// 领取通行证奖励
    /// </summary>
    /// <param name="passLevel"></param>
    /// <param name="passVipEnum"></param>
    public void ClaimPassReward(int passLevel, SupervisorPassVipEnum passVipEnum)
    {
        // Claiming updates the snapshot, so claimed levels drop out of the unclaimed lists.
        SupervisorDataService.ClaimPassReward(passLevel, passVipEnum);
        UpdateLastPassData();
    }

    /// <summary>
    /// 获取排序后的通行证任务列表（未领奖，领奖，已完成，未领奖）
    /// </summary>
    /// <returns></returns>
    public List<Data_SupervisorPassTask> GetSortedPassTaskList()
    {
        // A copy is sorted, so the config list keeps its order.
        List<Data_SupervisorPassTask> result = new List<Data_SupervisorPassTask>(SupervisorConfigHelper.GetAllPassTaskList());
        result.Sort((a, b) =>
        {
            // false sorts before true, so unclaimed tasks come before claimed ones.
            int finishClaim = SupervisorDataService.HasClaimedPassTaskReward(a.ID)
                .CompareTo(SupervisorDataService.HasClaimedPassTaskReward(b.ID));
            if (finishClaim != 0)
            {
                return finishClaim;
            }

            Data_SupervisorPassTask taskA = SupervisorConfigHelper.GetPassTaskById(a.ID);
            Data_SupervisorPassTask taskB = SupervisorConfigHelper.GetPassTaskById(b.ID);
            bool isACompleted = (taskA.GetProgress(TaskSystemEnum.SupervisorTask).isComplete);
            bool isBCompleted = (taskB.GetProgress(TaskSystemEnum.SupervisorTask).isComplete);
            // Within each claim group, completed tasks come first, then ids ascend.
            int statusCompare = isBCompleted.CompareTo(isACompleted);
            if (statusCompare != 0)
            {
                return statusCompare;
            }

            return a.ID.CompareTo(b.ID);
        });
        return result;
    }

    /// <summary>
    /// 领取通行证任务奖励
    /// </summary>
    /// <param name="taskId"></param>
    public void ClaimPassTaskReward(int taskId)
    {
        // A task already claimed, or not yet complete, is ignored.
        if (SupervisorDataService.HasClaimedPassTaskReward(taskId))
        {
            return;
        }

        Data_SupervisorPassTask taskConfig = SupervisorConfigHelper.GetPassTaskById(taskId);
        if (taskConfig.GetProgress(TaskSystemEnum.SupervisorTask).isComplete)
        {
            // Exp is granted before the task is marked claimed. `AddAllExp` can raise the pass
            // level here.
            AddAllExp(taskConfig.AddExp);
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById(LanguageKey.Common_47));
            SupervisorDataService.ClaimPassTaskReward(taskId);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_PassTaskDataChanged);
        }
    }

    /// <summary>
    /// Registers every pass task with the task system under the supervisor category. It does
    /// nothing while supervisors are unavailable.
    /// </summary>
    public void AddStatisticTaskData()
    {
        if (!IsSupervisorAvailable)
        {
            return;
        }

        foreach (Data_SupervisorPassTask config in SupervisorConfigHelper.GetAllPassTaskList())
        {
            GameEntity.TaskCtrl.AddStatisticTask(TaskSystemEnum.SupervisorTask,
                new TaskCommonInfo(config.ID, config.TaskType, config.TaskParams));
        }
    }

    /// <summary>
    /// Unregisters with the same info that registration used, so each task is matched to its
    /// registration.
    /// </summary>
    private void ClearStatisticTaskData()
    {
        if (!IsSupervisorAvailable)
        {
            return;
        }
        
        foreach (Data_SupervisorPassTask config in SupervisorConfigHelper.GetAllPassTaskList())
        {
            GameEntity.TaskCtrl.RemoveStatisticTask(TaskSystemEnum.SupervisorTask,
                new TaskCommonInfo(config.ID, config.TaskType, config.TaskParams));
        }
    }

    public void ResetStatisticTaskData()
    {
        // Daily reset order: stored task progress is cleared, then tasks are unregistered, then
        // registered again.
        SupervisorDataService.ClearAllPassTaskData();
        ClearStatisticTaskData();
        AddStatisticTaskData();
    }

    /// <summary>
    /// 是否有任意任务可领取
    /// </summary>
    /// <returns></returns>
    public bool IsAnyTaskAvailable()
    {
        // Asks the config helper whether each task can be claimed. It stops at the first one that
        // can.
        foreach (Data_SupervisorPassTask config in SupervisorConfigHelper.GetAllPassTaskList())
        {
            if (SupervisorConfigHelper.IsTaskAchievable(config.ID))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 通行证是否有任意可领取的奖励（目前用于最后展示）
    /// </summary>
    public bool IsAnyPassRewardAvailable()
    {
        foreach (Data_SupervisorPassTask config in SupervisorConfigHelper.GetAllPassTaskList())
        {
            if (SupervisorConfigHelper.IsTaskAchievable(config.ID))
            {
                return true;
            }
        }

        // Besides claimable tasks, any reached level with an unclaimed normal reward counts. An
        // unclaimed VIP reward counts only when VIP is owned.
        Dictionary<int, Data_SupervisorPassLevel> LevelConfigDict =
            SupervisorConfigHelper.GetPassLevelsByPassId(SupervisorDataService.GetPassId());
        var nowLevel = GameEntity.DataCtrl.Supervisor.GetPassLevel();
        var maxLevel = SupervisorConfigHelper.GetMaxPassLevel();

        foreach (Data_SupervisorPassLevel config in LevelConfigDict.Values)
        {
            int level = config.PassLevel;
            if (level <= nowLevel)
            {
                if (!SupervisorDataService.HasClaimedPassReward(level, SupervisorPassVipEnum.Normal))
                {
                    return true;
                }

                if (SupervisorDataService.IsVipAble() &&
                    !SupervisorDataService.HasClaimedPassReward(level, SupervisorPassVipEnum.Vip))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 检查某一类型的任务，检查完之后如果有更新，向外抛个消息
    /// </summary>
    /// <param name="taskType"></param>
    public void CheckTask(TaskEnum taskType)
    {
        // Fires the task-changed event only when some pass task uses the given type. Types are
        // matched by comparing the enum name with the config string.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Supervisor))
        {
            return;
        }
        
        bool hasTargetTaskType = SupervisorConfigHelper.GetAllPassTaskList()
            .Any(config => taskType.ToString() == config.TaskType);
        if (hasTargetTaskType)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Supervisor_PassTaskDataChanged);
        }
    }

    /// <summary>
    /// 为了适配通行证第一次自动开启的时候，需要把记录的赛季ID刷新
    /// </summary>
    public void TrySetFirstEnterPass()
    {
        // Runs once per player. It sets the last pass id to the current one so that
        // `UpdateLastPassData`, which exits on a mismatch, can build the first snapshot.
        if (SupervisorDataService.HasParticipatedPass())
        {
            return;
        }

        SupervisorDataService.SetHasParticipatedPass();
        SupervisorDataService.SetLastPassId(SupervisorDataService.GetPassId());
        UpdateLastPassData();
    }

    /// <summary>
    /// 刷新数据，清空上一个赛季数据
    /// </summary>
    public void ClearLastPassData()
    {
        SupervisorDataService.ClearLastPassData();
    }

    /// <summary>
    /// 上一个赛季是否有未领取的奖励，没有则清空并刷新上一个赛季数据
    /// </summary>
    public bool HasLastPassRewardNotClaim()
    {
        // A last-season snapshot matters only once the current pass id has moved past the recorded
        // one and the player has joined a pass.
        int nowPassId = SupervisorDataService.GetPassId();
        if (SupervisorDataService.GetLastPassId() != nowPassId &&
            SupervisorDataService.HasParticipatedPass())
        {
            //如果有未领取的就返回true
            if (SupervisorDataService.GetLastUnClaimedPassNormalReward().Count != 0 ||
                SupervisorDataService.GetLastUnClaimedPassVipReward().Count != 0)
            {
                return true;
            }
            else
            {
                // With nothing left unclaimed, the old snapshot is cleared and a refresh is
                // requested.
                GameEntity.Supervisor.ClearLastPassData();
                GameEntity.Supervisor.UpdateLastPassData();
            }
        }

        return false;
    }

    /// <summary>
    /// 刷新最后的数据，换句说说所有能刷新的时机都是最新数据
    /// </summary>
    public void UpdateLastPassData()
    {
        int nowPassId = SupervisorDataService.GetPassId();
        // The snapshot is rebuilt only while it still belongs to the current pass. After the
        // season turns, it is left alone so last-season rewards can still be claimed.
        if (SupervisorDataService.GetLastPassId() != nowPassId)
        {
            return;
        }

        int nowLevel = SupervisorDataService.GetPassLevel();
        Dictionary<int, Data_SupervisorPassLevel> LevelConfigDict =
            SupervisorConfigHelper.GetPassLevelsByPassId(nowPassId);
        SupervisorDataService.ClearLastPassData();
        SupervisorDataService.SetLastPassId(nowPassId);
        // VIP levels are recorded whether or not VIP is owned. This flag records whether those VIP
        // entries can be claimed.
        SupervisorDataService.SetLastVipAvailable(SupervisorDataService.IsVipAble());

        foreach (var pair in LevelConfigDict)
        {
            if (pair.Value.PassLevel <= nowLevel)
            {
                if (!SupervisorDataService.HasClaimedPassReward(pair.Value.PassLevel, SupervisorPassVipEnum.Normal))
                {
                    SupervisorDataService.AddLassPassUnClaimedNormalReward(pair.Value.PassLevel);
                }

                // The VIP track is checked separately from the normal track, so a level can appear
                // in one list, both or neither.
                if (!SupervisorDataService.HasClaimedPassReward(pair.Value.PassLevel, SupervisorPassVipEnum.Vip))
                {
                    SupervisorDataService.AddLassPassUnClaimedVipReward(pair.Value.PassLevel);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Closes the pass task and pass windows before switching the main tab to supervisors.
    /// </summary>
    public void JumpToSupervisorInventory()
    {
        GameEntity.UICtrl.CloseWindow<UISupervisorPassTaskWindow>();
        GameEntity.UICtrl.CloseWindow<UIBattlePassWindow>();
        GameEntity.MainTab.SetTab(MainTabEnum.Supervisor);
    }
    
    private void RecordCurrentDeviceId()
    {
        // Runs once: the persisted flag stops later launches from adding devices again.
        if (SupervisorDataService.HasInitializedUnlockedDeviceIdSet)
        {
            return;
        }
        
        // Records every device in the current terrain scene whose level is above 0.
        foreach (int id in DeviceCfgHelper.GetAllDeviceIdInTerrain(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene))
        {
            if (GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene,
                    id) > 0)
            {
                SupervisorDataService.AddDeviceId(id);
            }
        }
        
        SupervisorDataService.HasInitializedUnlockedDeviceIdSet = true;
    }
}
