/*
 * Runs the game's step-by-step guides and the guide task groups that sit beside them. CheckGuide
 * is the entry point: on the next frame it either tests whether the running step has ended or
 * looks for a step or group to start. FinishGuide then moves to the next step in the group or ends
 * the group, and both paths raise events. Guide tasks hold a group ID in saved data and a list of
 * task IDs. CheckTask reports progress, which UpdateTaskPhase turns into a phase; the phase
 * unlocks rewards, guide checks and a bubble on the story position.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public partial class GuideCtrl : BaseCtrl
{
    /// <summary>
    /// Group ID to its steps in order, filled by InitCtrl with only the groups not yet complete; a
    /// group leaves the map when it starts.
    /// </summary>
    private Dictionary<int, List<Data_Guide>> unfinishGuideDic = new Dictionary<int, List<Data_Guide>>();
    private bool isJumpGuide;
    /// <summary>
    /// -1 means no group is running; it is reset to -1 whenever a group ends.
    /// </summary>
    private int curGuideGroupID = -1;
    public GuideTempData TempData = new GuideTempData();
    public bool IsGuiding { get; private set; }
    private Data_Guide curGuideCfg;
    public Data_Guide CurGuideCfg => curGuideCfg;
    public string CurrentGuideID => curGuideCfg?.Id ?? "";

    public int CurrentGuideGroup => curGuideGroupID;
    /// <summary>
    /// True while a step has begun and not yet ended. It stays false between steps of a running
    /// group, when IsGuiding is still true.
    /// </summary>
    private bool isCurGuideStart;
    public bool IsCurrentGuideStart => isCurGuideStart;

    private GameObject m_guideArrowObj;

    public bool IsJumpGuide
    {
        get => isJumpGuide;
        set => isJumpGuide = value;
    }

    public List<int> UnFinishedGuideGroups => new List<int>(unfinishGuideDic.Keys);
    public bool IsTestMode { get; private set; }

    public GameObject GuideArrowObj
    {
        get
        {
            return m_guideArrowObj;
        }
    }

    private void InitArrowObj()
    {
        InitArrowObjAsync().Coroutine();
    }

    private async ETTask InitArrowObjAsync()
    {
        if (null == m_guideArrowObj)
        {
            return;
        }
    }

    public override void InitCtrl()
    {
        // Copies each unfinished group's steps into a new list, so removing a group later does not
        // touch the config.
        foreach (var item in GuideCfgHelper.GetAllGroups())
        {
            int groupID = item.Key;
            //筛选出已完成的组
            if (!GameEntity.DataCtrl.Guide.IsGroupComplete(groupID))
            {
                unfinishGuideDic.Add(groupID, new List<Data_Guide>());
                foreach (var item2 in item.Value)
                {
                    unfinishGuideDic[groupID].Add(item2);
                }
            }
        }

        // The ternary binds last, so this reads IsTestMode ? false : (pref == 1 ||
        // UISucai.isSucai). While jumping, CheckGuide ignores every check.
        isJumpGuide = IsTestMode ? false : PlayerPrefs.GetInt("JumpGuide", 0) == 1 || UISucai.isSucai;
        // Runs after the group map is built so a saved task group resumes its phase at startup.
        InitGuideTasks();
    }

    private bool IsInGuide(int guideGroup)
    {
        return IsGuiding && curGuideGroupID == guideGroup;
    }

    public bool IsInGuide(GuideGroupEnum guideGroup)
    {
        return IsInGuide((int)guideGroup);
    }

    public void CheckGuide(GuideCheckType checkType, params int[] args)
    {
        if (isJumpGuide)
        {
            return;
        }

        // Deferred one frame, so isCurGuideStart is read when the callback runs, not when the
        // check was raised. One call either finishes the current step or starts one, never both.
        GameEntity.TimerCtrl.NextFrame(() =>
        {
            if (isCurGuideStart)
            {
                CheckFinishGuide(checkType, args);
            }
            else
            {
                CheckStartGuide(checkType, args);
            }
        });
    }

    /// <summary>
    /// Inside a running group only the current step is checked. Otherwise the first unfinished
    /// group whose first step is in its scene and passes the start check begins; it is saved as
    /// complete at once, so it never starts twice.
    /// </summary>
    private void CheckStartGuide(GuideCheckType checkType, params int[] args)
    {
        if (IsGuiding)
        {
            if (curGuideCfg.IsInMatchScene() && curGuideCfg.CheckStartGuide(checkType, args)) StartGuide(curGuideGroupID, curGuideCfg);
            return;
        }

        // Dictionary order decides which group wins when several could start on the same check.
        foreach (var pair in unfinishGuideDic)
        {
            var firstCfg = pair.Value[0];
            if (!firstCfg.IsInMatchScene() || !firstCfg.CheckStartGuide(checkType, args)) continue;
            // Removing during the foreach is allowed only because the method returns before the
            // enumerator moves again.
            unfinishGuideDic.Remove(pair.Key);
            CompleteGuideGroup(pair.Key);
            StartGuide(pair.Key, firstCfg);
            return;
        }
    }

    private void CheckFinishGuide(GuideCheckType checkType, params int[] args)
    {
        if (curGuideCfg != null && curGuideCfg.CheckEndGuide(checkType, args)) FinishGuide();
    }


    public void JumpCurrentGuide(bool isJumpGroupGuide = false)
    {
        if (!IsGuiding)
        {
            return;
        }

        if (isJumpGroupGuide)
        {
            GameEntity.EventTrackCtrl.Event_SkipGuide(CurrentGuideID);
            // Ends the whole group at once, without running any of its remaining steps.
            FinishCurGroupGuide();
        }
        else
        {
            // Ends only the current step; FinishGuide then moves on to the next step or closes the
            // group.
            FinishGuide();
        }
    }


    public void FinishCurGroupGuide()
    {
        if (curGuideCfg.IsFollow)
        {
            GameEntity.CameraCtrl.StopFollow();
        }

        isCurGuideStart = false;

        // Runs after isCurGuideStart is cleared, so a CheckGuide raised from this action tries to
        // start a step rather than finish one.
        curGuideCfg.DoActionAfterGuide();

        var groupId = curGuideGroupID;

        IsGuiding = false;
        curGuideGroupID = -1;
        curGuideCfg = null;

        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_Guide_FinishGroup", groupId));
    }

    private void StartGuide(int groupID, Data_Guide guideCfg)
    {
        IsGuiding = true;
        curGuideGroupID = groupID;
        curGuideCfg = guideCfg;
        // Must be set here so the next CheckGuide routes to CheckFinishGuide for this step.
        isCurGuideStart = true;

        curGuideCfg.DoActionBeforeGuide();

        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_Guide_StartGuide", curGuideCfg.Id));
    }

    private void FinishGuide()
    {
        // A step that already ended, or one that is waiting to start, is ignored, so a repeated
        // finish check is harmless.
        if (!isCurGuideStart)
        {
            return;
        }

        if (curGuideCfg == null)
        {
            return;
        }

        if (curGuideCfg.IsFollow)
        {
            GameEntity.CameraCtrl.StopFollow();
            GuideArrowStopFollow();
        }

        isCurGuideStart = false;

        curGuideCfg.DoActionAfterGuide();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_Guide_FinishGuide", curGuideCfg.Id));

        // If a next step exists, IsGuiding stays true and curGuideCfg points at it. The next
        // CheckStartGuide then tests only that step and searches no other group.
        var nextCfg = GuideCfgHelper.GetNextGuideInGroupByID(curGuideGroupID, curGuideCfg.Id);
        if (nextCfg != null)
        {
            var nextStopDelay = curGuideCfg.NextStopDelay;
            curGuideCfg = nextCfg;

            if (nextStopDelay > 0)
            {
                // With a positive NextStopDelay the next step's start check waits that long;
                // otherwise it is checked at once with the Default type.
                GameEntity.TimerCtrl.Delay(nextStopDelay, () => { CheckStartGuide(GuideCheckType.Default); }, true);
            }
            else
            {
                CheckStartGuide(GuideCheckType.Default);
            }
        }
        else
        {
            var groupId = curGuideGroupID;

            IsGuiding = false;
            curGuideGroupID = -1;
            curGuideCfg = null;

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_Guide_FinishGroup", groupId));
        }
    }

    private void CompleteGuideGroup(int groupID)
    {
        GameEntity.DataCtrl.Guide.CompleteGuideGroup(groupID);
        // Saves right away, so a group that has started counts as complete even if the app closes
        // mid-guide.
        GameEntity.DataCtrl.SaveData(false, false);
    }


    public void GuideArrowStartFollow(Transform followTrans, float height = 4.3f, float size = 1f)
    {
        // Already following this transform: return, so repeated calls do not reset position, scale
        // or active state.
        if (GuideArrowObj.transform.parent == followTrans)
        {
            return;
        }

        GuideArrowObj.transform.SetParent(followTrans);
        GuideArrowObj.transform.localPosition = new Vector3(0, height, 0);
        GuideArrowObj.transform.localScale = new Vector3(size, size, size);
        GuideArrowObj.SetActive(true);
    }

    public void GuideArrowStopFollow()
    {
        // Moves the arrow back under this controller's transform and hides it until the next
        // follow.
        GuideArrowObj.transform.SetParent(transform);
        GuideArrowObj.SetActive(false);
    }

    private Action onFinishCurGuideAct;

    /// <summary>
    /// Replaces any callbacks already stored, while AddOnFinishCurGroupAction chains onto them.
    /// </summary>
    public void SetOnFinshCurGroupAction(Action act)
    {
        onFinishCurGuideAct = act;
    }

    public void AddOnFinishCurGroupAction(Action act)
    {
        onFinishCurGuideAct += act;
    }

    public void InvokeFinishCurGroupAction()
    {
        // Runs the stored callbacks once and clears them, so a second call does nothing until new
        // ones are set.
        onFinishCurGuideAct?.Invoke();
        onFinishCurGuideAct = null;
    }

    public void GM_CompleteAllGuide()
    {
        // Marks every configured group complete first, so no group can start again after the
        // current one is skipped.
        foreach (var item in GuideCfgHelper.GetAllGroups().Keys)
        {
            GameEntity.DataCtrl.Guide.CompleteGuideGroup(item);
        }

        JumpCurrentGuide(true);

        GameEntity.DataCtrl.SaveData(false, false);
    }

    private Data_Guide_Task_Phase phaseCfg;

    public int CurTaskPhase { get; private set; }
    public int CurTaskGroupID => GameEntity.DataCtrl.Guide.CurTaskGroupID;
    public Transform StoryPosRoot { get; private set; }
    public string CurGuideBubbleIconPath { get; private set; } = string.Empty;

    private void InitGuideTasks()
    {
        int groupId = CurTaskGroupID;

        // A group ID of 0 or less means no task group is active.
        if (groupId > 0)
        {
            phaseCfg = GuideCfgHelper.GetTaskPhaseCfg(groupId);
            curGuideTasks = GuideCfgHelper.GetGuideTasks(groupId);
            foreach (var taskID in curGuideTasks)
            {
                GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, GuideCfgHelper.GetTaskCommonInfo(taskID));
            }

            // isInit stops the phase reward and phase-change event from firing on load, but the
            // guide phase check still runs.
            UpdateTaskPhase(true);
        }
    }

    public void InitStoryPosRoot()
    {
        if (StoryPosRoot == null)
        {
            var target = GameObject.Find("StoryPos");
            if (target == null)
            {
                return;
            }

            StoryPosRoot = target.transform;
        }
    }

    public void TryShowGuideTaskBubble()
    {
        if (IsGuiding)
        {
            return;
        }

        if (CurTaskGroupID <= 0)
        {
            return;
        }

        // One bubble at a time; HideGuideBubble must clear it before another can appear.
        if (guideBubble != null)
        {
            return;
        }

        // Phases start at 1, up to CurTaskPhase. For each, the guide group is read at [phase] and
        // the icon at [phase - 1]. Example: CurTaskPhase 2, phase 1 group complete, phase 2 group
        // not: the icon at index 1 is shown.
        for (int i = 1; i < phaseCfg.PhaseProgressValues.Length; i++)
        {
            int phase = i;
            if (CurTaskPhase < phase)
            {
                break;
            }

            var guideGroup = phaseCfg.IncludedGuideGroups[phase];
            if (!GameEntity.DataCtrl.Guide.IsGroupComplete(guideGroup))
            {
                ShowGuideBubble(phaseCfg.PhaseBubbleIconPaths[phase - 1]);
                return;
            }
        }
    }

    //添加视角检测
    public void TryAddViewportCheck()
    {
        if (CurTaskGroupID <= 0)
        {
            return;
        }

        if (StoryPosRoot == null)
        {
            return;
        }

        // Needs StoryPosRoot, which is why StartGuideTasks calls InitStoryPosRoot first.
        GameEntity.CameraCtrl.AddViewportCheck("GuideBubbleCheck", StoryPosRoot.gameObject);
    }

    UIGuideBubbleItem_AutoFollow guideBubble = null;

    private void ShowGuideBubble(string iconPath)
    {
        if (StoryPosRoot == null)
        {
            return;
        }

        var bubbleRoot = StoryPosRoot.Find("BubbleRoot");
        if (bubbleRoot == null)
        {
            return;
        }

        CurGuideBubbleIconPath = iconPath;

        CreateGuideBubbleAsync(bubbleRoot, iconPath).Coroutine();
    }

    private async ETTask CreateGuideBubbleAsync(Transform bubbleRoot, string iconPath)
    {
        guideBubble = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideBubbleItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/UIGuideBubbleItem.prefab",
                bubbleRoot, float.MaxValue
                , new Vector3());

        // Unity's null check is true for a destroyed object, so this drops the bubble if its root
        // was destroyed while the load was awaited.
        if (bubbleRoot == null)
        {
            guideBubble.Hide();
            guideBubble = null;
            return;
        }

        guideBubble.InitView(iconPath);
    }

    public void HideGuideBubble()
    {
        guideBubble?.Hide();
        guideBubble = null;
    }

    HashSet<int> hasShownTipIDs = new HashSet<int>();
    //确保任务提示仅显示一次

    private void AddShownTipId(int taskId)
    {
        hasShownTipIDs.Add(taskId);
    }

    private void RemoveShownTipId(int taskId)
    {
        if (hasShownTipIDs.Contains(taskId))
        {
            hasShownTipIDs.Remove(taskId);
        }
    }

    private bool ShownTipIdsContains(int taskId)
    {
        return hasShownTipIDs.Contains(taskId);
    }

    List<int> curGuideTasks = new List<int>();

    public IReadOnlyList<int> GetCurrentTaskIds()
    {
        return curGuideTasks;
    }

    public void StartGuideTasks(int groupID)
    {
        if (GameEntity.DataCtrl.Guide.CurTaskGroupID > 0)
        {
            Debug.LogError("当前存在正在进行的引导任务，不能开始新的引导任务");
            return;
        }

        if (groupID <= 0)
        {
            Debug.LogError("groupID不能小于等于0");
            return;
        }

        // Order matters: the data must hold the group ID before InitGuideTasks reads
        // CurTaskGroupID, and StoryPosRoot must exist before the viewport check is added.
        InitStoryPosRoot();

        GameEntity.DataCtrl.Guide.SetCurGuideTaskGroupID(groupID);
        InitGuideTasks();
        TryAddViewportCheck();

        GameEntity.EventCtrl.TriggerEvent("GuideTask_TaskGroup_Start");
    }

    public void FinishGuideTasks()
    {
        // Cleared so the next task group looks up the "StoryPos" object again.
        StoryPosRoot = null;
        curGuideTasks.Clear();
        GameEntity.DataCtrl.Guide.CompleteGuideTaskGroupID(CurTaskGroupID);
        HideGuideBubble();

        GameEntity.CameraCtrl.RemoveViewportCheckGb("GuideBubbleCheck");

        GameEntity.EventCtrl.TriggerEvent("GuideTask_TaskGroup_End");
    }

    public void FinishGuideAndGuideTasksWhenTerrainChange()
    {
        if (CurTaskGroupID > 0)
        {
            // Marks every guide group of the phase config complete, whatever phase was reached,
            // then ends the task group.
            for (int i = 0; i < phaseCfg.IncludedGuideGroups.Length; i++)
            {
                var guideGroup = phaseCfg.IncludedGuideGroups[i];

                if (!GameEntity.DataCtrl.Guide.IsGroupComplete(guideGroup))
                {
                    GameEntity.DataCtrl.Guide.CompleteGuideGroup(guideGroup);
                }
            }

            FinishGuideTasks();
        }
    }

    public void CheckTask(TaskEnum taskType)
    {
        if (curGuideTasks.Count == 0)
        {
            return;
        }

        //执行逻辑
        try
        {
            bool hasTaskProgressUpdate = false;

            foreach (int taskID in curGuideTasks)
            {
                // Only tasks of the given type that have not yet shown a tip are looked at. A task
                // that is now achievable is marked, so it is skipped from then on, but the
                // progress event fires either way.
                Data_Guide_Task taskCfg = GuideCfgHelper.GetTaskCfg(taskID);

                if (taskCfg == null)
                {
                    continue;
                }

                if (TaskCfgHelper.GetTaskTypeString(taskType) != taskCfg.TaskType)
                {
                    continue;
                }

                if (ShownTipIdsContains(taskID))
                {
                    continue;
                }

                if (GuideCfgHelper.IsTaskAchievable(taskID))
                {
                    AddShownTipId(taskID);
                }

                hasTaskProgressUpdate = true;

                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("GuideTask_ProgressUpdate", taskID));
            }

            if (hasTaskProgressUpdate)
            {
                UpdateTaskPhase();
            }
        }
        catch (Exception e)
        {
            // Any exception is logged and swallowed, so a bad task config does not break the
            // caller.
            Debug.LogError(e);
        }
    }

    private void UpdateTaskPhase(bool isInit = false)
    {
        var curPhaseProgress = GuideCfgHelper.GetTasksTotalProgress(CurTaskGroupID).curValue;

        // Scans the thresholds from highest down and takes the first one reached. Example:
        // thresholds {0, 10, 25} and progress 12: index 2 fails, index 1 passes, so the phase is
        // 1.
        for (int i = phaseCfg.PhaseProgressValues.Length - 1; i >= 0; i--)
        {
            if (curPhaseProgress >= phaseCfg.PhaseProgressValues[i])
            {
                int newTaskPhase = i;

                // An unchanged phase stops here, so rewards and events fire only when the phase
                // changes.
                if (CurTaskPhase == newTaskPhase) break;

                CurTaskPhase = newTaskPhase;

                if (!isInit)
                {
                    GetPhaseReward();

                    GameEntity.EventCtrl.TriggerEvent("GuideTask_TaskPhase_Change");
                }

                GameEntity.GuideCtrl.CheckGuide(GuideCheckType.GuideTaskPhase);

                break;
            }
        }
    }

    private void GetPhaseReward()
    {
        // Indexed by the phase just entered; a reward ID of 0 or less means that phase gives
        // nothing.
        int rewardID = phaseCfg.PhaseRewardIDs[CurTaskPhase];
        double rewardNum = phaseCfg.PhaseRewardNums[CurTaskPhase];

        if (rewardID <= 0) return;
        var item = BaseRewardItem.CreateByRewardId(rewardID, rewardNum);
        item.RewardGet(true, 1);
    }

    public void Dispose()
    {
        if (guideBubble != null)
        {
            guideBubble.Hide();
            guideBubble = null;
        }
    }

    public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.Guide;
}
