/*
 * Controls the main-screen battle pass button, which is also the entry to the supervisor pass.
 * OnAwake binds the click and sets visibility. It then starts a repeating one-second timer that
 * calls the supervisor's time-pass method, and refreshes the red dot and the promotional tip.
 * OnDestroy removes that timer by its key. The tip pulses in scale and hides itself after 30
 * seconds, and while it is visible a click goes straight to the supervisor pass. Battle pass
 * events re-check visibility and the red dot, and supervisor VIP changes re-check the tip.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using DG.Tweening;
using UnityEngine;

public class UIMainBattlePassItem : UIElement
{
    [UIViewBinding]
    private uiUIMainBattlePassItem ui;

    /// <summary>
    /// OnDestroy removes the repeating timer by this key, so the key must stay the same in both
    /// places.
    /// </summary>
    private const string TICK_ID = "Supervisor_Pass_Key2";
    
    // Tips显示控制
    private Tween _DelayHideTipTween;
    /// <summary>
    /// Both tweens are held so they can be killed before a restart or on hide; the yoyo loop
    /// repeats endlessly and would otherwise keep running.
    /// </summary>
    private Tween _TipYoyoTween;

    // 状态标识
    private bool _SupervisorPassTipVisible;

    private bool IsOpen => GameEntity.BattlePassCtrl.IsOpen;

    /// <summary>
    /// Status is read live from BattlePassCtrl on every access, so each check sees the current
    /// value.
    /// </summary>
    private BattlePassStatus Status => GameEntity.BattlePassCtrl.BPStatus;
    
    protected override async ETTask OnAwake()
    {
        ui.BattlePassBtn.onClick.AddListener(OnClickBPBtn);
        SetState();

        //在状态获取之前获取，不需要等有一个倒计时tick
        GameEntity.TimerCtrl.AddTimer(TICK_ID, 1f, -1, GameEntity.Supervisor.SupervisorPassSystemTimePass,
            timeRateType: BaseTimeRateType.DefaultUnscale
        );

        UpdateRedDot();
        TryShowTips();
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TICK_ID);
    }
    
    private void TryShowTips()
    {
        // 条件检查：已Vip或未开启特殊通道
        if (!GameEntity.Supervisor.IsSupervisorAvailable || GameEntity.DataCtrl.Supervisor.IsVipAble())
        {
            // Kill(true) completes the delayed call, which runs its callback; that callback clears
            // the visible flag and hides the tip.
            _DelayHideTipTween?.Kill(true);
            _TipYoyoTween?.Kill();
            ui.Tip.gameObject.SetActive(false);
            return;
        }

        // 初始化显示
        _DelayHideTipTween?.Kill(true);
        _TipYoyoTween?.Kill();
        
        // Scales to 1.1 over 2 seconds and back, looping endlessly until killed.
        _TipYoyoTween = ui.Tip.rectTransform.DOScale(1.1f, 2f)
            .SetLoops(-1, LoopType.Yoyo);
        
        ui.Tip.gameObject.SetActive(true);
        _SupervisorPassTipVisible = true;

        // 30秒自动隐藏
        _DelayHideTipTween = DOVirtual.DelayedCall(30f, () => {
            _SupervisorPassTipVisible = false;
            ui.Tip.gameObject.SetActive(false);
        });
    }

    private void HideTips()
    {
        _DelayHideTipTween?.Kill(true);
        _TipYoyoTween?.Kill();
        ui.Tip.gameObject.SetActive(false);
        _SupervisorPassTipVisible = false;
    }

    [EventBinding("Supervisor_PassVipStateChanged")]
    private void OnPassVipChanged(BaseEventArgs args)
    {
        TryShowTips();
    }

    // 更新红点
    private void UpdateRedDot()
    {
        // The red dot shows if any one of the three sources has something to claim or complete.
        bool haveRedDot = BattlePassCfgHelper.IsAnyTaskAchievable()
                          || GameEntity.Supervisor.IsAnyPassRewardAvailable()
                          || GameEntity.BattlePassCtrl.CheckIsHaveCanGetReward();
        ui.RedDot.SetActive(haveRedDot);
    }

    private void SetState()
    {
        // 基础状态判断
        bool isBPAvailable = Status == BattlePassStatus.InProgress ||
                             (Status == BattlePassStatus.Expired && GameEntity.BattlePassCtrl.CheckIsHaveCanGetReward());
        bool isSupervisorAvailable = GameEntity.Supervisor.IsSupervisorAvailable;

        // 综合显示逻辑
        this.SetActivatedState(isBPAvailable || isSupervisorAvailable);
    }

    private void OnClickBPBtn()
    {
        // 点击触发条件检查
        if (_SupervisorPassTipVisible)
        {
            HideTips();
            // 处理超级通行证逻辑
            if (GameEntity.Supervisor.HasLastPassRewardNotClaim())
            {
                // An unclaimed previous supervisor reward shows the expired window first; closing
                // it opens the pass window on the SupervisorPass tab.
                GameEntity.UICtrl.OpenWindow<UISupervisorPassExpiredWindow>(win =>
                {
                    win.RefreshView().Coroutine();
                    win.ApplyCloseCallBack(() =>
                    {
                        GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>(win2 =>
                        {
                            win2.OnTabClick(UIBattlePassWindow.PassEnum.SupervisorPass);
                        });
                    });
                });
            }
            else
            {
                GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>(win2 =>
                {
                    win2.OnTabClick(UIBattlePassWindow.PassEnum.SupervisorPass);
                });
            }
            return;
        }
        else
        {
            // The tip is hidden on every click, so it cannot return the user to the supervisor
            // branch later.
            HideTips();
        }


        if (Status == BattlePassStatus.InProgress)
        {
            // While the pass is in progress, the BattlePass tab opens unless both IsLowVip and
            // IsHighVip are true; with both true, the click falls through to the supervisor
            // checks.
            if (!GameEntity.DataCtrl.BattlePassData.IsLowVip || !GameEntity.DataCtrl.BattlePassData.IsHighVip)
            {
                GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>(win2 =>
                {
                    win2.OnTabClick(UIBattlePassWindow.PassEnum.BattlePass);
                });
                return;
            }
        }


        // Supervisor available and the player is not VIP.
        if (GameEntity.Supervisor.IsSupervisorAvailable && !GameEntity.DataCtrl.Supervisor.IsVipAble())
        {
            if (GameEntity.Supervisor.HasLastPassRewardNotClaim())
            {
                GameEntity.UICtrl.OpenWindow<UISupervisorPassExpiredWindow>(win =>
                {
                    win.RefreshView().Coroutine();
                    win.ApplyCloseCallBack(() =>
                    {
                        GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>(win2 =>
                        {
                            win2.OnTabClick(UIBattlePassWindow.PassEnum.SupervisorPass);
                        });
                    });
                });
            }
            else
            {
                GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>(win2 =>
                {
                    win2.OnTabClick(UIBattlePassWindow.PassEnum.SupervisorPass);
                });
            }
            return;
        }

        // This branch catches supervisor-available players who are VIP, and opens the same windows
        // as the branch above.
        if (GameEntity.Supervisor.IsSupervisorAvailable)
        {
            if (GameEntity.Supervisor.HasLastPassRewardNotClaim())
            {
                GameEntity.UICtrl.OpenWindow<UISupervisorPassExpiredWindow>(win =>
                {
                    win.RefreshView().Coroutine();
                    win.ApplyCloseCallBack(() =>
                    {
                        GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>(win2 =>
                        {
                            win2.OnTabClick(UIBattlePassWindow.PassEnum.SupervisorPass);
                        });
                    });
                });
            }
            else
            {
                GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>(win2 =>
                {
                    win2.OnTabClick(UIBattlePassWindow.PassEnum.SupervisorPass);
                });
            }
            return;
        }

        // 次级优先级处理通用通行证
        if (Status == BattlePassStatus.InProgress)
        {
            GameEntity.UICtrl.OpenWindow<UIBattlePassWindow>(win =>
            {
                win.OnTabClick(UIBattlePassWindow.PassEnum.BattlePass);
            });
        }

        // 最后处理过期状态
        if (Status == BattlePassStatus.Expired)
        {
            // When the pass has expired, this opens the expired window. Any other status with the
            // supervisor unavailable opens nothing.
            GameEntity.UICtrl.OpenWindow<UIBattlePassExpiredWindow>();
        }
    }

    [EventBinding("BattlePass_BattlePassStatusChange")]
    [EventBinding("BattlePass_BattlePassVipStatusChange")]
    [EventBinding("BattlePass_AfterGetBattlePassReward")]
    [EventBinding("BattlePass_TaskProgressUpdate")]
    [EventBinding("BattlePass_BattlePassLvChange")]
    void OnNeedRefreshReddot(BaseEventArgs args)
    {
        // Status changes can flip visibility, so SetState runs together with the red dot refresh.
        SetState();
        UpdateRedDot();
    }
}
