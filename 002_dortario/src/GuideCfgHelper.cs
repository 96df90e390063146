/*
 * Loads guide, guide role, face, task and task-phase config arrays once through Init into static
 * lookup tables, then answers queries from them. Guides are indexed both by Id and by Group. Each
 * group list is kept in input order so that neighbouring guides can be found; faces are grouped
 * per role and tasks per task group. Most getters log an error and return null or a fallback when
 * a key is absent. Several methods combine these tables with live state from GameEntity
 * controllers to judge task progress and phase completion. Init must run before any lookup, and
 * only once, because its tables are never cleared.
 */
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GuideCfgHelper
{
    private static Dictionary<string, Data_Guide> guideDic = new Dictionary<string, Data_Guide>();
    /// <summary>
    /// Each list holds the group's guides in the order they appear in guideDatas, and
    /// GetNextGuideInGroupByID depends on that order.
    /// </summary>
    private static Dictionary<int, List<Data_Guide>> guideGroupDic = new Dictionary<int, List<Data_Guide>>();
    private static Dictionary<int, Data_Guide_Role> guideRoleDic = new Dictionary<int, Data_Guide_Role>();
    private static Dictionary<int, List<Data_Guide_Face>> guideFaceDic = new Dictionary<int, List<Data_Guide_Face>>();
    private static Dictionary<int, Data_Guide_Task> guideTaskDic = new Dictionary<int, Data_Guide_Task>();
    private static Dictionary<int, List<Data_Guide_Task>> guideTaskListDic = new Dictionary<int, List<Data_Guide_Task>>();
    private static Dictionary<int, Data_Guide_Task_Phase> guideTaskPhaseDic = new Dictionary<int, Data_Guide_Task_Phase>();
    public static readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.Guide;

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a repeated guide Id, role id, task ID or phase
    /// TaskGroupID, and on any second call, since nothing is cleared first; guide groups, faces and
    /// task lists accept any number of entries per key.
    /// </summary>
    public static void Init(Data_Guide[] guideDatas,
     Data_Guide_Role[] guideRoleDatas,
     Data_Guide_Face[] guideFaceDatas, Data_Guide_Task[] guideTaskDatas, Data_Guide_Task_Phase[] guideTaskPhaseDatas)
    {
        foreach(var data in guideDatas)
        {
            guideDic.Add(data.Id, data);
            int groupId=data.Group;
            if(!guideGroupDic.ContainsKey(groupId))
            {
                guideGroupDic.Add(groupId, new List<Data_Guide>());
            }
            guideGroupDic[groupId].Add(data);
            // Each guide is checked as it is added; a length mismatch is only logged, so the guide
            // is still stored and loading continues.
            VerifyConfig(data);
        }

        foreach (var data in guideRoleDatas)
        {
            guideRoleDic.Add(data.GuideRoleId, data);
        }

        foreach (var data in guideFaceDatas)
        {
            int id=data.GuideRoleId;
            if(!guideFaceDic.ContainsKey(id))
            {
                guideFaceDic.Add(id, new List<Data_Guide_Face>());
            }
            guideFaceDic[id].Add(data);
        }
        foreach (var data in guideTaskDatas)
        {
            guideTaskDic.Add(data.ID, data);
            guideTaskListDic.GetOrAdd(data.TaskGroupID).Add(data);
        }

        foreach (var data in guideTaskPhaseDatas)
        {
            guideTaskPhaseDic.Add(data.TaskGroupID, data);
        }
    }

    /// <summary>
    /// Only logs and never rejects the guide; for example three StartConditions with two
    /// StartParams produces an error message naming the guide Id.
    /// </summary>
    private static void VerifyConfig(Data_Guide data)
    {
        if (data.StartConditions.Length != data.StartParams.Length)
        {
            Debug.LogError("引导" + data.Id + "的StartConditions和StartParams参数长度不匹配！");
        }
        if (data.EndConditions.Length != data.EndParams.Length)
        {
            Debug.LogError("引导" + data.Id + "的EndConditions和EndParams参数长度不匹配！");
        }
    }

    public static Data_Guide GetByID(string guidId)
    {
        Data_Guide res = null;
        if (!guideDic.TryGetValue(guidId, out res))
        {
            Debug.LogError("Error cannot find guide cfg id:" + guidId);
        }
        return res;
    }
    // 只返回value
    public static List<Data_Guide> GetGroupByID(int groupID)
    {
        List<Data_Guide> res = null;
        if (!guideGroupDic.TryGetValue(groupID, out res))
        {
            Debug.LogError("Error cannot find guide group cfg id:" + groupID);
        }
        return res;
    }

    // 获取引导组中指定id之后一位对应的引导（主要是用于登录流程中的引导，两个id是连在一起的调起）
    // 没有找到值时返回null
    public static Data_Guide GetNextGuideInGroupByID(int groupID, string guideID)
    {
        var guides = GetGroupByID(groupID);
        if (guides == null)
        {
            return null;
        }
        // Example: group 5 holds [A, B, C]. B gives index 1 and returns C, C is last and returns
        // null, and an id not in the group logs and returns null.
        int crrGuidIdx = guides.FindIndex(e => e.Id == guideID);
        if (crrGuidIdx < 0)
        {
            Debug.LogError($"在引导组 {groupID} 里无法找到引导id：{guideID}");
            return null;
        }
        int nxtGuideIdx = crrGuidIdx + 1;

        if (nxtGuideIdx >= guides.Count)
        {
            return null;
        }
        return guides[nxtGuideIdx];
    }

    // 获取所有引导组
    public static Dictionary<int, List<Data_Guide>> GetAllGroups()
    {
        // Returns the live table itself, so a caller that adds or removes entries changes what
        // every other lookup here sees.
        return guideGroupDic;
    }



    public static Data_Guide_Role GetRoleByRoleId(int guideRoleId)
    {
        Data_Guide_Role res = null;
        if (!guideRoleDic.TryGetValue(guideRoleId, out res))
        {
            Debug.LogError($"不存在GuideRoleId为{guideRoleId}的引导角色数据");
        }
        return res;
    }

    public static string GetRoleNameByRoleId(int guideRoleId)
    {
        var role = GetRoleByRoleId(guideRoleId);
        if (role == null)
        {
            return null;
        }
        // role.Name is passed to LanguageCtrl.GetById with Language.Default and that result is
        // returned, not the raw Name field; a missing role has already been logged and gives null.
        return GameEntity.LanguageCtrl.GetById(role.Name, Language.Default);
    }

    /// <summary>
    /// Unlike the role getters, a missing role or face returns null without logging; when several
    /// faces share a FaceId, the first in load order wins.
    /// </summary>
    public static string GetFaceIconPath(int guideRoleId, int faceId)
    {
        List<Data_Guide_Face> faceCfgList = null;
        if (guideFaceDic.TryGetValue(guideRoleId, out faceCfgList))
        {
            var faceCfg = faceCfgList.Find(x => x.FaceId == faceId);
            if (faceCfg != null)
            {
                return faceCfg.FaceIconPath;
            }
        }
        return null;
    }

    public static GuideRolePos GetRolePosByRoleId(int guideRoleId)
    {
        var role = GetRoleByRoleId(guideRoleId);
        if (role == null)
        {
            // A missing role has already been logged by GetRoleByRoleId, and Right is used as the
            // fallback side.
            return GuideRolePos.Right;
        }
        return role.RolePos;
    }

    public static Vector2 GetPosInUIGuideByRoleId(int guideRoleId)
    {
        var role = GetRoleByRoleId(guideRoleId);
        if (role == null)
        {
            return Vector2.zero;
        }
        return role.PosInUIGuide;
    }

    /// <summary>
    /// 获取引导可用任务配置
    /// </summary>
    /// <returns>任务配置</returns>
    public static Data_Guide_Task GetTaskCfg(int taskID)
    {
        if (guideTaskDic.ContainsKey(taskID))
        {
            return guideTaskDic[taskID];
        }
        Debug.LogError("cannot find guideTaskID:" + taskID);
        return null;

    }

    /// <summary>
    /// 是否包含指定ID的任务
    /// </summary>
    /// <param name="taskID">ID</param>
    public static bool ContainsTask(int taskID)
    {
        return guideTaskDic.ContainsKey(taskID);
    }




    /// <summary>
    /// 当前可用任务是否可领取的
    /// </summary>
    /// <param name="taskID">任务ID</param>
    public static bool IsTaskAchievable(int taskID)
    {
        //判断任务ID的有效性
        if (!GameEntity.TaskCtrl.IsValidTaskID(taskID))
        {
            return false;
        }
        //判断任务是否存在
        if (!ContainsTask(taskID))
        {
            return false;
        }
        // A task counts only when it passes the task controller's id check, exists in this table,
        // and its Guide-system progress reports complete.
        var taskProgress = GetTaskCfg(taskID).GetProgress(TASK_SYSTEM);
        return taskProgress.isComplete;
    }

    public static List<int> GetGuideTasks(int groupID)
    {
        if (guideTaskListDic.ContainsKey(groupID))
        {
            // Returns task IDs in load order; an unknown group gives a new empty list rather than
            // null, so callers can iterate without a check.
            return guideTaskListDic[groupID].Select(x => x.ID).ToList();
        }
        return new List<int>();
    }

    public static TaskCommonInfo GetTaskCommonInfo(int taskID)
    {
        var taskCfg = GetTaskCfg(taskID);
        if (taskCfg == null)
        {
            // An id of -1 with an empty type and null params marks a missing task; GetTaskCfg has
            // already logged it.
            return new TaskCommonInfo(-1, "", null);
        }
        return new TaskCommonInfo(taskID, taskCfg.TaskType, taskCfg.TaskParams);
    }

    /// <summary>
    /// 获取任务组的所有任务总进度
    /// </summary>
    /// <param name="taskGroupID">任务组ID</param>
    public static TaskProgressData GetTasksTotalProgress(int taskGroupID)
    {
        var taskData = new TaskProgressData();
        var tasks = GetGuideTasks(taskGroupID);
        // Sums current and target values over the group; for example tasks at 3/5 and 2/2 give
        // 5/7. Tasks missing from the table are skipped, and an unknown group returns the freshly
        // constructed TaskProgressData unchanged.
        foreach (var taskID in tasks)
        {
            var taskCfg = GetTaskCfg(taskID);
            if (taskCfg != null)
            {
                var progressData = taskCfg.GetProgress(TASK_SYSTEM);
                taskData.curValue += progressData.CurValue;
                taskData.targetValue += progressData.targetValue;
            }
        }
        return taskData;
    }

    public static Data_Guide_Task_Phase GetTaskPhaseCfg(int taskGroupID)
    {
        if (guideTaskPhaseDic.ContainsKey(taskGroupID))
        {
            return guideTaskPhaseDic[taskGroupID];
        }
        Debug.LogError("cannot find guideTaskGroupID:" + taskGroupID);
        return null;
    }

    /// <summary>
    /// 当前任务组阶段是否完成
    /// </summary>
    public static bool IsCurTaskGroupPhaseComplete()
    {
        int crrTaskGroupID = GameEntity.GuideCtrl.CurTaskGroupID;
        if (crrTaskGroupID <= 0)
        {
            return false;
        }
        var phaseCfg = GetTaskPhaseCfg(crrTaskGroupID);
        if (phaseCfg == null)
        {
            return false;
        }

        var gCtrl = GameEntity.GuideCtrl;
        var gData = GameEntity.DataCtrl.Guide;
        // Phases are walked from index 1, so index 0 is never examined, up to one below
        // PhaseProgressValues.Length, and the same index is used into IncludedGuideGroups. The
        // loop returns false at the first index above CurTaskPhase, so only phases the player has
        // reached are tested.
        for (int i = 1; i < phaseCfg.PhaseProgressValues.Length; i++)
        {
            int idx = i;
            if (gCtrl.CurTaskPhase >= idx)
            {
                if (!gData.IsGroupComplete(phaseCfg.IncludedGuideGroups[idx]))
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        return false;
    }



}
