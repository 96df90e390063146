/*
 * When any of six ad systems unlocks, the handler rechecks the bubble-ad timers. When a device
 * finishes building, it rechecks the gold bubble cooldown timer. Both calls go through
 * GameEntity.ADReward.
 */
using Dortario.Framework;
using Dortario.PB;

public class ADRewardEventCenter : MonoEventBinder
{
    [SystemStatusEventBinding(SystemIDEnum.AdCoin)]
    [SystemStatusEventBinding(SystemIDEnum.AdGem)]
    [SystemStatusEventBinding(SystemIDEnum.AdSpeed)]
    [SystemStatusEventBinding(SystemIDEnum.AdEmployee)]
    [SystemStatusEventBinding(SystemIDEnum.AdShovel)]
    [SystemStatusEventBinding(SystemIDEnum.AdTicket)]
    private void OnSystemUnlock(BaseEventArgs args) {
        GameEntity.ADReward.CheckBubbleAdTimer();

    }

    //通知建设完毕
    [EventBinding("Event_OnDeviceBuild")]
    private void OnDeviceUnlock(BaseEventArgs args)
    {
        GameEntity.ADReward.CheckGoldBubbleAdCDTimer();
    }
}
