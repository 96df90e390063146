/*
 * Shows one seven-day task row. InitView looks up the task config by ID, stores the click
 * callback, derives the state from the data service and the task progress, fills the award,
 * description and progress bar, and then sets the buttons by state. CheckRewardState must run
 * before InitBasic, because InitBasic colors the row from the state. The get button claims the
 * task and sends the button's world position to the callback; the jump button hands off to the
 * config.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UISevenDayTaskItem : UIElement
{
    /// <summary>
    /// Get means the service records the task as complete, CanGet means the progress is complete
    /// but not recorded, and Normal is everything else.
    /// </summary>
    enum TaskState
    {
        Normal,
        CanGet,
        Get,
    }


    [UIViewBinding]
    uiUISevenDayTaskItem ui;

    TaskState state;
    Data_SevenDayTask cfg;
    Action<Vector3> onclickAction;
    Text2DOutline outline;

    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
        // The outline is fetched once so that ShowByState can gray or reset it together with the
        // button.
        outline = ui.btnJumpTxt.GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {
        cfg = null;
        onclickAction = null;
        outline = null;
    }

    /// <summary>
    /// An unknown task ID leaves the row unchanged and does not store the callback.
    /// </summary>
    public void InitView(int taskID, Action<Vector3> callBack = null)
    {
        Data_SevenDayTask cfg = SevenDayCfgHelper.GetSevenDayTaskCfg(taskID);
        if (cfg == null)
        {
            return;
        }
        onclickAction = callBack;
        this.cfg = cfg;
        CheckRewardState();
        InitBasic();
        ShowByState();
    }

    void InitBasic()
    {
        // Only the first award is shown. When TaskAwards is empty or its length differs from
        // TaskAwardNums, the icon and count keep their previous values.
        if (cfg.TaskAwards.Length != 0 && cfg.TaskAwards.Length == cfg.TaskAwardNums.Length)
        {
            BaseRewardItem reward = BaseRewardItem.CreateByRewardId(cfg.TaskAwards[0], cfg.TaskAwardNums[0]);
            ui.count.SetText(UnitUtils.ConvertCurrencyFormat(reward.AwardPropCount));
            ui.icon.SetSpritePath(reward.IconPath);
            ui.count.SetText(UnitUtils.ConvertCurrencyFormat(reward.AwardPropCount));
        }
        ui.desc.SetText(cfg.GetTaskDesc());
        TaskProgressData progress = cfg.GetProgress(TaskSystemEnum.SevenDay);
        ui.progressTxt.SetText(progress.ProgressString());
        ui.bar.SetValue(progress.Percent());
        ui.bg.SetColor(ColorUtils.HexToColor(state == TaskState.CanGet ? "FFF44A" : "FFF6DC"));
        ui.iconBg.SetColor(ColorUtils.HexToColor(state == TaskState.CanGet ? "E2C732" : "DACDB3"));
    }

    void CheckRewardState() 
    {
        TaskProgressData progress = cfg.GetProgress(TaskSystemEnum.SevenDay);
        // The recorded-complete check comes first, so a claimed task is never shown as claimable
        // again.
        if (GameEntity.DataCtrl.SevenDay.TaskIsComplete(cfg.ID))
        {
            state = TaskState.Get;
            return;
        }
        if (progress.isComplete)
        {
            state = TaskState.CanGet;
            return;
        }
        state = TaskState.Normal;
    }

    void ShowByState() 
    {
        // Each state shows exactly one of the get button, the jump button and the claimed mark.
        ui.btnGet.SetActive(state == TaskState.CanGet);
        ui.btnJump.SetActive(state == TaskState.Normal);
        ui.getNode.SetActive(state == TaskState.Get);

        // Jumping is enabled only for a Normal task whose config allows it; otherwise the button
        // is grayed, made non-interactable and given the other text ID.
        bool canjump = state == TaskState.Normal && cfg.CanJump;
        ui.btnJump.interactable = canjump;
        if (!canjump)
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.btnJump, outline);
        }
        else 
        {
            UIHelper.ResetBtnAndText2DOutline(ui.btnJump, outline);
        }
        ui.btnJumpTxt.SetTextID(!canjump ? "Common_92" : "Common_1");
        CheckTaksSystemUnlcok();
    }

    void CheckTaksSystemUnlcok()
    {
        // The lock overlay appears only on a Normal task whose system is not unlocked.
        if (state != TaskState.Normal)
        {
            ui.lockNode.SetActive(false);
            return;
        }
        bool unlock = cfg.IsSystemUnlock();
        ui.lockNode.SetActive(!unlock);
    }

    void OnClickGet()
    {
        // A task already recorded as complete ignores further clicks.
        if (GameEntity.DataCtrl.SevenDay.TaskIsComplete(cfg.ID))
        {
            return;
        }
        GameEntity.SevenDay.GetTaskRewardAndPoints(cfg.ID);
        onclickAction?.Invoke(ui.btnGet.transform.position);
    }

    void OnClickJump()
    {
        cfg.DoJump();
    }

}
