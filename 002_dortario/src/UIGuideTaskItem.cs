/*
 * Draws a guide phase progress bar with one marker per phase boundary. Each marker is placed along
 * the bar in proportion to its progress value. InitView loads the phase config, creates or reuses
 * markers, then sets the bar value and the marker states. Progress events update the bar, and
 * phase-change events redraw the markers as complete or showing their reward icon.
 */
using System;
using ET;
using Dortario.PB;
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIGuideTaskItem : UIElement
{
    [UIViewBinding] private uiUIGuideTaskItem ui;

    private List<Transform> taskNodes = new List<Transform>();
    private Transform taskNode;

    private Data_Guide_Task_Phase cfg;

    private float progressBarWidth;

    protected override async ETTask OnAwake()
    {
        // The bar's width is read once at awake and used to turn progress ratios into marker x
        // positions.
        progressBarWidth = (ui.ProgressBar.transform as RectTransform).rect.width;
        // The first child of NodeList is used as a template and hidden. Markers are clones of it.
        taskNode = ui.NodeList.transform.GetChild(0);
        taskNode.SetActive(false);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int guideTaskGroupID)
    {
        cfg = GuideCfgHelper.GetTaskPhaseCfg(guideTaskGroupID);
        if (cfg == null)
        {
            return;
        }

        CreateTaskNodes();
        UpdateProgress();
        UpdateTaskNode();
    }

    private void UpdateProgress()
    {
        // Progress comes from the guide data's current task group rather than from the id passed
        // to InitView.
        var taskPhasecfg = GuideCfgHelper.GetTasksTotalProgress(GameEntity.DataCtrl.Guide.CurTaskGroupID);
        ui.ProgressBar.SetValue(taskPhasecfg.Percent());
    }

    private void UpdateTaskNode()
    {
        for (int i = 0; i < taskNodes.Count; i++)
        {
            var trans = taskNodes[i];
            // Marker i is shown while i is less than PhaseRewardIDs.Length - 1, and it counts as
            // complete when i is below CurTaskPhase. For example, with four reward ids and phase
            // 2, markers 0 to 2 show and markers 0 and 1 are complete.
            if (i < cfg.PhaseRewardIDs.Length - 1)
            {
                trans.SetActive(true);
                DrawTaskNode(i, i < GameEntity.GuideCtrl.CurTaskPhase);
            }
            else
            {
                trans.SetActive(false);
            }
        }
    }

    private void CreateTaskNodes()
    {
        // The last progress value is the total that each boundary is divided by.
        var total = cfg.PhaseProgressValues[cfg.PhaseProgressValues.Length - 1];

        for (int i = 1; i < cfg.PhaseProgressValues.Length; i++)
        {
            Transform trans;
            var index = i - 1;
            if (index < taskNodes.Count)
            {
                trans = taskNodes[index];
            }
            else
            {
                trans = GameObject.Instantiate(taskNode.gameObject, ui.NodeList.transform).transform;
                trans.SetActive(true);
                taskNodes.Add(trans.transform);
            }

            // For example, values {0, 10, 30, 60} and width 600 give markers at x 100, 300 and
            // 600.
            float posX = ((float)cfg.PhaseProgressValues[i] / total) * progressBarWidth;
            (trans.transform as RectTransform).SetAnchoredPosX(posX);
        }
    }

    private void DrawTaskNode(int index, bool isComplete)
    {
        var trans = taskNodes[index];
        // Expects each marker's first child to be the complete mark and its second child to be the
        // reward icon.
        var complete = trans.GetChild(0);
        var icon = trans.GetChild(1).GetComponent<Image>();
        complete.SetActive(isComplete);

        var propId = cfg.PhaseRewardIDs[index];
        // A reward id of zero or less leaves the icon's existing sprite.
        if (propId > 0)
            icon.SetPropSprite((PropsIdEnum)propId);
        // The reward icon shows only until the phase is complete; after that the complete mark
        // takes its place.
        icon.SetActive(!isComplete);
    }


    #region 事件

    [EventBinding(nameof(GameEventDefines.GuideTask_ProgressUpdate))]
    private void OnProgressChange(BaseEventArgs args)
    {
        UpdateProgress();
    }

    /// <summary>
    /// A phase change only redraws the markers; their positions stay as they were set in
    /// CreateTaskNodes.
    /// </summary>
    [EventBinding(nameof(GameEventDefines.GuideTask_TaskPhase_Change))]
    private void OnPhaseChange(BaseEventArgs args)
    {
        UpdateTaskNode();
    }

    #endregion
}
