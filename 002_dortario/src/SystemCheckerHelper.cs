/*
 * Keeps a table from integer check types to three-argument predicates, and answers a check by
 * running the predicate registered for that type. CheckerHelperBase owns the table and the lookup.
 * SystemCheckerHelper fills the table in InitCheckers with lambdas that read live game state
 * through GameEntity each time they run, so a result reflects state at call time, not at
 * registration. InitCheckers must run before Check; otherwise every lookup fails, logs an error
 * and returns false.
 */
using System.Collections.Generic;
using Dortario.PB;
using UnityEngine;

/// <summary>
///     检查方法基类
/// </summary>
public abstract class CheckerHelperBase
{
    /// <summary>
    /// Keyed by the int value of CheckType, with one delegate per key.
    /// </summary>
    private Dictionary<int, CheckerFunc> checkerDic = new Dictionary<int, CheckerFunc>();

    public abstract void InitCheckers();

    public bool ContainsChecker(int type)
    {
        return checkerDic.ContainsKey(type);
    }

    /// <summary>
    /// A duplicate type is logged and then still replaced by the new delegate. A null delegate is
    /// logged and rejected, so any earlier delegate for that type stays in place.
    /// </summary>
    public void AddChecker(int type, CheckerFunc func)
    {
        if (checkerDic.ContainsKey(type))
        {
            Debug.LogError($"重复的SysmtemChecker :{type}!!");
        }

        if (func == null)
        {
            Debug.LogError($"AddChecker: Add fail,方法为空 :{type}!!");
            return;
        }

        checkerDic[type] = func;
    }

    /// <summary>
    /// args must be non-null because its Length is read directly. Only the first three values are
    /// used and extra ones are ignored; for example, args {5} runs func(5, 0, 0).
    /// </summary>
    public bool Check(int type, int[] args)
    {
        if (!checkerDic.TryGetValue(type, out var func))
        {
            Debug.LogError($"Check: 未找到检查方法 :{type}!!");
            return false;
        }
        // Missing params count as 0.
        return func(args.Length > 0 ? args[0] : 0, args.Length > 1 ? args[1] : 0, args.Length > 2 ? args[2] : 0);
    }
}

/// <summary>
///     系统开放检查方法类
/// </summary>
public class SystemCheckerHelper : CheckerHelperBase
{
    public override void InitCheckers()
    {
        // These two ignore all arguments, so a definition can force a system open or keep it
        // closed whatever params its leaf carries.
        AddChecker((int) CheckType.DefaultOpen, (_, _1, _2) => true);
        AddChecker((int) CheckType.DefaultClose, (_, _1, _2) => false);

        //玩家金币数量大于某值
        AddChecker((int) CheckType.CoinCountMore, (propCount, _1, _2) =>
            GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Coin) >= propCount);
        //玩家金币数量小于某值
        AddChecker((int) CheckType.CoinCountLess, (propCount, _1, _2) =>
            GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Coin) < propCount);

        //玩家钻石数量大于某值
        AddChecker((int) CheckType.DiamondCountMore, (propCount, _1, _2) =>
            GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Diamond) >= propCount);
        //玩家钻石数量小于某值
        AddChecker((int) CheckType.DiamondCountLess, (propCount, _1, _2) =>
            GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Diamond) < propCount);

        //玩家等级大于某值
        AddChecker((int) CheckType.RoleLvMore, (level, _, _1) => GameEntity.DataCtrl.PlayerData.GetLv() >= level);

        //是否解锁某章节和座位
        AddChecker((int) CheckType.TerrainUnlock, (chapterId, chapterLevel, _) =>
                                                  {
                                                      // The target chapter and level are turned into a
                                                      // terrain id, and the check passes when the highest
                                                      // unlocked main terrain id is at least that id.
                                                      // Coin, diamond and level checks above follow the
                                                      // same rule: "More" uses >=, so an equal value
                                                      // passes, and "Less" is strict.
                                                      int curMaxTerrainId =
                                                          TerrainCfgHelper.GetMaxUnlockedMainTerrainId();
                                                      int unlockTerrainId =
                                                          TerrainCfgHelper.GetTerrainIdByChaperAndLv(chapterId,
                                                              chapterLevel);
                                                      return curMaxTerrainId >= unlockTerrainId;
                                                  });

        //设备等级大于某值
        AddChecker((int) CheckType.DeviceLvMore, (deviceId, level, _) =>
                                                 {
                                                     // The device level is read in the current scene,
                                                     // while the device list comes from the highest
                                                     // unlocked main terrain.
                                                     int mainTerrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
                                                     int[] terrainDeviceIds =
                                                         DeviceCfgHelper.GetAllDeviceIdInTerrain(TerrainCfgHelper
                                                             .GetMaxUnlockedMainTerrainId());
                                                     // If the first device of that terrain has an id
                                                     // above the requested one, the check passes without
                                                     // reading any level; for example, a list starting at
                                                     // 2001 with a request for 1005 returns true.
                                                     if (terrainDeviceIds != null && terrainDeviceIds[0] > deviceId)
                                                     {
                                                         return true; //如果当前解析出的unlock非当前解锁状态下的第一台设备，默认解锁
                                                     }
                                                     return GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(
                                                                mainTerrainId, deviceId) >= level;
                                                 });

        //新手引导完成
        AddChecker((int) CheckType.FinishGuideGroup, (guideGroupID, _, _1) =>
                                                     GameEntity.DataCtrl.Guide.IsGroupComplete(guideGroupID));
        //新手引导未完成
        AddChecker((int) CheckType.UnFinishGuideGroup, (guideGroupID, _, _1) =>
                                                       !GameEntity.DataCtrl.Guide.IsGroupComplete(guideGroupID));

        //系统是否开放
        AddChecker((int) CheckType.SystemUnlock, (systemId, _, _1) =>
                                                   GameEntity.SystemCtrl.IsSystemUnlock((SystemIDEnum) systemId));

        //装备解锁数量大于某值
        AddChecker((int) CheckType.EquipCountMore, (equipCount, _, _1) =>
                                                   GameEntity.DataCtrl.Blueprint.GetAllGears().Length >= equipCount);
        // 任务解锁完成
        AddChecker((int) CheckType.CompeleteTask, (taskId, _, _) =>
                                                  GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskId));
        // The task and manager checks use only the first argument, as an id.
        AddChecker((int) CheckType.HaveManager, (managerId, _, _) =>
                                                GameEntity.DataCtrl.Manager.IsManagerUnlocked(managerId));
        
        // Compares the last challenged chapter and level against the target, using the current
        // challenge only to rule out the very first stage.
        AddChecker((int)CheckType.BattleBoosUnlock, (chapterId, lv, _) =>
                                                    {
                                                        int lastChapter;
                                                        int lastChapterLv;
                                                        (lastChapter, lastChapterLv) =
                                                            GameEntity.DataCtrl.Battle.GetLastChallengingChapterAndLv();
                                                        int nowChapter;
                                                        int nowChapterLv;
                                                        (nowChapter, nowChapterLv) =
                                                            GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
                                                        // While the current challenge is chapter 1, level 1,
                                                        // this fails whatever the target is.
                                                        if (nowChapter == 1 && nowChapterLv == 1)
                                                            return false;

                                                        // Chapter is compared first, then level within the
                                                        // same chapter. For example, a last challenge of
                                                        // chapter 3, level 1 against a target of chapter 2,
                                                        // level 5 passes.
                                                        if (lastChapter > chapterId || (lastChapter == chapterId && lastChapterLv >= lv))
                                                            return true;
                                                        else
                                                            return false;
                                                    });
                                                    
    }
}
