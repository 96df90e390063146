/*
 * Shows a task phase's title and a row of task lines with progress for a guide task group.
 * InitView loads the phase config, picks the title, and clones a hidden template node once per
 * task, reusing clones from earlier calls. Each line shows the task description, its progress in
 * parentheses, a colour, and a done mark. Progress events redraw only the matching line, and
 * group-end events redraw only the title.
 */
using ET;
using Dortario.PB;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIGuideTaskDescItem : UIElement
{
    [UIViewBinding] private uiUIGuideTaskDescItem ui;

    /// <summary>
    /// Holds clones of the template, in the same order as taskIds, so index i in one list matches
    /// index i in the other.
    /// </summary>
    private List<Transform> taskNodes = new List<Transform>();
    private List<int> taskIds;

    readonly Color Color_Normal = ColorUtils.HexToColor("765639");
    readonly Color Color_Done = ColorUtils.HexToColor("1EAE1A");

    private Transform taskNode;
    private Data_Guide_Task_Phase taskPhasecfg;

    protected override async ETTask OnAwake()
    {
        taskNode = ui.TaskNode.transform;
        // The template itself stays hidden, and only its clones are shown.
        taskNode.SetActive(false);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int guideTaskGroupID)
    {
        taskPhasecfg = GuideCfgHelper.GetTaskPhaseCfg(guideTaskGroupID);
        UpdateTittle();

        taskIds = GuideCfgHelper.GetGuideTasks(guideTaskGroupID);
        // With no tasks, the method returns before the clones are touched, so any lines from an
        // earlier InitView stay as they were.
        if (taskIds.Count == 0)
        {
            return;
        }

        CreateTaskNodes();
        UpdateTaskNodes();
    }

    #region UI

    private void UpdateTittle()
    {
        if (taskPhasecfg == null)
            return;
        // Starts at 1 and checks the group for each phase index. For example, with four progress
        // values and CurTaskPhase 2: if group 1 is incomplete the title is entry 0; else if group
        // 2 is incomplete it is entry 1; else index 3 exceeds the phase and the title is entry 0.
        for (int i = 1; i < taskPhasecfg.PhaseProgressValues.Length; i++)
        {
            int index = i;
            // When every reached phase's group is complete and the loop ends, the title is left
            // unchanged.
            if (GameEntity.GuideCtrl.CurTaskPhase >= index)
            {
                if (GameEntity.DataCtrl.Guide.IsGroupComplete(taskPhasecfg.IncludedGuideGroups[index]) == false)
                {
                    ui.txtTittle.SetTextID(taskPhasecfg.DescTittle[index - 1]);
                    return;
                }
            }
            else
            {
                ui.txtTittle.SetTextID(taskPhasecfg.DescTittle[0]);
                return;
            }
        }
    }

    private void CreateTaskNodes()
    {
        for (int i = 0; i < taskIds.Count; i++)
        {
            // Existing clones are skipped, so repeated calls only add the nodes still missing.
            if (i < taskNodes.Count)
            {
                continue;
            }

            // Clones are parented under Bg_Image, alongside the template.
            GameObject o = GameObject.Instantiate(taskNode.gameObject, ui.Bg_Image.transform);
            o.SetActive(true);
            taskNodes.Add(o.transform);
        }
    }

    private void UpdateTaskNodes()
    {
        for (int i = 0; i < taskNodes.Count; i++)
        {
            Transform trans = taskNodes[i];
            if (i < taskIds.Count)
            {
                trans.SetActive(true);
                UpdateTaskNode(trans, taskIds[i]);
            }
            else
            {
                trans.SetActive(false);
            }
        }
    }

    private void UpdateTaskNode(Transform trans, int taskId)
    {
        var desc = trans.Find("txtDesc").GetComponent<MyText>();
        var done = trans.Find("imgDone");

        var cfg = GuideCfgHelper.GetTaskCfg(taskId);

        if (cfg == null)
        {
            return;
        }

        var progressData = cfg.GetProgress(TaskSystemEnum.Guide);
        // For example, a description "X" with a progress string "3/5" gives "X(3/5)".
        var descStr = cfg.GetTaskDesc() + "(" + progressData.ProgressString() + ")";
        var isDone = progressData.isComplete;

        desc.SetColor(isDone ? Color_Done : Color_Normal);
        desc.SetText(descStr);
        done.SetActive(isDone);
    }

    private void UpdateTaskNodeByTaskId(int taskId)
    {
        // IndexOf returns the first match. Ids not in this group return -1 and are ignored.
        var index = taskIds.IndexOf(taskId);
        if (index == -1)
        {
            return;
        }

        Transform trans = taskNodes[index];
        UpdateTaskNode(trans, taskId);
    }

    #endregion

    #region Event

    [EventBinding(nameof(GameEventDefines.GuideTask_ProgressUpdate))]
    private void OnTaskProgressUpdate(BaseEventArgs args)
    {
        // Only events that carry an int task id are handled; other argument types are ignored.
        if (args is EventArgsOne<int> eventArgs)
        {
            int id = eventArgs.param1;

            UpdateTaskNodeByTaskId(id);
        }
    }
    
    [EventBinding(nameof(GameEventDefines.GuideTask_TaskGroup_End))]
    private void OnTaskPhaseChange(BaseEventArgs args)
    {
        UpdateTittle();
    }

    #endregion
}
