/*
 * Forwards store events and system-unlock notifications to the store controller, store data and
 * UI. Handlers are bound by attributes rather than called from here, and each one reads or writes
 * shared state reached through GameEntity. The new-player pack handlers follow one pattern:
 * re-check the pack timer, then open or close the pack window.
 */
using Dortario;
using Dortario.Framework;

public class StoreEventCenter : MonoEventBinder
{
    /// <summary>
    /// Both the start and the end of a discount go to the same timer check, so the handler ignores
    /// args and leaves the store to decide which discount timers to run.
    /// </summary>
    [EventBinding("Event_Store_BeginDiscount")]
    [EventBinding("Event_Store_EndDiscount")]
    private void OnNoAdsBeginDiscount(BaseEventArgs args = null)
    {
        GameEntity.Store.CheckAndStartProductDiscountTimer();
    }

    [EventBinding("Event_On_PurchaseSuccessGetReward")]
    private void OnPurchaseSuccessGetReward(BaseEventArgs args)
    {
        EventArgsTwo<string, StorePriceEnum> args2 = args as EventArgsTwo<string, StorePriceEnum>;
        // Only a payload of a string and a price type is handled; any other shape is dropped
        // without notice.
        if (args2 == null) return;

        // Only cash purchases are reported to event tracking, along with the running total of cash
        // purchases.
        if (args2.param2 == StorePriceEnum.Cash)
        {
            int curPurchaseCount = GameEntity.DataCtrl.StoreData.TotalCashPurchasedCount;
            GameEntity.EventTrackCtrl.EventShare_Purchase(curPurchaseCount);
        }
    }

    [SystemStatusEventBinding(Dortario.PB.SystemIDEnum.StoreSubPageWeeklyPack)]
    private void OnStoreWeeklyPackUnlock(BaseEventArgs args)
    {
        GameEntity.DataCtrl.StoreData.RecordWeeklyPackOpenTime();
    }

    [SystemStatusEventBinding(Dortario.PB.SystemIDEnum.StoreSubPageNewPlayerPack)]
    private void OnStoreSubPageNewPlayerPackUnlock(BaseEventArgs args)
    {
        // Records the pack's start time at the moment the sub-page unlocks, before the timer check
        // and the window attempt run.
        GameEntity.DataCtrl.StoreData.NewPlayerPackStartTime = GameEntity.DateTime.Now;
        GameEntity.Store.CheckNewPlayerPackTimer();
        GameEntity.Store.TryShowNewPlayerPackWindow();
    }

    [EventBinding("Event_Store_NewPlayerPackBuyTimeStart")]
    private void OnNewPlayerPackBuyTimeStart(BaseEventArgs args)
    {
        GameEntity.Store.CheckNewPlayerPackTimer();
        GameEntity.Store.TryShowNewPlayerPackWindow();
    }

    [EventBinding("Event_Store_NewPlayerPackBuyTimeEnd")]
    private void OnNewPlayerPackBuyTimeEnd(BaseEventArgs args)
    {
        GameEntity.Store.CheckNewPlayerPackTimer();
        GameEntity.UICtrl.CloseWindow<UINewPlayerPackWindow>();
    }

    [EventBinding("Event_Store_NewPlayerPackBuySuccess")]
    private void OnNewPlayerPackBuySuccess(BaseEventArgs args)
    {
        GameEntity.UICtrl.CloseWindow<UINewPlayerPackWindow>();
    }
}
