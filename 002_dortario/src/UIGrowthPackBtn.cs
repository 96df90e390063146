/*
 * Drives the growth-pack entry. It runs a season countdown timer, shows a red dot when the pack is
 * bought and a reward can be claimed, and hides itself once every reward of the current activity
 * scene is claimed. A second timer replays the spine animation every CD_SpineAnim while the entry
 * is open. OnDestroy removes both timers by their keys.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

#region 视图对象

#region 触发器

#endregion

#endregion

public class UIGrowthPackBtn : UIElement
{
    [UIViewBinding]
    private uiUIGrowthPackBtn ui;
    private const string UIGrowthPackBtnTimer = nameof(UIGrowthPackBtnTimer);
    
    private const string TK_SpineAnim_UIGrowthPackBtn = nameof(TK_SpineAnim_UIGrowthPackBtn);
    private const float CD_SpineAnim = 10f;
    
    
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        UpdateUI();

        // The spine timer fires every CD_SpineAnim (10) and plays "idle" once without looping, but
        // only while IsOpening is true.
        GameEntity.TimerCtrl.AddTimer(TK_SpineAnim_UIGrowthPackBtn, CD_SpineAnim, -1, () =>
        {
            if (IsOpening)
            {
                ui.spine.Play("idle", 0, false);       
            }
        }, "Default", -1f, default(TimerUpdateType), false);
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(UIGrowthPackBtnTimer,false);
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_SpineAnim_UIGrowthPackBtn,false);
    }

    void UpdateUI()
    {
        // 无限增长计时
        if ((GameEntity.ActivityTerrain.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp) > 0)
        {
            // The ExistTimer check keeps a second countdown from being added under the same key.
            // Once the season has ended, the timer is removed instead.
            if (!GameEntity.TimerCtrl.ExistTimer(UIGrowthPackBtnTimer))
            {
                GameEntity.TimerCtrl.AddTimer(UIGrowthPackBtnTimer, 1, -1, OnCountDown, "Default", 0f);
            }
        }
        else
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(UIGrowthPackBtnTimer, false);
        }
        // 红点
        UpdateRedDot();
        // 主动显示【所有奖励已领取，隐藏入口】
        UpdateShowStatus();
    }

    void UpdateRedDot()
    {
        var isBuyGrowthPack = GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack;
        var isAnyAvailableGrowthPackReward = GameEntity.ActGrowthPack.IsAnyAvailableGrowthPackReward;
        ui.imgRedDot.SetActive(isBuyGrowthPack && isAnyAvailableGrowthPackReward);
    }

    void UpdateShowStatus()
    {
        // Hides the entry once every reward in the current scene is claimed, and shows it again
        // while the current scene still has unclaimed rewards.
        this.SetActivatedState(!ActGrowthPackCfgHelper.IsAllRewardsClaimed(GameEntity.DataCtrl.TerrainData.CurrentActivityScene));
    }
    
    void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIGrowthPackWindow>();
    }

    void OnCountDown()
    {
        long secondsOfTimeZone = GameEntity.ActivityTerrain.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp;
        secondsOfTimeZone = secondsOfTimeZone > 0 ? secondsOfTimeZone : 0;
        ui.CountDownTxt.SetText(TimeFormatUtils.ToStringUpToHour(secondsOfTimeZone));
        if (secondsOfTimeZone <= 0)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(UIGrowthPackBtnTimer, false);
        }
    }

    #region 事件

    [EventBinding(GameEventDefines.ActGrowthPack_IsAnyAvailableReward_Change)]
    [EventBinding(GameEventDefines.ActGrowthPack_BuySuccess)]
    private void OnIsAnyAvailableRewardChange(BaseEventArgs args)
    {
        UpdateRedDot();
    }

    [EventBinding(GameEventDefines.ActGrowthPack_RewardClaimed)]
    private void OnGetReward(BaseEventArgs args)
    {
        // Nothing happens while any reward in the scene is still unclaimed. Once all are claimed,
        // the entry hides only after the configured delay.
        if (ActGrowthPackCfgHelper.IsAllRewardsClaimed(GameEntity.DataCtrl.TerrainData.CurrentActivityScene))
        {
            GameEntity.TimerCtrl.Delay(NormalCfgHelper.Data.GrowthPackEntranceDisappearDelaySeconds, () =>
            {
                this.SetActivatedState(false);
            });
        }
    }

    /// <summary>
    /// After a terrain finishes loading, visibility is re-evaluated for the new activity scene.
    /// </summary>
    [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    private void OnTerrainChange(BaseEventArgs args)
    {
        UpdateShowStatus();
    }

    #endregion
}
