/*
 * Drives a timed boost through the states NotStart, Start, CD and back to NotStart, with the state
 * and deadlines persisted in DataCtrl.ProductPrefer. While in Start or CD, a repeating 0.1-second
 * timer broadcasts the remaining seconds and moves to the next state once the deadline passes.
 * InitCtrl resumes after a reload: an expired Start goes straight into CD, and an active Start or
 * CD restarts the timer. ProductPreferDataService stores the deadlines as UTC timestamps and
 * returns them as local DateTime values.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class ProductPreferCtrl : BaseCtrl
{
    private const string ProductPreferCtrlCountDownTimerKey = "ProductPreferCtrlCountDownTimerKey";

    public override void InitCtrl()
    {
        // While the system is locked, no timer is added and the stored state is left as it is.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ProductPrefer))
        {
            return;
        }

        if (IsStart())
        {
            // If the boost expired while the game was closed, the CD starts from now, not from the
            // moment of expiry.
            if (GameEntity.DateTime.Now >= GameEntity.DataCtrl.ProductPrefer.GetPreferDurationTime())
            {
                EndProductPrefer();
                return;
            }
            AddCountDownTimer();
            return;
        }

        if (IsCD())
        {
            // A CD that ended while the game was closed is completed on the first tick.
            AddCountDownTimer();
        }
    }

    public void StartProductPrefer(int deviceId)
    {
        // Only starts from NotStart; calls made during Start or CD are ignored.
        if (!IsNotStart())
        {
            return;
        }

        var dataService = GameEntity.DataCtrl.ProductPrefer;
        // The configured duration in minutes becomes an absolute deadline measured from now.
        dataService.RecordPreferDurationTime(NormalCfgHelper.Data.ProductPreferDurationTime);
        dataService.SetProductPreferDeviceId(deviceId);
        ChangeState(ProductPreferStateEnum.Start);
        AddCountDownTimer();
    }

    public void EndProductPrefer()
    {
        if (!IsStart())
        {
            return;
        }

        GameEntity.DataCtrl.ProductPrefer.RecordCDEndTime(NormalCfgHelper.Data.ProductPreferCDTime);
        ChangeState(ProductPreferStateEnum.CD);
        AddCountDownTimer();
    }

    private void ChangeState(ProductPreferStateEnum stateEnum)
    {
        GameEntity.DataCtrl.ProductPrefer.SetProductPreferStateEnum(stateEnum);
        // The event fires after the state is stored, so listeners read the new state.
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_ProductPrefer_StateChange);
    }

    private void AddCountDownTimer()
    {
        var timerCtrl = GameEntity.TimerCtrl;
        // Removing first keeps a single timer under this key. The timer survives scene changes and
        // is stopped explicitly in OnCountDown.
        timerCtrl.RemoveTimerByKey(ProductPreferCtrlCountDownTimerKey);
        timerCtrl.AddTimer(ProductPreferCtrlCountDownTimerKey, 0.1f, -1, OnCountDown, destroyOnSceneChange: false);
    }

    private void OnCountDown()
    {
        var time = 0d;
        if (IsNotStart())
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(ProductPreferCtrlCountDownTimerKey);
            return;
        }
        
        if (IsStart())
        {
            // Example: a deadline of 12:00:30 checked at 12:00:00 gives 30, which is broadcast; at
            // or after 12:00:30 the timer is removed and EndProductPrefer adds a new timer for the
            // CD.
            time = (GameEntity.DataCtrl.ProductPrefer.GetPreferDurationTime() - GameEntity.DateTime.Now).TotalSeconds;
            if (time <= 0)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(ProductPreferCtrlCountDownTimerKey);
                EndProductPrefer();
                return;
            }
        }
        else
        {
            // Any state other than NotStart or Start is treated as CD here.
            time = (GameEntity.DataCtrl.ProductPrefer.GetCDEndTime() - GameEntity.DateTime.Now).TotalSeconds;
            if (time <= 0)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(ProductPreferCtrlCountDownTimerKey);
                ChangeState(ProductPreferStateEnum.NotStart);
                return;
            }
        }
        
        // The remaining seconds are sent as a double on every tick, about ten times per second.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Event_ProductPrefer_CountDown, time));
    }

    public void CheckEndProductPreferByChangeScene()
    {
        if (!IsStart())
        {
            return;
        }
        EndProductPrefer();
    }

    #region 查询状态

    public bool IsNotStart()
    {
        return GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum() == ProductPreferStateEnum.NotStart;
    }

    public bool IsStart()
    {
        return GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum() == ProductPreferStateEnum.Start;
    }

    public bool IsCD()
    {
        return GameEntity.DataCtrl.ProductPrefer.GetProductPreferStateEnum() == ProductPreferStateEnum.CD;
    }

    #endregion

}

public class ProductPreferDataService
{
    private readonly ProductPreferData data;

    public ProductPreferDataService(ProductPreferData data)
    {
        this.data = data;
    }

    public void SetProductPreferStateEnum(ProductPreferStateEnum preferStateEnum)
    {
        data.CurrentState = (int)preferStateEnum;
    }

    public ProductPreferStateEnum GetProductPreferStateEnum()
    {
        var value = data.CurrentState;
        // An undefined stored value is logged and read as NotStart.
        if (Enum.IsDefined(typeof(ProductPreferStateEnum), data.CurrentState))
        {
            return (ProductPreferStateEnum)value;
        }
        else
        {
            UnityEngine.Debug.LogError("枚举未定义！");
        }

        return ProductPreferStateEnum.NotStart;
    }

    public void SetProductPreferDeviceId(int deviceId)
    {
        data.CurSelectDeviceId = deviceId;
    }

    public int GetProductPreferDeviceId()
    {
        return data.CurSelectDeviceId;
    }

    public void RecordPreferDurationTime(int minutes)
    {
        // Stored as a UTC timestamp; GetPreferDurationTime converts it back to local time.
        data.PreferDurationTime = GameEntity.DateTime.Now.AddMinutes(minutes).ToUniversalTime().ToTimeStramp();
    }

    public DateTime GetPreferDurationTime()
    {
        return data.PreferDurationTime.ToLocalDateTime();
    }

    public void RecordCDEndTime(int minutes)
    {
        data.PreferCDEndTime = GameEntity.DateTime.Now.AddMinutes(minutes).ToUniversalTime().ToTimeStramp();
    }

    public DateTime GetCDEndTime()
    {
        return data.PreferCDEndTime.ToLocalDateTime();
    }
}
