/*
 * Runs the new-player pack's repeating sale cycle until the pack is bought: a sell period of
 * NewPlayerSellDuration days starting at StoreData.NewPlayerPackStartTime, then a wait of
 * NewPlayerWaitSellDuration days. CheckNewPlayerPackTimer moves an old start time forward and runs
 * either the sell timer or the wait timer. Buying sets the purchased flag, which stops both.
 */
using System;
using Dortario.PB;

public partial class StoreCtrl
{
    #region NewPlayerPack
    /// <summary>
    /// Configured days are turned into seconds; for example, 3 days becomes 259200.
    /// </summary>
    private double sellDuration => TimeSpan.FromDays(StoreCfgHelper.Const.NewPlayerSellDuration).TotalSeconds;
    private double waitSellDuration => TimeSpan.FromDays(StoreCfgHelper.Const.NewPlayerWaitSellDuration).TotalSeconds;
    /// <summary>
    /// End and next start are both computed from the stored start time, so changing that start time
    /// moves the whole cycle.
    /// </summary>
    public DateTime NewPlayerPackEndTime => GameEntity.DataCtrl.StoreData.NewPlayerPackStartTime.AddSeconds(sellDuration);
    public DateTime NewPlayerPackNextStartTime => NewPlayerPackEndTime.AddSeconds(waitSellDuration);

    public bool IsInNewPlayerPackSellTime()
    {
        return GameEntity.DateTime.Now >= GameEntity.DataCtrl.StoreData.NewPlayerPackStartTime && GameEntity.DateTime.Now <= NewPlayerPackEndTime;
    }

    public void CheckNewPlayerPackTimer()
    {
        var storeData = GameEntity.DataCtrl.StoreData;
        if (storeData.IsPurchaseNewPlayerPack)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(m_newPlayerPackTimer);
            GameEntity.TimerCtrl.RemoveTimerByKey(m_waitNewPlayerPackOpenTimer);
            return;
        }

        if (GameEntity.DateTime.Now >= NewPlayerPackNextStartTime)
        {
            var fullDuration = sellDuration + waitSellDuration;
            // Skips whole cycles that are already over. Example: sell 2 days and wait 1 (a 3-day
            // cycle), start day 0, now day 8.5, so loopCount is 2, the start moves to day 6, and
            // the pack waits until day 9.
            var loopCount = (int)((GameEntity.DateTime.Now - storeData.NewPlayerPackStartTime).TotalSeconds / fullDuration);
            var skipDuration = loopCount * fullDuration;
            storeData.NewPlayerPackStartTime = storeData.NewPlayerPackStartTime.AddSeconds(skipDuration);
        }

        if (IsInNewPlayerPackSellTime())
        {
            // Sell period: updates fire every second. At the end time the timer removes itself and
            // fires the end event.
            GameEntity.TimerCtrl.AddTimer(m_newPlayerPackTimer, 1f, -1, () =>
            {
                if ((NewPlayerPackEndTime - GameEntity.DateTime.Now).TotalSeconds <= 0)
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(m_newPlayerPackTimer);
                    GameEntity.EventCtrl.TriggerEvent("Event_Store_NewPlayerPackBuyTimeEnd");
                }

                GameEntity.EventCtrl.TriggerEvent("Event_Store_NewPlayerPackTimerUpdate");
            }, destroyOnSceneChange: false);
        }
        else
        {
            // Wait period: when the next start time arrives, the stored start time moves to it,
            // the timer removes itself and the start event fires.
            GameEntity.TimerCtrl.AddTimer(m_waitNewPlayerPackOpenTimer, 1f, -1, () =>
            {
                if ((NewPlayerPackNextStartTime - GameEntity.DateTime.Now).TotalSeconds <= 0)
                {
                    storeData.NewPlayerPackStartTime = NewPlayerPackNextStartTime;
                    GameEntity.TimerCtrl.RemoveTimerByKey(m_waitNewPlayerPackOpenTimer);
                    GameEntity.EventCtrl.TriggerEvent("Event_Store_NewPlayerPackBuyTimeStart");
                }
            }, destroyOnSceneChange: false);
        }
    }

    /// <summary>
    /// The flag is set before CheckNewPlayerPackTimer, so its first branch removes both timers.
    /// </summary>
    public void OnBuyNewPlayerPackSuccess()
    {
        var storeData = GameEntity.DataCtrl.StoreData;
        storeData.IsPurchaseNewPlayerPack = true;
        CheckNewPlayerPackTimer();
        GameEntity.EventCtrl.TriggerEvent("Event_Store_NewPlayerPackBuySuccess");
    }

    /// <summary>
    /// 如果条件满足，会打开窗口并返回true
    /// </summary> 加载新手礼包
    public bool TryShowNewPlayerPackWindow()
    {
        // Returns false without opening anything when the feature is locked, the pack is bought,
        // the time is outside the sell period, or the store window is open on its Supervisor page.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageNewPlayerPack)) return false;

        if (GameEntity.DataCtrl.StoreData.IsPurchaseNewPlayerPack) return false;
        if (!GameEntity.Store.IsInNewPlayerPackSellTime()) return false;
        var storeUi = GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>();
        //只有打开了商店 而且是监管员标签页才不弹出新手礼包
        if (storeUi != null && storeUi.IsOpening && storeUi.CurrSelectedPage == StorePageEnum.Supervisor)
        {
            return false;
        }
        GameEntity.UICtrl.OpenWindow<UINewPlayerPackWindow>(win =>
        {
            win.InitView();
        });
        return true;
    }
    #endregion
}
