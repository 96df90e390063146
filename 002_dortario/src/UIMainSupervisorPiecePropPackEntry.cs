/*
 * Main-screen entry for the supervisor piece prop pack, following the same pattern as the
 * draw-pack entry with a supervisor avatar added. A keyed timer calls Refresh, which shows the
 * entry and its remaining time while the pack is available. Otherwise Refresh deactivates the
 * entry and removes the timer. The avatar is resolved from the pack's piece id through the
 * supervisor config, and the open-piece-pack-window event restores the timer and reloads both
 * avatar and state.
 */
using ET;
using Dortario.Framework;

public class UIMainSupervisorPiecePropPackEntry : UIElement
{
    [UIViewBinding]
    private uiUIMainSupervisorPiecePropPackEntry ui = null;
    private const  string                        timerId = "Supervisor_PiecePropPackEntry_Timer2";

    protected override async ETTask OnAwake()
    {
        ui.Tip.SetActive(false); //为什么要在这里写?并不清楚。决定不要动他，有先例就沿袭下来。
        Refresh();
        RefreshHead();
        GameEntity.TimerCtrl.AddTimer(timerId, 1, -1, RefreshTick, "Default", -1f, default(TimerUpdateType), true);
        ui.Button.AddListener(OnClickBtn);
    }

    protected override void OnDestroy()
    {
        ui.Button.RemoveListener(OnClickBtn);
        GameEntity.TimerCtrl.RemoveTimerByKey(timerId);
    }

    private void RefreshHead()
    {
        if (GameEntity.DataCtrl.Supervisor.IsPiecePropPackEntryAvailable() == true)
        {
            // The avatar is looked up from the pack's piece id, to a supervisor id, to an avatar
            // path; when the pack is unavailable the current head sprite is left unchanged.
            var head = SupervisorConfigHelper.GetAvatarPathById(
                SupervisorConfigHelper.GetSupervisorIdByPieceId(GameEntity.DataCtrl.Supervisor
                   .GetPiecePropPackPieceId()));
            ui.Head.SetSpritePath(head);
        }
    }

    private void Refresh()
    {
        bool active = GameEntity.DataCtrl.Supervisor.IsPiecePropPackEntryAvailable();
        this.SetActivatedState(active);
        if (active)
        {
            string  countDown = GameEntity.DataCtrl.Supervisor.GetPiecePropPackRemainingTimeText();
            ui.CountDown.SetText(countDown);
            UpdateRedDot();
        }
        else
        {
            // Ticking stops here until ReActiveEntry adds the timer back.
            GameEntity.TimerCtrl.RemoveTimerByKey(timerId);
        }
    }

    private void UpdateRedDot()
    {
        bool showRedDot = false;
        ui.RedDot.SetActive(showRedDot);
    }

    private void RefreshTick()
    {
        Refresh();
    }

    private void OnClickBtn()
    {
        GameEntity.UICtrl.OpenWindow<UISupervisorPiecePackWindow>();
    }

    [EventBinding(GameEventDefines.Supervisor_OpenPiecePropPackWindow)]
    private void ReActiveEntry(BaseEventArgs arg)
    {
        // The null check keeps at most one timer under this key.
        if (GameEntity.TimerCtrl.GetTimer(timerId) == null)
        {
            GameEntity.TimerCtrl.AddTimer(timerId, 1, -1, RefreshTick, "Default", -1f, default(TimerUpdateType), true);
        }

        RefreshHead();
        Refresh();
    }
}
