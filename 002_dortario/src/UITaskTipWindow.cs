/*
 * A task progress toast. InitTip fills the description, progress text and icon, then slides the
 * window from yStart to yTo over the given time. It closes the window one second after the move
 * ends. The config overload reads sprint activity task progress and uses fixed values: 870 to 970
 * over 1.5 seconds.
 */
using Dortario.Framework;
using Dortario.PB;
using ET;
using DG.Tweening;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.TaskTipWindow)]
public class UITaskTipWindow : UIWindow
{
    [UIViewBinding] uiUITaskTipWindow ui;

    RectTransform rt;

    protected override async ETTask OnAwake()
    {

    }
    protected override void OnDestroy()
    {

    }

    public void InitTip(float yStart, float yTo, float time, string precentText, string taskDescText, string spritePath)
    {
        ui.taskDesc.SetText(taskDescText);
        ui.progressText.SetText(precentText);
        ui.taskIcon.SetSpritePath(spritePath, false);

        // Stops any running tween on this transform, so showing the tip again restarts the move
        // from yStart.
        transform.DOKill();
        this.transform.localScale = Vector3.one;
        this.transform.localPosition = new Vector3(0, yStart, 0);
        this.transform.DOLocalMoveY(yTo, time).OnComplete(() => {
            // The true argument makes the one-second delay ignore the time scale.
            DOVirtual.DelayedCall(1f, () => {
                this.ToCloseWindow();
            }, true);
        });
    }

    public void InitTip(Data_SprintAct_Task cfg)
    {
        TaskProgressData taskProgress = cfg.GetProgress(TaskSystemEnum.SprintActTask);
        InitTip(870, 970, 1.5f, taskProgress.ProgressString(), cfg.GetTaskDesc(), cfg.GetTaskIconPath());
    }
}
