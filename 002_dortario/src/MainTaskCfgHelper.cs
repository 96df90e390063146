/*
 * Indexes the main-line task table by terrain (sandbox) at load time and answers queries about it
 * against the player's completion record. Init files each accepted task twice: once in a
 * per-terrain list that keeps table order, which gives the first and last IDs, and once in a
 * per-terrain ID map used for lookups and membership checks. The ID queries walk every integer
 * from the first to the last ID, skip IDs the terrain lacks, and collect tasks that
 * GameEntity.DataCtrl.MainTask does not mark completed. Init relies on TaskCfgHelper having been
 * initialised first, since each task's type config is looked up there. Most queries treat a
 * negative terrain ID as the current scene.
 */
using Dortario.Game;
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class MainTaskCfgHelper
{
    public static readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.MainTask;
    #region 缓存主线任务
    //按沙盘缓存
    private static Dictionary<int, Dictionary<int, Data_Task>> m_TaskDic = new();
    /// <summary>
    /// Terrain ID to its tasks in table order; the 200 is only an initial capacity.
    /// </summary>
    private static Dictionary<int, List<Data_Task>> m_TaskListDic = new();

    /// <summary>
    /// Skips a task whose type is unknown. Stops the whole load at the first task whose parameter
    /// count is wrong, so every later row in the table is skipped, not only the bad one.
    /// </summary>
    public static void Init(Data_MainTask[] taskCfg)
    {
        foreach (var task in taskCfg)
        {
            // Type configs come from TaskCfgHelper, so its Init must already have run; otherwise
            // every task is skipped here.
            var taskTypeCfg = TaskCfgHelper.GetTaskTypeCfg(task.TaskType);
            if (taskTypeCfg == null)//客户端没有标记该任务类型
            {
                continue;
            }
            else
            {
                //防止任务表填错参数
                if (task.TaskParams.Length != taskTypeCfg.ParamCount)
                {
                    Debug.LogError($"主线任务 {task.ID} 的参数数量不对！");
                    return;
                }
            }

            // Each accepted task goes into both collections, so the list and the map for a terrain
            // hold the same tasks.
            var terrainId = task.TerrainID;
            if (!m_TaskListDic.ContainsKey(terrainId))
                m_TaskListDic.Add(terrainId, new List<Data_Task>(200));
            m_TaskListDic[terrainId].Add(task);

            if (!m_TaskDic.ContainsKey(terrainId))
                m_TaskDic.Add(terrainId, new Dictionary<int, Data_Task>());
            m_TaskDic[terrainId].Add(task.ID, task);
        }
    }

    /// <summary>
    /// Returns the ID of the first task filed for the terrain in table order, which the range walks
    /// below use as their lower bound; -1 with an error log when the terrain has no tasks.
    /// </summary>
    public static int GetFirstTaskID(int terrainID)
    {
        if (m_TaskListDic.ContainsKey(terrainID) && m_TaskListDic[terrainID].Count > 0)
        {
            return m_TaskListDic[terrainID][0].ID;
        }
        else
        {
            Debug.LogError($"不存在沙盘{terrainID}的任务！");
            return -1;
        }
    }

    /// <summary>
    /// Mirrors GetFirstTaskID for the last task in table order, which the range walks use as their
    /// upper bound.
    /// </summary>
    public static int GetLastTaskID(int terrainID)
    {
        if (m_TaskListDic.ContainsKey(terrainID) && m_TaskListDic[terrainID].Count > 0)
        {
            var arr = m_TaskListDic[terrainID];
            return arr[arr.Count - 1].ID;
        }
        else
        {
            Debug.LogError($"不存在沙盘{terrainID}的任务！");
            return -1;
        }
    }

    /// <summary>
    /// 根据存档，获得当前大环境的第一个未完成的任务id
    /// </summary>
    public static int GetCurTaskId(int terrainId = -1)
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;

        // For an unknown terrain both bounds are -1, so the loop checks only ID -1, finds nothing
        // and -1 is returned.
        var minBoardID = GetFirstTaskID(terrainId);
        var maxBoardID = GetLastTaskID(terrainId);
        // Example: tasks 101, 102 and 104 with 101 completed returns 102; an ID such as 103 is
        // skipped by ContainsTask. When all tasks are completed the last ID is returned instead of
        // -1.
        for (int id = minBoardID; id <= maxBoardID; id++)
        {
            var taskID = id;
            if (ContainsTask(terrainId, taskID) && !GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskID))
            {
                return taskID;
            }
        }
        return maxBoardID;
    }

    /// <summary>
    /// 当前大环境 顶部任务条4个
    /// </summary>
    public static List<int> GetMainTaskIds(int terrainId = -1)
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;

        var minTaskID = GetFirstTaskID(terrainId);
        var maxTaskID = GetLastTaskID(terrainId);
        var ret = new List<int>();
        // Caps the list length; the result may be shorter, and is empty when every task is
        // completed.
        var maxTask = NormalCfgHelper.Data.MainTaskShowNum;
        for (int id = minTaskID; id <= maxTaskID; id++)
        {
            var taskID = id;
            if (ContainsTask(terrainId, taskID) && !GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskID))
            {
                ret.Add(taskID);
                if (ret.Count >= maxTask)
                    break;
            }
        }
        return ret;
    }

    public static int[] GetCurTaskIds(int taskCount, int terrainId = -1)
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;

        // Slots not filled by an incomplete task keep -1, so taskCount 4 with two incomplete tasks
        // a and b gives [a, b, -1, -1].
        var ret = new int[taskCount];
        System.Array.Fill(ret, -1);
        var findIndex = 0;

        var minBoardID = GetFirstTaskID(terrainId);
        var maxBoardID = GetLastTaskID(terrainId);
        for (int id = minBoardID; id <= maxBoardID; id++)
        {
            var taskID = id;
            if (ContainsTask(terrainId, taskID) && !GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskID))
            {
                ret[findIndex++] = taskID;
                if (findIndex >= taskCount)
                {
                    break;
                }
            }
        }
        return ret;
    }

    public static int GetNextTask(int taskId, int terrainId = -1)//这个是按线性查找的，根据剧情directionParam找的简单接口一样有用（例开局兑换码之后的剧情）
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;

        // The last task has no successor, so -1 comes straight back.
        if (IsLastTask(taskId, terrainId))
            return -1;

        var maxBoardID = GetLastTaskID(terrainId);
        // Checks completion of each ID from taskId + 1 through the last ID and returns the first
        // one not marked completed, or -1 if all are.
        for (; taskId < maxBoardID; taskId++)
        {
            if (!GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskId + 1))
                return taskId + 1;
        }
        return -1;
    }

    public static int GetNextTask(int[] taskIds, int terrainId = -1)//返回参考数组中的最大ID的下一个未完成的任务
    {
        if (taskIds == null || taskIds.Length == 0)
            return -1;
        // Only the largest ID matters: for {5, 9, 7} the search starts after 9.
        var maxTaskId = taskIds.Max();
        return GetNextTask(maxTaskId, terrainId);
    }

    public static bool IsLastTask(int taskId, int terrainId = -1)
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        return GetLastTaskID(terrainId) == taskId;
    }

    /// <summary>
    /// 当前沙盘的主线任务总数
    /// </summary>
    public static int GetTotalTasksCount(int terrainId = -1)
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        // Counts the ordered list; GetTasksCountInTerrain counts the ID map, which Init fills in
        // step with it.
        if (m_TaskListDic.ContainsKey(terrainId))
        {
            return m_TaskListDic[terrainId].Count;
        }
        else
        {
            return 0;
        }
    }


    /// <summary>
    /// 指定沙盘的主线任务总数
    /// </summary>
    public static int GetTasksCountInTerrain(int terrainId = -1)
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        if (m_TaskDic.ContainsKey(terrainId))
        {
            return m_TaskDic[terrainId].Count;
        }
        else
        {
            return 0;
        }
    }


    /// <summary>
    /// 指定沙盘的所有主线任务ID
    /// </summary>
    public static int[] GetAllTasksInTerrain(int terrainId = -1)
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        if (m_TaskDic.ContainsKey(terrainId))
        {
            // The keys come out in the dictionary's enumeration order; no sort is applied.
            return m_TaskDic[terrainId].Keys.ToArray();
        }
        else
        {
            Debug.LogError($"任务表里没有沙盘{terrainId}的任务");
            return new int[] { };
        }
    }

    public static Data_Task GetTaskCfg(int taskID, int terrainId = -1)
    {
        if (terrainId < 0)
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        if (m_TaskDic.ContainsKey(terrainId) && m_TaskDic[terrainId].ContainsKey(taskID))
        {
            return m_TaskDic[terrainId][taskID];
        }
        // Callers below treat this default result as a missing (null) config.
        Debug.LogError("cannot find taskid:" + taskID);
        return default;
    }

    public static bool ContainsTask(int terrainId, int taskID)
    {
        // TryGetValue leaves taskDic null when the terrain is absent, which the next check turns
        // into false.
        m_TaskDic.TryGetValue(terrainId, out var taskDic);
        if (taskDic == null)
            return false;
        return taskDic.ContainsKey(taskID);
    }

    public static bool ContainsTask(int taskID)
    {
        return ContainsTask(GameEntity.DataCtrl.TerrainData.CurrentScene, taskID);
    }

    public static bool IsRealityTypeTask(int taskID)
    {
        // Looks the task up in the current scene; an unknown task or task type gives false.
        var taskCfg = GetTaskCfg(taskID);
        if (taskCfg == null)
            return false;
        var taskTypeCfg = TaskCfgHelper.GetTaskTypeCfg(taskCfg.TaskType);
        if (taskTypeCfg == null)
            return false;
        return taskTypeCfg.IsRealityTask;
    }

    public static TaskCommonInfo GetTaskCommonInfo(int taskID, int terrainId = -1)
    {
        var taskCfg = GetTaskCfg(taskID, terrainId);
        if (taskCfg == null)
        {
            return new TaskCommonInfo(-1, "", null);
        }
        // Cloned so that rewriting element 0 below does not change the cached config array that
        // every caller shares.
        var paramArray = (double[])taskCfg.TaskParams.Clone();

        //需要修正任务参数的任务类型
        if (taskCfg.TaskType == TaskEnum.product_sell.ToString()
            || taskCfg.TaskType == TaskEnum.product_create.ToString())
        {
            // For these two types the table's first parameter is a device ID; it is replaced by
            // the ID of the product that device makes before the info is built.
            var productId = DeviceCfgHelper.GetProductCfgByDeviceId((int)taskCfg.TaskParams[0]).ProductId;
            paramArray[0] = productId;
        }

        return new TaskCommonInfo(taskID, taskCfg.TaskType, paramArray);
    }


    /// <summary>
    /// Terrains already found fully completed; entries are never removed, so later calls for them
    /// return true without rechecking.
    /// </summary>
    private static System.Collections.Generic.HashSet<int> AllTasksCompletedTerrainIds = new();
    /// <summary>
    /// 当前沙盘是否已经完成了所有的主线任务，以此来判断能否切换沙盘
    /// </summary>
    public static bool IsCurTerrainAllTaskCompleted()
    {
        var terrainID = GameEntity.DataCtrl.TerrainData.CurrentScene;

        if (AllTasksCompletedTerrainIds.Contains(terrainID))
            return true;

        // A terrain with no main tasks counts as complete.
        if (!m_TaskDic.ContainsKey(terrainID))
            return true;


        foreach (var taskId in m_TaskDic[terrainID].Keys)
        {
            var isTaskCompleted = GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskId);
            if (!isTaskCompleted)
                return false;
        }
        AllTasksCompletedTerrainIds.Add(terrainID);
        return true;
    }

    /// <summary>
    /// True only when the ID is valid for the task controller, belongs to the current scene, is not
    /// yet completed, and its progress under the main-task system reports complete, meaning it can
    /// be claimed now.
    /// </summary>
    public static bool IsTaskAchievable(int taskID)
    {
        if (!GameEntity.MainTaskCtrl.IsValidTaskID(taskID))
        {
            return false;
        }
        if (!ContainsTask(taskID))
        {
            return false;
        }
        if (GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskID))
        {
            return false;
        }

        var progress = TaskCfgExtend.GetProgress(GetTaskCfg(taskID), TASK_SYSTEM);
        return progress.isComplete;
    }

    /// <summary>
    /// Same checks as IsTaskAchievable, but progress is measured under the activity-terrain task
    /// system instead of TASK_SYSTEM.
    /// </summary>
    public static bool IsActTaskAchievable(int taskID)
    {
        if (!GameEntity.MainTaskCtrl.IsValidTaskID(taskID))
        {
            return false;
        }
        if (!ContainsTask(taskID))
        {
            return false;
        }
        if (GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskID))
        {
            return false;
        }

        var progress = TaskCfgExtend.GetProgress(GetTaskCfg(taskID), TaskSystemEnum.ActTerrainTask);
        return progress.isComplete;
    }
    #endregion

}
