/*
 * Builds a TaskProgressData for one task row. GetProgress resolves the task type, then either
 * reads a gathered count for the row and system or asks GetStateProgress for a live current and
 * target pair, and marks the task complete once current reaches target. Params are read through a
 * local accessor that returns a fallback for any missing index, so short or null TaskParams never
 * throw. Two Deconstruct overloads let callers unpack the result as a tuple.
 */
using System.Linq;
using Dortario.PB;

/// <summary>
/// Progress of a task row of any task system (Data_Task and its per-system subclasses).
/// Counting tasks (Data_TaskType.IsRealityTask) read the count their system has gathered since the
/// task was linked (TaskDataService); the other task types read the game state they name.
/// TaskParams follow the task descriptions (TaskCfgExtend.GetTaskDesc): an id first where the type
/// names a device, product, dungeon, manager or activity, then the target.
/// </summary>
public static partial class TaskCfgExtend
{
    public static TaskProgressData GetProgress(this Data_Task cfg, TaskSystemEnum taskSystem)
    {
        var taskType = TaskCfgHelper.GetTaskEnum(cfg.TaskType);
        // A null TaskParams becomes an empty array, so every Param call then returns its fallback.
        var p = cfg.TaskParams ?? new double[0];
        // Param defaults to 1, so a missing target means one unit; for example, TaskParams {5}
        // gives Param(0) = 5 and Param(1) = 1.
        double Param(int i, double fallback = 1) => p.Length > i ? p[i] : fallback;

        var data = new TaskProgressData { taskType = taskType };
        var typeCfg = TaskCfgHelper.GetTaskTypeCfg(taskType);
        // A type with no config row (typeCfg null) is treated as state-based, not counted.
        if (typeCfg != null && typeCfg.IsRealityTask)
        {
            // The count lookup takes both the row ID and taskSystem, which is why callers must
            // pass the system.
            data.curValue = GameEntity.DataCtrl.Task.GetStatisticTaskDataCount(cfg.ID, taskSystem);
            // For product_create with params {3, 10} the target is 10, while a counting type
            // without an id and params {10} also gets 10.
            data.targetValue = HasIdParam(taskType) ? Param(1) : Param(0);
        }
        else
        {
            (data.curValue, data.targetValue) = GetStateProgress(taskType, Param);
        }
        // The comparison is >=, so overshooting still completes, and a target of 0 or less
        // completes at once when current is 0.
        data.isComplete = data.curValue >= data.targetValue;
        return data;
    }

    /// <summary>(curValue, targetValue, isComplete).</summary>
    public static void Deconstruct(this TaskProgressData data, out double curValue, out double targetValue, out bool isComplete)
    {
        curValue = data.curValue;
        targetValue = data.targetValue;
        isComplete = data.isComplete;
    }

    /// <summary>(isComplete, Percent()).</summary>
    public static void Deconstruct(this TaskProgressData data, out bool isComplete, out float percent)
    {
        isComplete = data.isComplete;
        percent = data.Percent();
    }

    /// <summary>Counting types whose first param names what is counted, the target following it.</summary>
    private static bool HasIdParam(TaskEnum taskType)
    {
        // Only these three counting types put an id first; any other counting type reads its
        // target from index 0.
        return taskType == TaskEnum.product_create || taskType == TaskEnum.product_sell
               || taskType == TaskEnum.play_dungeon_times;
    }

    private static (double cur, double target) GetStateProgress(TaskEnum taskType, System.Func<int, double, double> param)
    {
        var data = GameEntity.DataCtrl;
        int terrainId = GameEntity.Terrain.CurrentTerrainId;
        // Unlike targets, the id defaults to 0 when the first param is missing.
        int id = (int)param(0, 0);
        // Yes-or-no checks report 1 or 0 against a target of 1, so they complete exactly when the
        // check holds.
        double One(bool done) => done ? 1 : 0;
        switch (taskType)
        {
            case TaskEnum.device_unlock:
                // Both device checks look only in the current terrain, so the same params can read
                // differently after the player switches terrain.
                return (One(data.TerrainData.IsDeviceUnlocked(terrainId, id)), 1);
            case TaskEnum.device_upgrade:
                return (data.TerrainData.GetDeviceLvlById(terrainId, id), param(1, 1));
            case TaskEnum.device_automation:
                return (One(data.Manager.IsManagerActiveAutomaticByDeviceId(id)), 1);
            case TaskEnum.device_renovate:
                // The renovation level comes from ActivityTerrain and ignores the current terrain
                // id.
                return (data.ActivityTerrain.GetDeviceRenovateLv(id), param(1, 1));
            case TaskEnum.upgrade_all:
            {
                var devices = GameEntity.Device.Devices;
                // Counts devices at max level against all devices; with no devices the result is
                // (0, 0), which counts as complete because 0 >= 0.
                return (devices.Count(d => d.Lvl >= d.MaxLvl), devices.Count);
            }
            case TaskEnum.manager_upgrade:
                return (data.Manager.GetManagerLv(id), param(1, 1));
            case TaskEnum.hire_employee:
                return (One(GameEntity.Character.IsEmployeeHired(id)), 1);
            case TaskEnum.terrain_unlock:
                return (One(data.TerrainData.IsTerrainUnlock(id)), 1);
            case TaskEnum.challenge_pass:
            {
                // Passed once the stage being challenged lies beyond (chapter, lv).
                var (chapter, lv) = data.Battle.GetChallengingChapterAndLv();
                // With params {2, 5}, a current stage of chapter 2 level 6, or any chapter 3
                // stage, completes the task, while chapter 2 level 5 does not.
                int targetLv = (int)param(1, 0);
                return (One(chapter > id || (chapter == id && lv > targetLv)), 1);
            }
            case TaskEnum.finish_activity_level:
                // Levels before the current one are finished.
                return (GameEntity.ZombieTD.CurLevel - 1, param(1, 1));
            case TaskEnum.player_lv:
                return (data.PlayerData.GetLv(), param(0, 1));
            case TaskEnum.shop_lv:
                return (data.Blueprint.GetLv(), param(0, 1));
            case TaskEnum.proficiency_lv:
                return (data.Blueprint.GetProficiencyLv(), param(0, 1));
            case TaskEnum.dungeon2_pass_lv:
                return (data.Dungeon.GetDungeon2Lv(), param(0, 1));
            case TaskEnum.watch_ad_life_n_times:
                return (data.AdData.GetAdTotalCount(), param(0, 1));
            case TaskEnum.pet_lv:
                return (data.Pet.GetOwnedPetsMaxLv(), param(0, 1));
            case TaskEnum.pet_owned_quality:
                // Here index 0 is the count and index 1 the minimum quality, and the quality falls
                // back to 0 when it is missing.
                return (data.Pet.GetPetCountWithQualityOrHigher((EquipQuality)(int)param(1, 0)), param(0, 1));
            case TaskEnum.tactical_owned_quality:
                return (TacticalCfgHelper.GetTacticalCountWithQualityOrHigher((EquipQuality)(int)param(1, 0)), param(0, 1));
            case TaskEnum.complete_terrain_tasks:
                return (data.MainTask.GetCompleteTaskCount(), param(0, 1));
            case TaskEnum.Arena_FirstVictory:
                return (One(data.Arena.FirstVictoryIsCompelete), 1);
            case TaskEnum.Arena_VictoryCount:
                // The victory and streak counts come from today's arena values, so progress can
                // drop when those reset.
                return (data.Arena.TodayVictoryCount, param(0, 1));
            case TaskEnum.Arena_WinStreak:
                return (data.Arena.TodayMaxVictoryStreakCount, param(0, 1));
            case TaskEnum.Arena_FirstBuy:
                return (One(data.Arena.FirstBuyIsCompelete), 1);
            default:
                // An unhandled type reports 0 against the first param (default 1), so it stays
                // incomplete unless that target is 0 or less.
                UnityEngine.Debug.LogError($"GetProgress: task type {taskType} is neither counted nor handled");
                return (0, param(0, 1));
        }
    }
}
