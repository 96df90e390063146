/*
 * One row of the main task window, filled from a task config by InitView. It shows the first
 * reward's icon and count, the description, progress, and either a jump or a claim button
 * depending on completion. Clicking claim asks the main task controller for the reward; clicking
 * jump runs the task's own jump.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIMainTaskWindowItem : UIElement
{
    [UIViewBinding]
    private uiUIMainTaskWindowItem ui;

    private Data_Task taskCfg;

    protected override async ETTask OnAwake()
    {
        ui.btnGet.AddListener(OnClickGet);
        ui.btnJump.AddListener(OnClickJump);
        // Passes the icon's world position to the reward handler at click time.
        ui.icon.AddListener(()
            => OnClickShowBoxReward(ui.icon.transform.position));
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int taskId)
    {
        // For an unknown id the row keeps whatever the previous task left in it.
        taskCfg = MainTaskCfgHelper.GetTaskCfg(taskId);
        if (taskCfg == null)
        {
            return;
        }

        InitBasic();
    }

    private void InitBasic()
    {
        // Only the first reward is shown, and only when ids and counts are non-empty and of equal
        // length; otherwise the icon and count keep earlier values.
        if (taskCfg.TaskAwards.Length != 0 && taskCfg.TaskAwards.Length == taskCfg.TaskAwardNums.Length)
        {
            var item = BaseRewardItem.CreateByRewardId(taskCfg.TaskAwards[0], taskCfg.TaskAwardNums[0]);
            ui.count.SetText(UnitUtils.ConvertCurrencyFormat(item.AwardPropCount));
            var isInActivity = false;
            ui.icon.image.SetSpritePath(isInActivity
                ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Active_Chest1.png"
                : item.IconPath);
            if (!isInActivity)
            {
                ui.count.SetText(UnitUtils.ConvertCurrencyFormat(item.AwardPropCount));
            }

            ui.count.SetActive(!isInActivity);
        }

        ui.desc.SetText(taskCfg.GetTaskDesc());
        var progress = taskCfg.GetProgress(TaskSystemEnum.MainTask);
        ui.progressTxt.SetText(progress.ProgressString());
        ui.bar.SetValue(progress.Percent());
        // Exactly one of jump and claim is visible.
        ui.btnJump.SetActive(!progress.isComplete);
        ui.btnGet.SetActive(progress.isComplete);
        // Marks the row while the weekly rank activity is in progress.
        ui.imgReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
    }

    private void OnClickGet()
    {
        // Claims this task's reward through the controller, with 1 as the second argument.
        GameEntity.MainTaskCtrl.GetTaskAwardAndClearTaskUselessData(taskCfg.ID, 1);
    }

    private void OnClickJump()
    {
        taskCfg.DoJump();
    }

    private void OnClickShowBoxReward(Vector3 targetPos)
    {
    }
}
