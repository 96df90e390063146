/*
 * Binds flag handlers to events through attributes. Unlocking the flag system unlocks every free
 * flag, and any level, rank or in-use flag change refreshes the player's battle info.
 */
using Dortario.Framework;
using Dortario.PB;

public class FlagEventCenter : MonoEventBinder
{
    [SystemStatusEventBinding(SystemIDEnum.Flag)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        //系统解锁时，解锁所有需要免费获得的旗帜
        GameEntity.Flag.AutoUnlockFreeFlags();
    }
    
    [EventBinding(GameEventDefines.Flag_Lv_Change)]
    [EventBinding(GameEventDefines.Flag_Rank_Change)]
    [EventBinding(GameEventDefines.Flag_UsingFlag_Change)]
    private void OnFlagDataChange(BaseEventArgs args)
    {
        BattleCfgHelper.RefreshPlayerBattleInfo();
    }

}
