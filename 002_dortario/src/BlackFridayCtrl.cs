/*
 * Controls the Black Friday store event. It reads the activity's time window once at init and
 * derives the current phase (preview, open, shown after close, closed) from server time. It gates
 * the entry popup and a daily free ticket on that phase, and runs one-second timers that raise
 * countdown and open/close events. Each timer re-enters UpdateStateTimer at the phase change so
 * the next phase's timer takes over.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class BlackFridayCtrl : BaseCtrl
{
    /// <summary>
    /// Null when the activity is not running; isActivityOpen guards every read of it.
    /// </summary>
    private ActivityCommonTimeInfo ActivityInfo;

    //活动打开期间，最少可领取的免费票次数
    private int LeastDays;

    /// <summary>
    /// False when no activity info was found at init; CurrentState then always reports Close.
    /// </summary>
    private bool isActivityOpen;

    /// <summary>
    /// Timer keys, used both to add the timers and to remove them by key.
    /// </summary>
    private const string TK_BlackFridayPreviewTimer = "TK_BlackFridayPreviewTimer";
    private const string TK_BlackFridayOpenTimer = "TK_BlackFridayOpenTimer";
    public override void InitCtrl()
    {
        InitAfterGetActivityInfo();
        // Registers the popup check so the window system can ask CanShowBlackFridayEntranceWindow
        // before showing the entry window.
        GameEntity.WindowPop.AddWindowPopCondition(WindowPopTypeEnum.BlackFriday,
            new WindowPopInfo(CanShowBlackFridayEntranceWindow, 1));
    }
    
    private void InitAfterGetActivityInfo()
    {
        // Read once here; later time changes to the activity are not picked up by this controller.
        ActivityInfo = GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.BlackFriday);

        if (ActivityInfo == null)
        {
            Debug.Log("black friday activity info not open!");
            isActivityOpen = false;
            return;
        }

        LeastDays = Mathf.CeilToInt((ActivityInfo.KeepAt - ActivityInfo.StartTime) / 86400L);
        // Gives store data the activity and season ids so it can reset its Black Friday records.
        GameEntity.DataCtrl.StoreData.TryResetBlackFridayData(ActivityInfo.ActivityId, ActivityInfo.SeasonId);
        isActivityOpen = true;
        UpdateStateTimer();
    }

    private bool CanShowBlackFridayEntranceWindow()
    {
        // Each check below vetoes the popup; only when none applies does the sell window decide.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return false;
        }

        if (UICtrlExtension.HasOpenWindow3(GameEntity.UICtrl))
        {
            return false;
        }

        if (GameEntity.GuideCtrl.IsGuiding)
        {
            return false;
        }

        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Store))
        {
            return false;
        }

        return IsInBlackFridaySellTime();
    }

    public BlackFridayState CurrentState
    {
        get
        {
            if (!isActivityOpen)
            {
                return BlackFridayState.Close;
            }

            // Bounds are exclusive on the upper side. At exactly StartTime the state is already
            // Open, and at exactly KeepAt it is CloseAndShow.
            var now = GameEntity.DateTimeServer.TimeStamp;
            if (now < this.ActivityInfo.StartTime)
            {
                return BlackFridayState.Preview;
            }

            if (now < this.ActivityInfo.KeepAt)
            {
                return BlackFridayState.Open;
            }

            if (now < this.ActivityInfo.ShowEndAt)
            {
                return BlackFridayState.CloseAndShow;
            }

            return BlackFridayState.Close;
        }
    }

    public bool IsInBlackFridaySellTime()
    {
        return CurrentState == BlackFridayState.Open;
    }

    /// <summary>
    /// 能否领取免费的票。
    /// </summary>
    /// <returns></returns>
    public bool CanGetFreeTicket()
    {
        if (!IsInBlackFridaySellTime())
        {
            return false;
        }

        // Caps free tickets at LeastDays for the whole event.
        if (GameEntity.DataCtrl.StoreData.BlackFridayFreeTicketTimes >= LeastDays)
        {
            return false;
        }

        // A rolling 24-hour gap from the last claim, not a calendar day. Example: a claim at 10:00
        // allows the next one from 10:00 the following day.
        if (GameEntity.DateTimeServer.Now < GameEntity.DataCtrl.StoreData.LastGetFreeTicketTime.AddDays(1))
        {
            return false;
        }

        return true;
    }

    public void GetFreeTicket()
    {
        if (!CanGetFreeTicket())
        {
            Debug.LogError("无法领取免费票! 不在售卖时间或已领取次数达到上限!");
            return;
        }

        // The free ticket is granted through the store's purchase path with no price.
        GameEntity.Store.Buy(StoreProductEnum.ws_blackfriday_free, StorePriceEnum.None, true);
    }

    private void UpdateStateTimer()
    {
        // Read once so the switch and the error log use the same state.
        var myState = CurrentState;//缓存一下

        switch (myState)
        {
            case BlackFridayState.Preview:
                //预热状态
                GameEntity.TimerCtrl.AddTimer(TK_BlackFridayPreviewTimer, 1f, -1, () =>
                {
                    // Each tick sends the seconds left until StartTime; the timer survives scene
                    // changes.
                    var now = GameEntity.DateTimeServer.TimeStamp;
                    var resetSec = this.ActivityInfo.StartTime - now;
                    if (resetSec > 0)
                    {
                        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_BlackFriday_Preview_Tick",
                            resetSec));
                    }
                    else
                    {
                        //活动打开
                        GameEntity.EventCtrl.TriggerEvent("Event_BlackFriday_Open");
                        // The timer is removed before recursing, so CurrentState, now past
                        // StartTime, starts the open timer instead.
                        GameEntity.TimerCtrl.RemoveTimerByKey(TK_BlackFridayPreviewTimer);
                        UpdateStateTimer();
                    }
                }, "Default", destroyOnSceneChange: false);
                break;
            case BlackFridayState.Open:
                GameEntity.TimerCtrl.AddTimer(TK_BlackFridayOpenTimer, 1f, -1, () =>
                {
                    // Counts down to KeepAt, the end of the sell window.
                    var now2 = GameEntity.DateTimeServer.TimeStamp;
                    var resetSec2 = this.ActivityInfo.KeepAt - now2;
                    if (resetSec2 > 0)
                    {
                        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_BlackFriday_Open_Tick",
                            resetSec2));
                    }
                    else
                    {
                        //活动关闭
                        GameEntity.EventCtrl.TriggerEvent("Event_BlackFriday_Close");
                        GameEntity.TimerCtrl.RemoveTimerByKey(TK_BlackFridayOpenTimer);
                        // After removal, the recursive call finds CloseAndShow or Close and goes
                        // through that branch.
                        UpdateStateTimer();
                    }
                }, "Default", destroyOnSceneChange: false);
                break;
            // Neither closed state starts a timer, so no further phase change is tracked after
            // this point.
            case BlackFridayState.Close:
            case BlackFridayState.CloseAndShow:
                GameEntity.EventCtrl.TriggerEvent("Event_BlackFriday_Close");
                break;
            default:
                Debug.LogError($"黑色星期五活动不存在状态：{myState}");
                break;
        }
    }
}
