/*
 * Shows a short-lived tip for one main task with a fade-in. InitView loads the task config, fills
 * the icon, description, colour and progress, and arms a keyed timer that fades the window out and
 * then closes it. Every show or re-init first kills running fades on the shared CanvasGroup, so a
 * new tip is never cut off by an old fade.
 */
using ET;
using Dortario.Framework;
using DG.Tweening;
using Dortario.PB;
using UnityEngine;

[UIWindowConfigBinding(613)]
public class UIMainTaskTipWindow : UIWindow
{
    [UIViewBinding]
    private uiUIMainTaskTipWindow ui;

    private CanvasGroup cg;
    /// <summary>
    /// Fixed timer key, so at most one auto-close timer per window is tracked and it can be removed
    /// by name.
    /// </summary>
    private const string TK_UIMainTaskTipWindow_AUTO_CLOSE = "TK_UIMainTaskTipWindow_AUTO_CLOSE";

    protected override async ETTask OnAwake()
    {
        // Adds a CanvasGroup when the prefab lacks one, so the fades always have a target.
        cg = transform.GetOrAddComponent<CanvasGroup>();
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Stops any fade still running before restarting from transparent.
        cg.DOKill();
        cg.alpha = 0;
        cg.DOFade(1f, 0.5f);
    }

    private void CloseWindow()
    {
        // The window closes only after the half-second fade-out completes.
        cg.DOFade(0f, 0.5f).OnComplete(ToCloseWindow);
    }

    private Data_Task taskCfg;

    public void InitView(int taskID)
    {
        // Cancels a pending fade-out, for example one the timer already started, and shows the tip
        // fully opaque again.
        cg.DOKill();
        cg.alpha = 1;
        taskCfg = MainTaskCfgHelper.GetTaskCfg(taskID);
        if (taskCfg == null)
        {
            // An unknown task id closes the window at once instead of showing stale data.
            ToCloseWindow();
            return;
        }

        RefreshTaskInfo();
        UpdateProgress();
        // Removing by key first means a repeated InitView restarts the countdown instead of adding
        // a second timer.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_UIMainTaskTipWindow_AUTO_CLOSE);
        GameEntity.TimerCtrl.AddTimer(TK_UIMainTaskTipWindow_AUTO_CLOSE, 3f, 1, CloseWindow);
    }

    private void RefreshTaskInfo()
    {
        UpdateTaskDescAndIconPath();
        bool isAchievable = MainTaskCfgHelper.IsTaskAchievable(taskCfg.ID);
        // Achievable tasks get the first colour and show Achieved; others show Doing with
        // progress.
        ColorUtility.TryParseHtmlString(isAchievable ? "#6FE65F" : "#F9EBC4", out var colorResult);
        ui.Bg.SetColor(colorResult);
        ui.Doing.gameObject.SetActive(!isAchievable);
        ui.Achieved.gameObject.SetActive(isAchievable);
    }

    private void UpdateTaskDescAndIconPath()
    {
        if (taskCfg == null)
        {
            return;
        }

        ui.TaskIcon.SetSpritePath(taskCfg.GetTaskIconPath());
        ui.Desc_MyText.SetText(taskCfg.GetTaskDesc());
    }

    private void UpdateProgress()
    {
        if (taskCfg == null)
        {
            return;
        }

        var newExp = taskCfg.GetProgress(TaskSystemEnum.MainTask);
        ui.ProgressSlider.SetValue(newExp.Percent());
        ui.ProgressValue.SetText(newExp.ProgressString());
    }
}
