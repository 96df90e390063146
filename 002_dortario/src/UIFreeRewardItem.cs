/*
 * Drives one row of the free-reward list. RefreshUI binds the row to a reward id, then fills the
 * icon and amount from the reward config and the received state and countdown from the free-reward
 * data. A click only forwards the id to GameEntity.FreeReward. The row is redrawn later, when the
 * owning window calls RefreshReceiveState and RefreshDescAndProgress on reward events.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;
using Dortario;
using Dortario.Framework;
using Dortario.PB;

public class UIFreeRewardItem : UIElement
{
    [UIViewBinding]
    private uiUIFreeRewardItem ui;
    private SystemIDEnum id;

    protected override async ETTask OnAwake()
    {
        ui.ReceiveBtn.onClick.AddListener(OnReceiveBtnClick);
    }

    protected override void OnDestroy()
    {

    }

    public void RefreshUI(SystemIDEnum id)
    {
        this.id = id;
        this.RefershRewardAndCount();
        this.RefreshReceiveState();
        this.RefreshDescAndProgress();
    }

    private void RefershRewardAndCount()
    {
        var rewardCfg = FreeRewardCfgHelper.GetFreeRewardCfg(this.id);
        if (rewardCfg == null)
        {
            Debug.LogError($"不存在id为{this.id}的免费奖励配置");
            return;
        }
        
        int rewardPropID = rewardCfg.PropId;
        // A config prop id of 0 means the icon comes from the active sprint activity's prop. If no
        // such activity exists, id 0 is used as it stands.
        if (rewardPropID == 0 && GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Active, out var sprintAct))
        {
            rewardPropID = SprintActCfgHelper.GetSprintActCfg(sprintAct.ServerSprintActId).PropId;
        }
        this.ui.RewardIcon.SetPropSprite((PropsIdEnum)rewardPropID);
        // Both count labels get the same text, so the amount is shown whichever of the two buttons
        // is visible.
        this.ui.Count.SetText($"+{rewardCfg.PropCount}");
        this.ui.NotCanReceiveCount.SetText($"+{rewardCfg.PropCount}");
    }

    public void RefreshReceiveState()
    {
        bool isReceived = GameEntity.DataCtrl.FreeReward.IsReceived(this.id);
        // A received reward shows the NotCanReceive button in place of ReceiveBtn, and its red dot
        // goes away with it.
        ui.ReceiveBtn.gameObject.SetActive(!isReceived);
        ui.NotCanReceive.gameObject.SetActive(isReceived);
        ui.RedDot.gameObject.SetActive(!isReceived);
    }

    /// <summary>
    /// 刷新描述和进度
    /// </summary>
    public void RefreshDescAndProgress()
    {
        // A reward not yet received shows the "ready" text and a full bar.
        if (!GameEntity.DataCtrl.FreeReward.IsReceived(this.id))
        {
            ui.Desc.SetTextID("UIFreeRewardWindow_2");
            ui.ProgressBar.SetValue(1);
            return;
        }

        var lastReceiveTime = GameEntity.DataCtrl.FreeReward.GetLastReceiveTime(this.id);
        var rewardCfg = FreeRewardCfgHelper.GetFreeRewardCfg(this.id);
        if (rewardCfg == null)
        {
            Debug.LogError($"不存在id为{this.id}的免费奖励配置");
            return;
        }
        var passTime = GameEntity.DateTime.Now - lastReceiveTime;

        var countDown = GameEntity.DataCtrl.FreeReward.GetRewardRecoverCountDown(this.id);
        string countDownStr = "";
        // The countdown shows the two largest units that apply. For example, 1 day 3 hours gives
        // "1d 3h", 2 hours 5 minutes gives "2h 5m" and 45 seconds gives "45s".
        if (countDown.Days > 0)
        {
            countDownStr = $"{countDown.Days}d {countDown.Hours}h";
        }
        else if (countDown.Hours > 0)
        {
            
            countDownStr = $"{countDown.Hours}h {countDown.Minutes}m";
        }
        else if (countDown.Minutes > 0)
        {
            countDownStr = $"{countDown.Minutes}m {countDown.Seconds}s";
        }
        else
        {
            countDownStr = $"{countDown.Seconds}s";
        }
        ui.Desc.SetTextID("UIFreeRewardWindow_3", countDownStr);
        // Progress is the elapsed seconds divided by the cooldown length in seconds. For example,
        // 30 minutes into a 120-minute cooldown gives 1800 / 120 / 60 = 0.25.
        ui.ProgressBar.SetValue((float)(passTime.TotalSeconds / rewardCfg.CountDownMinutes / 60));
    }

    private void OnReceiveBtnClick()
    {
        GameEntity.FreeReward.ReceiveReward(this.id);
    }
}
