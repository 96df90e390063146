/*
 * Main-screen entry for the supervisor draw pack. It is shown while the data layer reports the
 * pack available, with a remaining-time label refreshed by a keyed timer. When the pack becomes
 * unavailable, Refresh deactivates the entry and drops the timer. The open-draw-pack-window event
 * re-adds the timer if it is missing and then refreshes.
 */
using ET;
using Dortario.Framework;

public class UIMainSupervisorDrawPackEntry : UIElement
{
    [UIViewBinding]
    private uiUIMainSupervisorDrawPackEntry ui = null;
    private const  string                   timerId = "Supervisor_DrawPackEntry_Timer2";

    protected override async ETTask OnAwake()
    {
        ui.Tip.SetActive(false);//为什么要在这里写?并不清楚。决定不要动他，有先例就沿袭下来。
        Refresh();
        GameEntity.TimerCtrl.AddTimer(timerId, 1, -1, RefreshTick, "Default", -1f, default(TimerUpdateType), true);
        ui.Button.AddListener(OnClickBtn);
    }

    protected override void OnDestroy()
    {
        ui.Button.RemoveListener(OnClickBtn);
        GameEntity.TimerCtrl.RemoveTimerByKey(timerId);
    }

    private void Refresh()
    {
        bool active = GameEntity.DataCtrl.Supervisor.IsDrawPackEntryAvailable();
        this.SetActivatedState(active);
        if (active)
        {
            string  countDown = GameEntity.DataCtrl.Supervisor.GetDrawPackRemainingTimeText();
            ui.CountDown.SetText(countDown);
            UpdateRedDot();
        }
        else
        {
            // Once the pack is unavailable the ticking stops until ReActiveEntry adds the timer
            // back.
            GameEntity.TimerCtrl.RemoveTimerByKey(timerId);
        }
    }

    private void UpdateRedDot()
    {
        bool showRedDot = false;
        // The red dot is hidden on every refresh.
        ui.RedDot.SetActive(showRedDot);
    }

    private void RefreshTick()
    {
        Refresh();
    }

    private void OnClickBtn()
    {
        GameEntity.UICtrl.OpenWindow<UISupervisorPropPackWindow>(win =>
        {
            // The window's async Refresh is started from the open callback without being awaited.
            win.Refresh().Coroutine();
        });
    }

    [EventBinding(GameEventDefines.Supervisor_OpenDrawPackWindow)]
    private void ReActiveEntry(BaseEventArgs arg)
    {
        // Checking for an existing timer avoids adding a second one under the same key.
        if (GameEntity.TimerCtrl.GetTimer(timerId) == null)
        {
            GameEntity.TimerCtrl.AddTimer(timerId, 1, -1, RefreshTick, "Default", -1f, default(TimerUpdateType), true);
        }
        Refresh();
    }
}
