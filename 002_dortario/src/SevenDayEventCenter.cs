/*
 * Calls GameEntity.SevenDay.SystemUnlockFunc when the SevenDay system status event arrives.
 */
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 七天乐事件中心
/// </summary>
public class SevenDayEventCenter : MonoEventBinder
{
    [SystemStatusEventBinding(SystemIDEnum.SevenDay)]
    void OnSystemUnlock(BaseEventArgs args)
    {
        GameEntity.SevenDay.SystemUnlockFunc();
    }
}
