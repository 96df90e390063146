/*
 * Main-screen entry for the Christmas tree part of the activity. It also serves as the
 * fly-animation target for ChristmasCandies. Visibility, countdown and red dot follow
 * GameEntity.Christmas.State. In Open, a click opens the tree window on its Personal tab; in Close
 * or CloseAndShow, it claims leftover tree rewards. OnAwake runs each update once, and event-bound
 * handlers rerun them later.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;

public class UIMainChristmasTree : UIElement
{
    [UIViewBinding]
    uiUIMainChristmasTree ui;
    private List<int> leftAward;
    private List<double> leftAwardNum;
    protected override async ETTask OnAwake()
    {
        // GetFlyTarget returns this widget's own transform, so the candies fly to this entry.
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.ChristmasCandies, GetFlyTarget());
        ui.btn.AddListener(onClickBtn);
        updateSelfShow();
        updateCountdown();
        updateReddot();
    }

    protected override void OnDestroy()
    {
    }

    public Transform GetFlyTarget()
    {
        return ui.transform;
    }

    void updateSelfShow()
    {
        // 未解锁 
        if (!GameEntity.Christmas.IsSystemUnlock)
        {
            ui.SetActive(false);
            return;
        }

        // 活动状态
        switch (GameEntity.Christmas.State)
        {
            case ChristmasState.None:
                ui.SetActive(false);
                break;
            case ChristmasState.Open:
                ui.SetActive(true);
                break;
            // Both closed states keep the widget only while tree rewards are left, which is when a
            // click can still claim them.
            case ChristmasState.Close:
            case ChristmasState.CloseAndShow:
                var ret = GameEntity.Christmas.HasChristmasTreeLeftAward();
                ui.SetActive(ret);
                break;
        }
    }

    /// <summary>
    /// Only Open shows a live countdown. None, Close and CloseAndShow show the fixed text ID, and
    /// unlisted values leave the text unchanged.
    /// </summary>
    void updateCountdown()
    {
        var state = GameEntity.Christmas.State;
        switch (state)
        {
            case ChristmasState.None:
            case ChristmasState.Close:
                ui.txtCountDown.SetTextID("ActRanking_6");
                break;
            case ChristmasState.Open:
                var str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Christmas.ActivityEndTime);
                ui.txtCountDown.SetText(str);
                break;
            case ChristmasState.CloseAndShow:
                ui.txtCountDown.SetTextID("ActRanking_6");
                break;
        }
    }
    void updateReddot()
    {
        var state = GameEntity.Christmas.State;
        switch (state)
        {
            // None and Close leave the dot as it was. Open and CloseAndShow recompute it from the
            // tree's own red-dot check.
            case ChristmasState.None:
            case ChristmasState.Close:
                break;
            case ChristmasState.Open:
            case ChristmasState.CloseAndShow:
                var bShow = GameEntity.Christmas.IsShowTreeRedDot();
                ui.RedDot.SetActive(bShow);
                break;
        }
    }

    void onClickBtn()
    {
        // None, and any unlisted state, makes the click do nothing.
        var state = GameEntity.Christmas.State;
        switch (state)
        {
            case ChristmasState.Close:
            case ChristmasState.CloseAndShow:
                GameEntity.Christmas.GetChristmasTreeLeftAward();
                break;
            case ChristmasState.Open:
                GameEntity.UICtrl.OpenWindow<UIChristmasTree>((win) =>
                {
                    win.ShowTabPage(UIChristmasTreeTabEnum.Personal);
                });
                break;
        }
    }

    [EventBinding(GameEventDefines.Christmas_ActivityStateChange)]
    [EventBinding(GameEventDefines.Christmas_TreeLeftAwardGet)]
    [SystemStatusEventBinding(SystemIDEnum.Christmas)]
    void onChristmasStateChange(BaseEventArgs arg)
    {
        updateSelfShow();
    }

    [EventBinding(GameEventDefines.Christmas_CountdownChange)]
    [EventBinding(GameEventDefines.Christmas_ActivityStateChange)]
    void onChristmasCountdown(BaseEventArgs arg)
    {
        updateCountdown();
    }

    /// <summary>
    /// Decoration count changes also recompute the tree red dot, along with candy, reward and
    /// invite updates.
    /// </summary>
    [EventBinding(GameEventDefines.Christmas_TreePersonalCandiesChanged)]
    [EventBinding(GameEventDefines.Christmas_TreeServerCandiesChanged)]
    [EventBinding(GameEventDefines.Christmas_TreePersonalRewardGet)]
    [EventBinding(GameEventDefines.Christmas_TreeServerRewardGet)]
    [EventBinding(GameEventDefines.Christmas_TreeInviteInfoUpdate)]
    [EventBinding(GameEventDefines.Event_DecorationNumChanged)]
    void onUpdateReddot(BaseEventArgs args)
    {
        updateReddot();
    }
}
