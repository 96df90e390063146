/*
 * Sits between callers and the blueprint data store in GameEntity.DataCtrl.Blueprint, covering
 * shop level and rank, workshop proficiency level, owned prints, and owned and dressed gear.
 * Nearly every public method changes the data store first and then fires a GameEventDefines event
 * so listeners can refresh. Rank and proficiency upgrades are timed: a start call records a start
 * time, a keyed timer polls the remaining seconds and calls the matching Finish method, and a
 * speed-up moves the stored start time earlier. Auto-build runs a repeating timer that turns one
 * random print into gear per tick, steered by the needStop and isPause flags. InitCtrl has to run
 * first so that timers for upgrades still in progress are restored and pending level-ups and
 * directed prints are settled.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// Persistent state lives in DataCtrl.Blueprint; the instance fields here are only the auto-build
/// flags and the startup snapshot of directed prints.
/// </summary>
public class BlueprintCtrl : BaseCtrl
{
    #region 字段

    /// <summary>
    /// Timer key for the rank countdown. ExistTimer, AddTimer and RemoveTimerByKey all use this
    /// key, which is what keeps a second countdown from being registered.
    /// </summary>
    private const string RankUpgradingTimer = "BlueprintCtrl.RankUpgradingTimer";
    /// <summary>
    /// Timer key for the proficiency countdown, used the same way as the rank key.
    /// </summary>
    private const string ProficiencyLvUpgradingTimer = "BlueprintCtrl.ProficiencyLvUpgradingTimer";
   
    /// <summary>
    /// 单次打造装备所需要的时间（秒），和前面界面的动画时长要匹配。
    /// </summary>
    private const float AUTO_BUILD_DURATION = 1.3f;
    
    /// <summary>
    /// 自动打造装备timer，时间到了就自动触发一次打造表操作。
    /// </summary>
    private const string TK_AUTOBUILDGEAR = "TK_AUTOBUILDGEAR";
    /// <summary>
    /// Key of the timer that WatchAdToAutoBuild registers, whose callback only asks auto-build to
    /// stop.
    /// </summary>
    public const string TK_AUTONEWBUILDGEAR = "TK_AUTONEWBUILDGEAR";
    private bool needBoth;

    private EquipQuality tragetQuality;
    #endregion

    #region 属性
    /// <summary>
    /// Assigned only when BuildAllDirBlueprint runs with isFirst set, as InitCtrl does. It keeps
    /// the directed prints found at startup, although the same call then turns them into gear and
    /// removes them from the data store.
    /// </summary>
    public PrintInfo[] AllDirBlueprints { get; private set; }

    #endregion

    #region 方法
    /// <summary>
    /// The order matters. Saved data is normalised first. Countdown timers are recreated for
    /// upgrades still running in the save, and their first tick finishes any that ran out
    /// meanwhile. Stored exp is spent on level-ups, leftover directed prints become gear, and the
    /// unlocked-gear cache is refreshed last, after those changes.
    /// </summary>
    public override void InitCtrl()
    {
        GameEntity.DataCtrl.Blueprint.ProcessCompatibility_RandomPrint();
        CheckRankUpgradingTimer();
        CheckProficiencyLvUpgradingTimer();
        TryUpgradeLv();
        BuildAllDirBlueprint(true);
        BlueprintCfgHelper.RefreshUnlockedGearCache();
    }

    #region 进阶店

    /// <summary>
    /// Fires exactly one Blueprint_ShopExp_Change either way. TryUpgradeLv raises it only when a
    /// level was gained, so this method raises it itself when none was.
    /// </summary>
    public void AddShopExpAndTryUpgradeLv(int exp)
    {
        GameEntity.DataCtrl.Blueprint.AddExp(exp);
        if (!TryUpgradeLv())
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ShopExp_Change);
        }
    }

    /// <summary>
    /// Keeps upgrading while the helper still reports an upgrade as possible, so one call can climb
    /// several levels. The exp and level events fire once after the loop, not once per level.
    /// Returns whether at least one level was gained.
    /// </summary>
    private bool TryUpgradeLv()
    {
        var upgraded = false;
        while (BlueprintCfgHelper.IsShopLvCanUpgrade())
        {
            upgraded = true;
            UpgradeLv();
        }

        if (!upgraded)
        {
            return false;
        }
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ShopExp_Change);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ShopLv_Change);
        return true;
    }
    
    /// <summary>
    /// Runs no checks of its own; the loop condition in TryUpgradeLv is its only gate. It subtracts
    /// the current level's exp cost, so surplus exp carries over: 250 exp against a cost of 200
    /// leaves 50 for the next check. It then spends the configured divine stones and adds one
    /// level.
    /// </summary>
    private void UpgradeLv()
    {
        var oldLv = GameEntity.DataCtrl.Blueprint.GetLv();
        var leftExp = BlueprintCfgHelper.GetShopLvUpgradeNeedExp(oldLv);
        var needGem = BlueprintCfgHelper.GetShopLvCfg(oldLv).UpgradeNeedDivineStone;
        
        GameEntity.DataCtrl.Blueprint.AddExp(-leftExp);
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.DivineStone, needGem);
        GameEntity.DataCtrl.Blueprint.AddLv(1);
    }

    /// <summary>
    /// Returns quietly when the helper says the rank cannot be raised yet; otherwise starts the
    /// upgrade.
    /// </summary>
    public void TryUpgradeRank()
    {
        if (!BlueprintCfgHelper.IsShopRankCanUpgrade())
        {
            return;
        }
        StartUpgradeRank();
    }
    
    /// <summary>
    /// Does no affordability check, so callers that skip TryUpgradeRank bypass the gate. A
    /// configured duration of zero or less for the current rank finishes at once. Otherwise it
    /// stores the current time as the start, announces the start, and makes sure the countdown
    /// timer exists.
    /// </summary>
    public void StartUpgradeRank()
    {
        if (BlueprintCfgHelper.GetShopRankUpgradeNeedMinutes(GameEntity.DataCtrl.Blueprint.GetRank()) <= 0)
        {
            FinishUpgradeRank();
            return;
        }

        GameEntity.DataCtrl.Blueprint.StartUpgradeRank(GameEntity.DateTime.Now);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ShopRank_UpgradeStart);
        CheckRankUpgradingTimer();
    }

    /// <summary>
    /// Raises the rank by one and clears the upgrading state before running the level loop again,
    /// so IsShopLvCanUpgrade is checked against the new rank. The closing CheckRankUpgradingTimer
    /// then finds nothing upgrading and removes the countdown.
    /// </summary>
    public void FinishUpgradeRank()
    {
        GameEntity.DataCtrl.Blueprint.AddRank(1);
        GameEntity.DataCtrl.Blueprint.EndUpgradeRank();
        TryUpgradeLv();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ShopRank_UpgradeEnd);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ShopRank_Change);
        CheckRankUpgradingTimer();
    }
    
    /// <summary>
    /// Idempotent: it adds the timer only when an upgrade is running and no timer exists under the
    /// key, and removes it otherwise. InitCtrl, StartUpgradeRank and FinishUpgradeRank all call it.
    /// </summary>
    public void CheckRankUpgradingTimer()
    {
        if (GameEntity.DataCtrl.Blueprint.IsRankUpgrading())
        {
            if (!GameEntity.TimerCtrl.ExistTimer(RankUpgradingTimer))
            {
                GameEntity.TimerCtrl.AddTimer(RankUpgradingTimer, 1, -1, RankUpgradingTimerTick, TimerCtrl.TG_Default, 
                    -1, TimerUpdateType.Update);
            }
        }
        else
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(RankUpgradingTimer);
        }
    }

    /// <summary>
    /// Finishes the upgrade once the data store stops reporting an upgrade or the remaining seconds
    /// reach zero. Otherwise it only broadcasts a tick so countdown displays can redraw.
    /// </summary>
    private void RankUpgradingTimerTick()
    {
        var doing = GameEntity.DataCtrl.Blueprint.IsRankUpgrading();
        var leftSeconds = BlueprintCfgHelper.GetShopRankUpgradeLeftSeconds();
        if (!doing || leftSeconds <= 0)
        {
            FinishUpgradeRank();
            return;
        }
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ShopRank_UpgradeTimerTick);
    }
    
    /// <summary>
    /// Does nothing unless an upgrade is running. If the skip covers all remaining time, the
    /// upgrade finishes at once. Otherwise the stored start time moves earlier by speedUpSeconds,
    /// which is how the remaining time is cut: 300 s left with a 120 s skip gives a start 120 s
    /// earlier and 180 s left.
    /// </summary>
    public void UpgradeRankSpeedUp(int speedUpSeconds)
    {
        if (!GameEntity.DataCtrl.Blueprint.IsRankUpgrading())
        {
            return;
        }
        var leftSeconds = BlueprintCfgHelper.GetShopRankUpgradeLeftSeconds();
        if (leftSeconds <= speedUpSeconds)
        {
            FinishUpgradeRank();
            return;
        }
        var startTime = GameEntity.DataCtrl.Blueprint.GetRankUpgradeStartTime();
        var newStartTime = startTime.AddSeconds(-speedUpSeconds);
        GameEntity.DataCtrl.Blueprint.SetRankUpgradeStartTime(newStartTime);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ShopRank_UpgradeTimerTick);
    }

    /// <summary>
    /// Debug shortcut that adds the gap to the configured maximum level and rank. It spends no exp
    /// or stones and leaves any running rank upgrade and its timer untouched.
    /// </summary>
    public void GM_UpgradeShopLvAndRankToMax()
    {
        var oldLv = GameEntity.DataCtrl.Blueprint.GetLv();
        var addLv = BlueprintCfgHelper.GetMaxShopLv() - oldLv;
        GameEntity.DataCtrl.Blueprint.AddLv(addLv);
        GameEntity.EventCtrl.TriggerEvent("Blueprint_ShopLv_Change");
        
        var oldRank = GameEntity.DataCtrl.Blueprint.GetRank();
        var addRank = BlueprintCfgHelper.GetMaxShopRank() - oldRank;
        GameEntity.DataCtrl.Blueprint.AddRank(addRank);
        GameEntity.EventCtrl.TriggerEvent("Blueprint_ShopRank_Change");
    }

    /// <summary>
    /// Clamps the request to 1..max (0 becomes 1; 999 with a maximum of 50 becomes 50). It then
    /// sets the rank the config ties to that level, so level and rank stay consistent. A request
    /// equal to the current level changes nothing, and the rank is not resynced in that case.
    /// </summary>
    public void GM_SetShopLv(int lv)
    {
        var maxLv = BlueprintCfgHelper.GetMaxShopLv();
        var clampLv = Mathf.Clamp(lv, 1, maxLv);
        var currentLv = GameEntity.DataCtrl.Blueprint.GetLv();
        if (clampLv == currentLv)
        {
            return;
        }
        
        GameEntity.DataCtrl.Blueprint.SetLv(clampLv);
        var targetRank = BlueprintCfgHelper.GetRankLvByShopLv(clampLv);
        GameEntity.DataCtrl.Blueprint.SetRank(targetRank);
        
        GameEntity.EventCtrl.TriggerEvent("Blueprint_ShopLv_Change");
        GameEntity.EventCtrl.TriggerEvent("Blueprint_ShopRank_Change");
    }
    #endregion

    #region 制作工坊（熟练度）
    /// <summary>
    /// Unlike the rank path, the costs are paid here, before the timed phase starts. They are the
    /// props listed for the current proficiency level, each spent through CostProps.
    /// </summary>
    public void TryUpgradeProficiencyLv()
    {
        if (!BlueprintCfgHelper.IsShopProficiencyLvCanUpgrade())
        {
            return;
        }
        var needProps = BlueprintCfgHelper.GetShopProficiencyLvUpgradeNeedProps
            (GameEntity.DataCtrl.Blueprint.GetProficiencyLv());
        foreach (var prop in needProps)
        {
            GameEntity.BackpackCtrl.CostProps(prop.PropID, prop.PropCount);
        }
        StartUpgradeProficiencyLv();
    }
    
    /// <summary>
    /// Same pattern as the rank start. A zero or negative duration finishes at once; otherwise the
    /// start time is stored, the start event fires, and the countdown timer is ensured.
    /// </summary>
    private void StartUpgradeProficiencyLv()
    {
        if (BlueprintCfgHelper.GetShopProficiencyLvUpgradeNeedMinutes(
                GameEntity.DataCtrl.Blueprint.GetProficiencyLv()) <= 0)
        {
            FinishUpgradeProficiencyLv();
            return;
        }

        GameEntity.DataCtrl.Blueprint.StartUpgradeProficiencyLv(GameEntity.DateTime.Now);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ProficiencyLv_UpgradeStart);
        CheckProficiencyLvUpgradingTimer();
    }
    
    /// <summary>
    /// Removes the countdown timer directly by key. Unlike the rank finish, it does not re-run the
    /// shop level loop.
    /// </summary>
    public void FinishUpgradeProficiencyLv()
    {
        GameEntity.DataCtrl.Blueprint.AddProficiencyLv(1);
        GameEntity.DataCtrl.Blueprint.EndUpgradeProficiencyLv();
        GameEntity.TimerCtrl.RemoveTimerByKey(ProficiencyLvUpgradingTimer);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ProficiencyLv_UpgradeEnd);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ProficiencyLv_Change);
    }
    
    /// <summary>
    /// Same idempotent add-or-remove logic as CheckRankUpgradingTimer, for the proficiency key.
    /// </summary>
    private void CheckProficiencyLvUpgradingTimer()
    {
        if (GameEntity.DataCtrl.Blueprint.IsProficiencyLvUpgrading())
        {
            if (!GameEntity.TimerCtrl.ExistTimer(ProficiencyLvUpgradingTimer))
            {
                GameEntity.TimerCtrl.AddTimer(ProficiencyLvUpgradingTimer, 1, -1, 
                    ProficiencyLvUpgradingTimerTick, TimerCtrl.TG_Default, -1, TimerUpdateType.Update);
            }
        }
        else
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(ProficiencyLvUpgradingTimer);
        }
    }
    
    /// <summary>
    /// Finishes when the data store stops reporting an upgrade or no seconds remain; otherwise
    /// broadcasts a tick for countdown displays.
    /// </summary>
    private void ProficiencyLvUpgradingTimerTick()
    {
        var doing = GameEntity.DataCtrl.Blueprint.IsProficiencyLvUpgrading();
        var leftSeconds = BlueprintCfgHelper.GetShopProficiencyLvUpgradeLeftSeconds();
        if (!doing || leftSeconds <= 0)
        {
            FinishUpgradeProficiencyLv();
            return;
        }
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ProficiencyLv_UpgradeTimerTick);
    }
    
    /// <summary>
    /// Mirrors the rank speed-up: it finishes when the skip covers the remaining time, otherwise
    /// shifts the stored start time earlier by speedUpSeconds.
    /// </summary>
    public void UpgradeProficiencyLvSpeedUp(int speedUpSeconds)
    {
        if (!GameEntity.DataCtrl.Blueprint.IsProficiencyLvUpgrading())
        {
            return;
        }
        var leftSeconds = BlueprintCfgHelper.GetShopProficiencyLvUpgradeLeftSeconds();
        if (leftSeconds <= speedUpSeconds)
        {
            FinishUpgradeProficiencyLv();
            return;
        }
        var startTime = GameEntity.DataCtrl.Blueprint.GetProficiencyLvUpgradeStartTime();
        var newStartTime = startTime.AddSeconds(-speedUpSeconds);
        GameEntity.DataCtrl.Blueprint.SetProficiencyLvUpgradeStartTime(newStartTime);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ProficiencyLv_UpgradeTimerTick);
    }

    /// <summary>
    /// Debug shortcut that adds the gap to the configured maximum proficiency level, spending no
    /// materials.
    /// </summary>
    public void GM_UpgradeProficiencyLvToMax()
    {
        var oldLv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();
        var addLv = BlueprintCfgHelper.GetProficiencyMaxLevel() - oldLv;
        GameEntity.DataCtrl.Blueprint.AddProficiencyLv(addLv);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ProficiencyLv_Change);
    }
    
    /// <summary>
    /// Clamps to 1..max and skips equal values, like GM_SetShopLv, but has no rank to resync.
    /// </summary>
    public void GM_SetProficiencyLv(int lv)
    {
        var maxLv = BlueprintCfgHelper.GetProficiencyMaxLevel();
        var clampLv = Mathf.Clamp(lv, 1, maxLv);
        var currentLv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();
        if (clampLv == currentLv)
        {
            return;
        }
        GameEntity.DataCtrl.Blueprint.SetProficiencyLv(clampLv);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_ProficiencyLv_Change);
    }
    #endregion



    #region 打造表 增删查改

    /// <summary>
    /// 添加n张随机的打造表
    /// </summary>
    public void AddRandomPrint(int count)
    {
        // The data store creates the random prints. Only the owned-prints event fires here, and
        // directed prints are not converted.
        GameEntity.DataCtrl.Blueprint.AddRandomBlueprint(count);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
    }

    /// <summary>
    /// 添加单个打造表
    /// </summary>
    public int AddBlueprint(PrintInfo info)
    {
        // Returns the unique id the data store assigned. Directed prints added here stay as prints
        // until BuildAllDirBlueprint runs again.
        int newId = GameEntity.DataCtrl.Blueprint.AddBlueprint(info);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
        return newId;
    }

    /// <summary>
    /// 一次性添加多个打造表
    /// </summary>
    public void AddBlueprints(List<PrintInfo> infos)
    {
        // After adding, BuildAllDirBlueprint turns any directed prints now owned into gear, so
        // directed entries in the list end up as gear rather than prints.
        foreach (var info in infos)
        {
            GameEntity.DataCtrl.Blueprint.AddBlueprint(info);
        }
        BuildAllDirBlueprint();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
    }
    
    /// <summary>
    /// 添加多个打造表
    /// </summary>
    public void AddBlueprint(PrintInfoWithCount info)
    {
        // Adds info.count copies of the same print. A count of zero or less adds nothing but still
        // fires the owned-prints event.
        for (int i = 0; i < info.count; i++)
        {
            GameEntity.DataCtrl.Blueprint.AddBlueprint(info.info);
        }
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
    }
    
    /// <summary>
    /// 添加多个打造表
    /// </summary>
    public void AddBlueprints(List<PrintInfoWithCount> infos)
    {
        // Each entry adds count copies. Directed prints are then converted to gear, as in the
        // PrintInfo list overload.
        foreach (var info in infos)
        {
            for (int i = 0; i < info.count; i++)
            {
                GameEntity.DataCtrl.Blueprint.AddBlueprint(info.info);
            }  
        }
       
        BuildAllDirBlueprint();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
    }

    /// <summary>
    /// 移除打造表
    /// </summary>
    public void RemoveBlueprint(int printUniqueId)
    {
        GameEntity.DataCtrl.Blueprint.RemoveBlueprint(printUniqueId);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
    }

    /// <summary>
    /// Returns quietly, without calling the callback, when the print is unknown or cannot be built.
    /// The order of steps is pay costs, remove the print, roll a random gear, store it, then grant
    /// shop exp, which may level the shop up.
    /// </summary>
    public void BuildGearByBlueprint(int printUniqueId, Action<bool, int> callback = null)
    {
        #region 检查

        if (!GameEntity.DataCtrl.Blueprint.TryGetBlueprintInfo(printUniqueId, out var print))
        {
            return;
        }

        if (!BlueprintCfgHelper.IsPrintCanBuildGear(print))
        {
            return;
        }
        #endregion

        #region 消耗物品

        var needProps = BlueprintCfgHelper.GetPrintBuildNeedProps(print);
        foreach (var prop in needProps)
        {
            GameEntity.BackpackCtrl.CostProps(prop.AwardPropID, prop.AwardPropCount);
        }

        #endregion

        #region 从打造图进行生产

        // 删除打造表对象
        RemoveBlueprint(printUniqueId);
        // 获取一个随机装备
        var gearInfo = BlueprintCfgHelper.GetRandomGear(print, out bool isAdvancedGear);
        // 添加装备对象
        var uniqueId = AddGear(gearInfo);
        // 加经验
        var exp = BlueprintCfgHelper.GetPrintExpGetWhenBuild(print.BlueprintId);
        AddShopExpAndTryUpgradeLv(exp);

        #endregion

        // With a callback, only the callback gets the advanced flag and the new gear id, and no
        // Blueprint_Gear_Build event fires. Without one, the event carries the id.
        if (callback != null)
        {
            callback?.Invoke(isAdvancedGear, uniqueId);
        }
        else
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_Build, uniqueId));
        }
    }
    /// <summary>
    /// Variant used by auto-build. A uniqueId of -1 tells the caller nothing was built. Here the
    /// gear is stored and Blueprint_AutoBuild_StartOne fires before the print is removed, and
    /// Blueprint_Gear_Build still fires at the end.
    /// </summary>
    private void BuildGearByBlueprint(int printUniqueId, out GearInfo gearInfo, out int uniqueId)
    {
        gearInfo = default;
        uniqueId = -1;

        #region 检查

        if (!GameEntity.DataCtrl.Blueprint.TryGetBlueprintInfo(printUniqueId, out var print))
        {
            return;
        }

        if (!BlueprintCfgHelper.IsPrintCanBuildGear(print))
        {
            return;
        }

        #endregion

        #region 消耗物品

        var needProps = BlueprintCfgHelper.GetPrintBuildNeedProps(print);
        foreach (var prop in needProps)
        {
            GameEntity.BackpackCtrl.CostProps(prop.AwardPropID, prop.AwardPropCount);
        }

        #endregion

        #region 从打造图进行生产

        // 获取一个随机装备
        gearInfo = BlueprintCfgHelper.GetRandomGear(print, out bool isAdvancedGear);
        // 添加装备对象
        uniqueId = AddGear(gearInfo);
        GameEntity.EventCtrl.TriggerEvent(EventArgsTwo<bool, int>.Create(GameEventDefines.Blueprint_AutoBuild_StartOne, isAdvancedGear, uniqueId));
        // 删除打造表对象
        RemoveBlueprint(printUniqueId);
        // 加经验
        var exp = BlueprintCfgHelper.GetPrintExpGetWhenBuild(print.BlueprintId);
        AddShopExpAndTryUpgradeLv(exp);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_Build, uniqueId));

        #endregion
    }
    
    public bool NeedBoth => needBoth;
    public EquipQuality TragetQuality => tragetQuality;

    /// <summary>
    /// True from a successful TryStartAutoBuild until the tick that ends the run.
    /// </summary>
    private bool isAutoBuilding;
    private bool isPause;
    /// <summary>
    /// A stop request the next timer tick acts on, so stopping is never immediate.
    /// </summary>
    private bool needStop;
    public bool IsPause => isPause;
    public bool IsAutoBuilding => isAutoBuilding;

    /// <summary>
    /// 停止自动打造
    /// </summary>
    public void TryStopAutoBuild()
    {
        // Only sets the request. The timer keeps running until AutoBuildOneGear sees the flag and
        // tears everything down.
        needStop = true;
    }

    /// <summary>
    /// Clears the pause flag so the next tick resumes building.
    /// </summary>
    public void TryStopPause()
    {
        isPause = false;
    }
   
    /// <summary>
    /// 开始自动打造
    /// </summary>
    public bool TryStartAutoBuild()
    {
        // The full-bag check runs first and may open the tip window. The flags are reset before
        // the already-running check, so calling this during a run cancels a pending stop request
        // and unpauses, even though it returns false. A start also needs at least one random
        // print, and the first one must be buildable.
        if (GameEntity.Blueprint.CheckGearIsFullAndOpenTipWindow())
        {
            return false;
        }
        needStop = false;
        isPause = false;
        if (IsAutoBuilding)
        {
            return false;
        }
        var allPrint = GameEntity.DataCtrl.Blueprint.GetAllRandomBlueprints();
        if (allPrint.Length == 0)
        {
            return false;
        }
        
        if (!BlueprintCfgHelper.IsPrintCanBuildGear(allPrint[0]))
        {
            return false;
        }
        isAutoBuilding = true;
        GameEntity.TimerCtrl.AddTimer(TK_AUTOBUILDGEAR, AUTO_BUILD_DURATION, -1, AutoBuildOneGear, TimerCtrl.TG_Default,-1, TimerUpdateType.Update);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_AutoBuild_Start);
        return true;
    }

    /// <summary>
    /// 看完广告之后调用
    /// </summary>
    public void WatchAdToAutoBuild()
    {
        // Registers a timer under TK_AUTONEWBUILDGEAR with the values 900 and 1. Its callback is
        // TryStopAutoBuild, so when it fires it only requests a stop; this method does not start a
        // run itself.
        GameEntity.TimerCtrl.AddTimer(TK_AUTONEWBUILDGEAR, 900, 1, GameEntity.Blueprint.TryStopAutoBuild, TimerCtrl.TG_Default,
            -1, TimerUpdateType.Update);
    }
    /// <summary>
    /// 自动打造 定时器回调
    /// </summary>
    private void AutoBuildOneGear()
    {
        // A full bag turns into a stop request. Because the stop branch runs before the pause
        // check, a paused run can still be stopped. Stopping clears the flag and the selected
        // print, removes the timer and fires Blueprint_AutoBuild_Stop.
        if (GameEntity.Blueprint.CheckGearIsFullAndOpenTipWindow())
        {
            needStop = true;
        }
        if (needStop)
        {
            isAutoBuilding = false;
            GameEntity.Blueprint.SetCurSelectedPrint(null);
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_AUTOBUILDGEAR);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_AutoBuild_Stop);
            return;
        }

        // While paused, the timer keeps firing but each tick returns before touching any print.
        if (isPause)
        {
            return;
        }
        // Each tick takes one random print. The run ends the same way as a stop when none is left
        // or the chosen one cannot be built, for example when the materials run out.
        var print = GameEntity.DataCtrl.Blueprint.GetOneRandomBlueprints();
        if (needStop || print == null || !BlueprintCfgHelper.IsPrintCanBuildGear(print.Value))
        {
            isAutoBuilding = false;
            GameEntity.Blueprint.SetCurSelectedPrint(null);
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_AUTOBUILDGEAR);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_AutoBuild_Stop);
            return;
        }
        // Resets the stored auto-build gear uid and marks the chosen print as selected before
        // building, so listeners can show which print is being used.
        GameEntity.DataCtrl.Blueprint.SetAutoBuildGearUid(-1);
        SetCurSelectedPrint(print.Value.UniqueId);
        BuildGearByBlueprint(print.Value.UniqueId, out var gearInfo, out var uniqueId);
         
        // -1 is the failure value from the private BuildGearByBlueprint. The run ends by clearing
        // the flag, the selection and the timer.
        if (uniqueId == -1)
        {
            isAutoBuilding = false;
            GameEntity.Blueprint.SetCurSelectedPrint(null);
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_AUTOBUILDGEAR);
            return;
        }
    }

   
    #endregion

    #region 打造表分解

    /// <summary>
    /// 对单个打造表进行分解
    /// </summary>
    public void DecomposePrint(int printUniqueId)
    {
        // 处理分解逻辑
        int num = ProcessPrintDecomposition(printUniqueId);
       
        // Zero means the print was missing or yields no prints, and no events fire.
        if (num <= 0)
        {
            return;
        }

        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Print_Decompose, num));
    }

    /// <summary>
    /// 对多个打造表进行分解
    /// </summary>
    public void DecomposePrints(List<int> printUniqueIds)
    {
        // The total is kept as a double because it goes into the decompose event as-is. It is cast
        // to int only for the tracking call, which only this batch version makes.
        double num = 0;
        foreach (var uniqueId in printUniqueIds)
        {
            num += ProcessPrintDecomposition(uniqueId);
        }
      
        if (num <= 0)
        {
            return;
        }

        // 分解图纸埋点
        GameEntity.EventTrackCtrl.Event_blueprint_get(ETGetBlueprintType.get3, (int)num, null);
        
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Print_Decompose, num));
    }

    /// <summary>
    /// 打造表分解算法实现
    /// </summary>
    private int ProcessPrintDecomposition(int printUniqueId)
    {
        // 验证图纸是否存在
        if (!GameEntity.DataCtrl.Blueprint.HasBlueprint(printUniqueId))
        {
            // An unknown id gives 0, which callers read as nothing happened.
            return 0;
        }

        // 获取图纸信息
        GameEntity.DataCtrl.Blueprint.TryGetBlueprintInfo(printUniqueId, out var print);
        
        // 计算分解可获得的随机图纸数量
        var printNums = BlueprintCfgHelper.GetPrintDecomposeGetPrintNums(
            BlueprintCfgHelper.GetPrintQuality(print.BlueprintId), 
            print.Lv);
        
        // 添加随机图纸
        PrintInfo randomPrint = BlueprintCfgHelper.GetRandomPrintInfo();
        // randomPrint is rolled once before the loop, so every print one decomposition produces
        // carries the same info. The source print is removed only after they are added.
        for (int i = 0; i < printNums; i++)
        {
            GameEntity.DataCtrl.Blueprint.AddBlueprint(randomPrint);
        }
        
        // 移除原图纸
        GameEntity.DataCtrl.Blueprint.RemoveBlueprint(printUniqueId);
        // The count goes back to the caller, which fires the events. This method fires none
        // itself.
        return printNums;
    }


    /// <summary>
    /// 清空打造表
    /// </summary>
    public void ClearAllPrints()
    {
        // Clears prints in the data store and fires only the owned-prints event.
        GameEntity.DataCtrl.Blueprint.ClearAllPrints();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
    }

    /// <summary>
    /// 查看打造表 标记为已查看
    /// </summary>
    public void RemovePrintNew(int printUniqueId)
    {
        // Clears the new mark for one print. The event carries its id so a single entry can
        // refresh.
        GameEntity.DataCtrl.Blueprint.RemovePrintNew(printUniqueId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Print_NewChange, printUniqueId));
    }

    /// <summary>
    /// GM
    /// </summary>
    /// <param name="num"></param>
    public void SetRandomPrintNum(int num)
    {
        // Debug setter for the random print count, delegated to the data store.
        GameEntity.DataCtrl.Blueprint.SetRandomPrintNum(num);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Print_OwnedChange);
    }

    #endregion

    #region 装备制作前眼

    /// <summary>
    /// 一次性装备所有专属前眼
    /// </summary>
    public void BuildAllDirBlueprint(bool isFirst = false)
    {
        // Each directed print becomes one rolled gear and is then removed. No costs are paid and
        // no exp is granted. AddGear and RemoveBlueprint each fire an event per print, so n prints
        // give 2n events.
        var allPrint = GameEntity.DataCtrl.Blueprint.GetAllDirBlueprints();
        // 只会发生一次
        if (isFirst)
        {
            AllDirBlueprints = allPrint;
        }
        
        foreach (var print in allPrint)
        {
            var gearInfo = BlueprintCfgHelper.GetRandomGear(print, out _);
            AddGear(gearInfo);
            RemoveBlueprint(print.UniqueId);
        }
    }

    #endregion
    
    public GearInfo BuildOneRandomBlueprint()
    {
        // When the lookup below fails, default GearInfo is returned and nothing changes.
        var printUniqueId = 0;

        // 检查
        if (!GameEntity.DataCtrl.Blueprint.TryGetBlueprintInfo(printUniqueId, out var print))
        {
            return default;
        }

        // 获取一个随机装备
        var gearInfo = BlueprintCfgHelper.GetRandomGear(print, out bool _);
        // 删除打造表对象
        RemoveBlueprint(printUniqueId);
        // 加经验
        var exp = BlueprintCfgHelper.GetPrintExpGetWhenBuild(print.BlueprintId);
        AddShopExpAndTryUpgradeLv(exp);

        // 前眼制作中，有做装备进度条增加动画
        var windowGearMain = GameEntity.UICtrl.GetOpenWindow<UIGearWindow>();
        // The exp fly-in animation plays only while the gear window is open.
        if (windowGearMain != null && windowGearMain.IsOpening)
        {
            GameEntity.FlyAnim.PlayImgFlyWithTargetEnum("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Exp2.png", Vector3.zero, AnimTargetEnum.BuildGearExp, 10);    
        }
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_Build, gearInfo.UniqueId));

        return gearInfo;
    }

    /// <summary>
    /// 使用碎片合成
    /// </summary>
    public void CompositeGearByPiece(int propId)
    {
        // Only props of the GearPiece type can be composited; anything else returns without
        // effect.
        var type = GamePropCfgHelper.GetPropType(propId);
        if (type != GamePropsTypeEnum.GearPiece)
        {
            return;
        }
        // The first prop parameter is read as the EquipQuality, which selects the quality config
        // holding CompositeNeedNum.
        var quality = (EquipQuality)GamePropCfgHelper.GetPropParams(propId)[0];
        var qualityCfg = BlueprintCfgHelper.GetGearQualityCfg(quality);
        if (qualityCfg == null)
        {
            return;
        }
        // With too few pieces it logs the shortfall and changes nothing: a need of 10 against 7
        // owned logs "need 10, have 7".
        if (!GameEntity.BackpackCtrl.CheckCountIsEnough(propId, qualityCfg.CompositeNeedNum))
        {
            Debug.Log($"装备碎片数量不足，需要{qualityCfg.CompositeNeedNum}个，当前拥有{GameEntity.BackpackCtrl.GetPropsCount(propId, true)}个, PropId: {propId}");
            return;
        }
        // The gear is rolled from a random directed print of that quality. Pieces are spent before
        // the gear is stored, and the result is marked new.
        var gearInfo = BlueprintCfgHelper.GetRandomGear(BlueprintCfgHelper.GetRandomDirPrint(quality), out bool _);
        GameEntity.BackpackCtrl.CostProps(propId, qualityCfg.CompositeNeedNum);
        var uniqueId = AddGear(gearInfo);
        GameEntity.DataCtrl.Blueprint.AddGearNew(uniqueId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_Composite, uniqueId));
    }
    
    #region 装备 展示和穿戴
    /// <summary>
    /// Only broadcasts the slot id; highlighting is left to listeners.
    /// </summary>
    public void ShineGearAndSlot(int slotId)
    {
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_ShineGearAndSlot, slotId));
    }
    
    /// <summary>
    /// 穿装备
    /// </summary>
    public void DressGear(int gearUniqueId)
    {
        // Unknown gear ids are ignored. The target slot comes from the config for the gear's
        // GearId.
        if (!GameEntity.DataCtrl.Blueprint.TryGetGearInfo(gearUniqueId, out var info))
        {
            return;
        }
        var slotId = BlueprintCfgHelper.GetSlotIdByGearId(info.GearId);

        // Keeps the mapping one-to-one: the gear is first taken off any slot it occupies, then the
        // target slot's current gear is taken off, and only then is the gear dressed. Its new mark
        // is cleared too.
        if (GameEntity.DataCtrl.Blueprint.IsGearDressed(gearUniqueId))
        {
            GameEntity.DataCtrl.Blueprint.UndressGearByGearUniqueId(gearUniqueId);
        }
        
        if (GameEntity.DataCtrl.Blueprint.TryGetDressedGearUniqueId(slotId, out _))
        {
            GameEntity.DataCtrl.Blueprint.UndressGearBySlotId(slotId);
        }
        
        GameEntity.DataCtrl.Blueprint.DressGear(slotId, gearUniqueId);
        GameEntity.DataCtrl.Blueprint.RemoveGearNew(gearUniqueId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_DressedChange, slotId));
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_Dress, gearUniqueId));
    }
    
    /// <summary>
    /// 卸下部位穿着的装备
    /// </summary>
    public void UndressGearBySlotId(int slotId)
    {
        // An empty slot is a no-op with no event.
        if (!GameEntity.DataCtrl.Blueprint.TryGetDressedGearUniqueId(slotId, out _))
        {
            return;
        }
        GameEntity.DataCtrl.Blueprint.UndressGearBySlotId(slotId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_DressedChange, slotId));
    }
    
    /// <summary>
    /// 卸下装备
    /// </summary>
    public void UndressGearByGearUniqueId(int gearUniqueId)
    {
        // The slot is looked up first because the event needs it; gear that is not dressed is
        // ignored.
        if (!GameEntity.DataCtrl.Blueprint.TryGetDressedGearSlotId(gearUniqueId, out var slotId))
        {
            return;
        }
        GameEntity.DataCtrl.Blueprint.UndressGearByGearUniqueId(gearUniqueId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_DressedChange, slotId));
    }

    #endregion

    #region 装备增删改查
    /// <summary>
    /// 添加装备
    /// </summary>
    public int AddGear(GearInfo info)
    {
        // Returns the unique id the data store assigned; callers such as auto-build and
        // compositing use it in their events.
        var id = GameEntity.DataCtrl.Blueprint.AddGear(info);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Gear_OwnedChange);
        return id;
    }

    /// <summary>
    /// Fires one owned-gear event for the whole list, and the assigned ids are not returned.
    /// </summary>
    public void AddGears(List<GearInfo> infos)
    {
        foreach (var info in infos)
        {
            GameEntity.DataCtrl.Blueprint.AddGear(info);
        }
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Gear_OwnedChange);
    }
    
    /// <summary>
    /// 分解装备
    /// </summary>
    public void DecomposeGear(int gearUniqueId)
    {
        // 处理装备分解逻辑
        double[] result = ProcessGearDecomposition(gearUniqueId);
        
        // A null result means the gear did not exist. A first amount of zero or less is also
        // treated as nothing decomposed, and no events fire.
        if (result == null || result[0] <= 0)
        {
            return;
        }

        GameEntity.DataCtrl.Blueprint.RemoveGearNew(gearUniqueId);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Gear_OwnedChange);
        // Event arguments are the count (always 1 here) and the first and second amounts from the
        // result array.
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3(GameEventDefines.Blueprint_Gear_Decompose, 1, result[0], result[1]));
    }

    /// <summary>
    /// 批量分解装备
    /// </summary>
    public void DecomposeGears(List<int> gearUniqueIds)
    {
        // Only gear whose first amount is positive is counted and summed. The owned-gear and
        // decompose events fire once for the batch, and not at all if nothing counted.
        int decomposeCount = 0;
        double totalPilerNum = 0;
        double totalCrystalNum = 0;
        foreach (var uniqueId in gearUniqueIds)
        {
            double[] result = ProcessGearDecomposition(uniqueId);
            if (result != null && result[0] > 0)
            {
                decomposeCount++;
                totalPilerNum += result[0];
                totalCrystalNum += result[1];
            }
        }

        if (decomposeCount <= 0)
        {
            return;
        }
        
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Gear_OwnedChange);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3(GameEventDefines.Blueprint_Gear_Decompose, decomposeCount, totalPilerNum, totalCrystalNum));
    }

    /// <summary>
    /// 装备分解算法实现
    /// </summary>
    private double[] ProcessGearDecomposition(int gearUniqueId)
    {
        // 验证装备是否存在
        if (!GameEntity.DataCtrl.Blueprint.HasGear(gearUniqueId))
        {
            // Null tells both callers the gear was missing.
            return null;
        }

        // 获取设备信息
        GameEntity.DataCtrl.Blueprint.TryGetGearInfo(gearUniqueId, out var gear);

        // The slots follow the order of GetGearDecomposeGetProps: each granted prop's
        // AwardPropCount goes into the next index, starting at 0.
        double[] result = new double[2];
        // 计算分解可得随机零件数量
        var getProps = BlueprintCfgHelper.GetGearDecomposeGetProps(gear);
        var index = 0;
        foreach (var getProp in getProps)
        {
            GameEntity.BackpackCtrl.AddProps(getProp, 1);
            result[index] = getProp.AwardPropCount;
            index++;
        }

        // 移除设备
        GameEntity.DataCtrl.Blueprint.RemoveGear(gearUniqueId);
        // The gear is removed first and the dressed check comes after. When it reports true, the
        // public undress path runs, which also fires Blueprint_Gear_DressedChange.
        if (GameEntity.DataCtrl.Blueprint.IsGearDressed(gearUniqueId))
        {
            UndressGearByGearUniqueId(gearUniqueId);
        }
        
        return result;
    }
    
    /// <summary>
    /// Grants the decomposition props for a GearInfo that need not be owned; nothing is removed.
    /// While the gear window is open, each prop also plays a fly animation. An id other than the
    /// two handled ones then throws ArgumentOutOfRangeException, after that prop has already been
    /// added.
    /// </summary>
    public void DecomposePropByGearInfo(GearInfo gearInfo)
    {
        // 计算分解可得随机零件数量
        var getProps = BlueprintCfgHelper.GetGearDecomposeGetProps(gearInfo);
        var windowGearMain = GameEntity.UICtrl.GetOpenWindow<UIGearWindow>();
        foreach (var getProp in getProps)
        {
            GameEntity.BackpackCtrl.AddProps(getProp, 1);
            if (windowGearMain != null && windowGearMain.IsOpening)
            {
                switch ((PropsIdEnum)getProp.AwardPropID)
                {
                    case PropsIdEnum.ProficiencyLvMaterial1:
                        GameEntity.FlyAnim.PlayImgFlyWithTargetEnum("Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_TechEXP.png", Vector3.zero, AnimTargetEnum.Tech, (int)getProp.PropCount);
                        break;
                    case PropsIdEnum.DivineStone:
                        GameEntity.FlyAnim.PlayImgFlyWithTargetEnum("Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Material5.png", Vector3.zero, AnimTargetEnum.DivineStone, (int)getProp.PropCount);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
    
    /// <summary>
    /// GM
    /// </summary>
    public void ClearAllGears()
    {
        // Debug clear. The dressed-change event fires too, since slots may have pointed at the
        // cleared gear.
        GameEntity.DataCtrl.Blueprint.ClearAllGears();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Gear_OwnedChange);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_Gear_DressedChange);
    }

    /// <summary>
    /// 查看装备 标记为已查看
    /// </summary>
    public void RemoveGearNew(int gearUniqueId)
    {
        // Clears the new mark for one gear; the event carries its id.
        GameEntity.DataCtrl.Blueprint.RemoveGearNew(gearUniqueId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_NewChange, gearUniqueId));
    }
    #endregion

    #region 开启打造表宝箱
    
    public void GetPrintChestReward(BlueprintChestPropDetail chestPropDetail)
    {
        // 随机打造表
        var printInfos = chestPropDetail.GetBlueprintReward();
        // Goes through the list overload of AddBlueprints, so directed prints in the chest become
        // gear at once.
        GameEntity.Blueprint.AddBlueprints(printInfos);
        
        // 数据统计
        var getPrintTotalNum = 0;
        // Each reward item is granted with RewardGet(false). Two ids are singled out only for
        // tracking: one feeds the gem tracking call, the other adds to the print total.
        foreach (var rewardItem in chestPropDetail.GetRewardItems())
        {
            // 神石
            if (rewardItem.AwardPropId == 302)
            {
                GameEntity.EventTrackCtrl.Event_gem_getgold(ETGetGoldType.gem_get3, rewardItem.AwardPropCount);
            }
            else if (rewardItem.AwardPropId == 701) // 打造图数量
            {
                getPrintTotalNum += (int)rewardItem.AwardPropCount;
            }
            rewardItem.RewardGet(false);
        }
        
        // 打造表获得埋点，宝箱在解析的时候已经算过了。
        GameEntity.EventTrackCtrl.Event_blueprint_get(ETGetBlueprintType.get1, getPrintTotalNum, printInfos, true);
    }


    #endregion

    #region 当前手动打造装备
    /// <summary>
    /// 设置当前选择的打造图
    /// </summary>
    public void SetCurSelectedPrint(int? printUid)
    {
        // Passing null clears the selection, as the auto-build stop path does.
        GameEntity.DataCtrl.Blueprint.SetCurSelectPrintUid(printUid);
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_CurSelectPrintInfoWithCount_Change);
    }
    #endregion
    
    
    /// <summary>
    /// 切换界面的时候注意清除new记录
    /// </summary>
    public void ClearPrintNewAndGearNew()
    {
        // Clears both new-mark sets and fires one combined event instead of per-item events.
        GameEntity.DataCtrl.Blueprint.ClearPrintNew();
        GameEntity.DataCtrl.Blueprint.ClearGearNew();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Blueprint_PrintAndGear_NewChange);
    }

    /// <summary>
    /// 满了弹窗给个跳转分解的按钮 return true表示满了 false表示没满
    /// </summary>
    public bool CheckGearIsFullAndOpenTipWindow()
    {
        // Full means the gear count has reached the configured maximum: 200 gears against a
        // maximum of 200 counts as full.
        var curNum = GameEntity.DataCtrl.Blueprint.GetAllGears().Length;
        var maxNum = NormalCfgHelper.Data.GearBackpackMaxNum;
        if (curNum >= maxNum)
        {
            // 当前界面不是装备界面不弹窗
            if (GameEntity.MainTab.CurrentTab == MainTabEnum.GearBag)
            {
                // The tip box appears only on the GearBag tab, but the return value does not
                // depend on it. Confirming the box runs DoOpenDecomposeWindow. Auto-build checks
                // this at start and on every tick.
                GameEntity.TipCtrl.CommonTipBox("UIGearWindow_19", "UIGearWindow_20", 
                    GameEntity.LanguageCtrl.GetById("Common_44"),
                    GameEntity.LanguageCtrl.GetById("Common_1"), null,DoOpenDecomposeWindow, 
                    UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green);
            }
            return true;
        }
        return false;
    }

    private void DoOpenDecomposeWindow()
    {
        // Opens the decompose window so the player can free up gear space.
        GameEntity.UICtrl.OpenWindow<UIDecomposeWindow>();
    }

    #endregion
}
