/*
 * Listens for Event_OnUpgradeStar and grants the reward the event carries. The arguments must be a
 * prop id, a count and a Vector2 position; any other argument type is only logged as an error.
 */
using Dortario.Framework;
using UnityEngine;

public class DeviceUpgradeEventCenter : MonoEventBinder
{
    [EventBinding("Event_OnUpgradeStar")]
    void OnUpgradeStar(BaseEventArgs args)
    {
        if (args is EventArgsThree<PropsIdEnum, double, Vector2> eventArgs)
        {
            PropsIdEnum id = eventArgs.param1;
            double count=eventArgs.param2;
            Vector2 pos = eventArgs.param3;
            BaseRewardItem.CreateByRewardId((int)id, count).RewardGet(true, 1d, pos);
        }
        else
        {
            Debug.LogError(string.Format("事件参数类型错误：{0}", args));
        }
    }
}
