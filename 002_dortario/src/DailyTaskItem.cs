/*
 * Renders one daily task row. InitView stores the task config, fills in the reward points,
 * description and progress bar, derives a state (in progress, claimable or claimed) and shows the
 * matching controls. The claimed flag from the daily-task data wins over progress, so a completed
 * task that has been claimed stays in the claimed state. The claim button asks the daily-task
 * service for the points and passes the button's world position to the caller's callback. The jump
 * button hands off to the config's jump.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 每日挑战item
/// </summary>
public class DailyTaskItem : UIElement
{
    private enum TaskState
    {
        Normal, //领取中      
        CanGet, //可领取
        Get,    //已领取
    }

    [UIViewBinding]
    private uiDailyTaskItem ui;
    private TaskState state = TaskState.Normal;
    private Data_DailyTask cfg = null;
    private Action<Vector3> onclickAction;
    private Text2DOutline outline;

    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
        outline = ui.btnJumpTxt.GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {
        
    }

    public void InitView(Data_DailyTask cfg,Action<Vector3> callBack = null)
    {
        // A null config leaves the row showing whatever it showed before.
        if (cfg == null)
        {
            return;
        }
        this.onclickAction = callBack;
        this.cfg = cfg;
        InitBasic();
        CheckRewardState();
        ShowByState();
    }

    private void InitBasic()
    {
        //奖励
        ui.addScoreTxt.SetText($"+{cfg.RewardPoints}");
        //描述
        ui.taskDesc.SetText(cfg.GetTaskDesc());
        //进度条
        TaskProgressData progress = cfg.GetProgress(TaskSystemEnum.DailyTask);
        // A completed task displays the target as its current value, so any overshoot reads as
        // target/target.
        double show_curValue = progress.isComplete ? progress.targetValue : progress.curValue ;
        ui.taskProgressTxt.SetText($"{show_curValue}/{progress.targetValue}");
        // The ratio is clamped into the slider's 0..1 range, so an overshoot fills the bar without
        // overflowing it.
        double value = Math.Clamp(progress.curValue / progress.targetValue, 0, 1);
        ui.slider.SetValue((float)value);
    }

    private void CheckRewardState()
    {
        TaskProgressData progress = cfg.GetProgress(TaskSystemEnum.DailyTask);

        if (GameEntity.DataCtrl.DailyTask.IsTaskComplete(cfg.ID))
        {
            state = TaskState.Get;
        }
        else
        {
            if (progress.isComplete) {
                state = TaskState.CanGet;
            }
            else {
                state = TaskState.Normal;
            }
        }
    }

    private void ShowByState()
    {
        ui.btnGet.SetActive(state == TaskState.CanGet);
        ui.btnJump.SetActive(state == TaskState.Normal);
        ui.getNode.SetActive(state == TaskState.Get);

        //没解锁跳转界面 || 达成条件
        bool canClick = (state == TaskState.Normal && cfg.CanJump);
        ui.btnJump.interactable = canClick;
        if (!canClick) {
            UIHelper.SetBtnAndText2DOutlineGray(ui.btnJump, new Text2DOutline[1] { outline });
        }else {
            UIHelper.ResetBtnAndText2DOutline(ui.btnJump, new Text2DOutline[1] { outline });
        }
        ui.btnJumpTxt.SetTextID(!canClick ? "Common_92" : "Common_1");
        CheckTaksSystemUnlcok();
    }

    private void CheckTaksSystemUnlcok()
    {
        // The lock marker applies only to in-progress tasks; claimable and claimed rows hide it.
        if (state != TaskState.Normal)
        {
            ui.lockNode.SetActive(false);
            return;
        }

        bool canJump = cfg.IsSystemUnlock();
        ui.lockNode.SetActive(!canJump);
    }

    private void OnClickGet()
    {
        GameEntity.DailyTask.GetDailyPoints(cfg.ID);
        onclickAction?.Invoke(ui.btnGet.transform.position);
    }

    private void OnClickJump()
    {
        cfg.DoJump();
    }
}
