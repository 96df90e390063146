/*
 * Runs the daily sign-in flow on top of the stored sign-in data. At start it either rolls the data
 * into a new day, when no login stamp exists, or restarts the next-day countdown. It also adds a
 * repeating online-minutes timer. Once the system is unlocked and today is signed in, a one-second
 * timer raises update events until the date changes, then removes itself. Opening the window marks
 * it shown. A pending popup flag lets a blocked unlock popup be retried later.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class SignInCtrl : BaseCtrl
{
    /// <summary>
    /// Set by NeedShowSignInWin and cleared only when the window really opens, so a popup blocked
    /// by another open window stays pending.
    /// </summary>
    private bool isSystemUnlockWinPopup = false;

    private const string SignIn_NextDayCountDonw_Timer = "SignIn_NextDayCountDonw_Timer";
    private const string SignIn_CheckOnlineMinutes_Timer = "SignIn_CheckOnlineMinutes_Timer";
    /// <summary>
    /// The moment the countdown started; each tick compares the current date with it to detect the
    /// day change.
    /// </summary>
    private DateTime timerOpenTime;
    
    public override void InitCtrl()
    {
        // A zero stamp is below the current stamp, so EnterNewDay's first check passes.
        if (GameEntity.DataCtrl.SignIn.LastLoginTime == 0)
        {
            EnterNewDay();
        }
        else
        {
            CheckNextDayCountDownTimer();
        }

        AddCheckMinutesTimer();
    }

    private void AddCheckMinutesTimer()
    {
        GameEntity.TimerCtrl.AddTimer(SignIn_CheckOnlineMinutes_Timer, 60, -1, () =>
        {
            GameEntity.EventCtrl.TriggerEvent("Event_OnlineMinutes_Change");
        });
    }

    public void CheckNextDayCountDownTimer()
    {
        SignInDataService signInService = GameEntity.DataCtrl.SignIn;
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SignIn))
        {
            return;
        }

        // The countdown only runs after today's sign-in is done.
        if (!signInService.TodayIsSignIn)
        {
            return;
        }

        timerOpenTime = GameEntity.DateTime.Now;
        GameEntity.TimerCtrl.AddTimer(SignIn_NextDayCountDonw_Timer, 1, -1, OnNextDayCountDownUpdate);
    }

    private void OnNextDayCountDownUpdate()
    {
        // If the timer started at 23:59:30, the first tick after midnight sees a different day,
        // removes the timer and raises the end event instead of an update.
        if (!GameEntity.DateTime.Now.IsSameDay(timerOpenTime))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(SignIn_NextDayCountDonw_Timer, false);
            GameEntity.EventCtrl.TriggerEvent("Event_SignInNextDayCountDonw_End");
            return;
        }

        GameEntity.EventCtrl.TriggerEvent("Event_SignInNextDayCountDown_Update");
    }

    public void NeedShowSignInWin()
    {
        isSystemUnlockWinPopup = true;
        TryPopupWhenSystemUnlock();
    }

    public bool TryPopupWhenSystemUnlock()
    {
        // When the window fails to open, the flag stays set, so a later call can try again.
        if (isSystemUnlockWinPopup && CheckShowSignInWindow())
        {
            isSystemUnlockWinPopup = false;
            return true;
        }

        return false;
    }
    
    public bool CheckShowSignInWindow()
    {
        // Checks run in order, and the window opens only if all four pass. Marking it shown keeps
        // it from popping again until EnterNewDay clears that flag.
        if (GameEntity.UICtrl.HasOpenWindow())
        {
            return false;
        }
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SignIn))
        {
            return false;
        }
        if (GameEntity.DataCtrl.SignIn.SignInWindowHasShown)
        {
            return false;
        }
        if (GameEntity.DataCtrl.SignIn.TodayIsSignIn)
        {
            return false;
        }

        GameEntity.UICtrl.OpenWindow<UISignInWindow>();
        GameEntity.DataCtrl.SignIn.SignInWindowPopUp();
        return true;
    }

    public void GetSignInReward(int id, Vector3 startPos)
    {
        Data_SignInReward cfg = SignInRewardCfgHelper.GetSignInRewardCfgByID(id);
        if (cfg == null)
        {
            Debug.LogError(string.Format("不存在id为{0}的签到奖励配置", id));
            return;
        }
        GameEntity.FlyAnim.PlayPropFly(cfg.RewardsId, startPos, cfg.RewardsCount);
        int flyDiamondIndex;
        // The out index points at the diamond entry in RewardsId and reads the matching amount
        // from RewardsCount.
        if (GamePropCfgHelper.HasDiamond(cfg.RewardsId, out flyDiamondIndex))
        {
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get8, cfg.RewardsCount[flyDiamondIndex],"");
        }
        // This sets TodayIsSignIn, which lets the following CheckNextDayCountDownTimer call start
        // the countdown.
        GameEntity.DataCtrl.SignIn.RecordSignInDay();
        GameEntity.EventCtrl.TriggerEvent("Event_SignInStatusChanged");
        CheckNextDayCountDownTimer();
    }
    
    public void EnterNewDay()
    {
        SignInDataService signInService = GameEntity.DataCtrl.SignIn;
        DateTime curTime = GameEntity.DateTime.Now;
        // Rolls over only if the stored stamp is earlier than now and on another calendar day. A
        // clock set back to the same or an earlier time keeps the stored day.
        if (signInService.LastLoginTime < curTime.GetLongTimeStamp() && !IsSameDay(signInService.LastLoginTime.FromLongTimeStamp()))
        {
            signInService.EnterNewDay();
            CheckNextDayCountDownTimer();
            GameEntity.EventCtrl.TriggerEvent("Event_SignInStatusChanged");
        }
    }
    
    public void SignInGm()
    {
        // Same steps as EnterNewDay without its date checks, so it forces a rollover.
        GameEntity.DataCtrl.SignIn.EnterNewDay();
        CheckNextDayCountDownTimer();
        GameEntity.EventCtrl.TriggerEvent("Event_SignInStatusChanged");
    }
    
    public bool IsSameDay(DateTime time)
    {
        DateTime now = GameEntity.DateTime.Now;
        // Compares only year and day of year, so the time of day does not matter.
        return now.Year == time.Year && now.DayOfYear == time.DayOfYear;
    }
}
