/*
 * Turns game events into re-checks of the check types they can affect. Each handler passes a fixed
 * array of types to TryUnlockSystemByCheckTypes, which considers only systems registered for those
 * types in the trigger table. The unlock event is also handled here, so one unlock can cause
 * systems that depend on it to unlock in turn.
 */
using Dortario.Framework;

public class SystemStatusEventCenter : MonoEventBinder
{

    /// <summary>
    /// Both coin types are rechecked because a change can satisfy either a "more" or a "less"
    /// condition.
    /// </summary>
    [EventBinding(GameEventDefines.Event_Money_Change)]
    void OnMoneyChanged(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_CoinCount);
    }

    [EventBinding(GameEventDefines.Event_Diamond_Change)]
    void OnDiamondChanged(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_DiamondCount);
    }

    [EventBinding(GameEventDefines.Player_Lv_Change)]
    void OnPlayerLvChanged(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_RoleLv);
    }

    /// <summary>
    /// A finished terrain load is the point at which TerrainUnlock conditions are rechecked.
    /// </summary>
    [EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    void OnTerrainUnlock(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_TerrainUnlock);
    }

    [EventBinding(GameEventDefines.Event_OnDeviceUpgradeLvl)]
    void OnDeviceUpgradeLv(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_DeviceLv);
    }

    [EventBinding(GameEventDefines.Event_Guide_FinishGroup)]
    void OnFinishGuide(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_Guide);
    }

    /// <summary>
    /// This handler re-runs SystemUnlock checks after each unlock event. It stops once no new
    /// system unlocks, because already unlocked systems are skipped.
    /// </summary>
    [EventBinding(GameEventDefines.Event_SystemStatus_Unlock)]
    void OnUnlockSystem(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_SystemUnlock);
    }

    [EventBinding(GameEventDefines.Blueprint_Gear_OwnedChange)]
    void OnEquipCountChange(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_EquipCountMore);
    }

    [EventBinding(GameEventDefines.MainTask_StatusChange)]
    void OnTaskCompelete(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_CompeleteTask);
    }
    [EventBinding(GameEventDefines.Manager_Unlock)]
    void OnManagerChange(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_Havemanager);
    }

    
    [EventBinding(GameEventDefines.Battle_Lv_Change)]
    void OnBattleBoosChange(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_BattleBoosUnlock);
    }

    /// <summary>
    /// Instance arrays are reused on every call instead of being allocated in each handler.
    /// </summary>
    CheckType[] CheckType_CoinCount = new[] {CheckType.CoinCountLess, CheckType.CoinCountMore};
    CheckType[] CheckType_DiamondCount = new[] {CheckType.DiamondCountLess, CheckType.DiamondCountMore};
    CheckType[] CheckType_RoleLv = new[] {CheckType.RoleLvMore};
    CheckType[] CheckType_TerrainUnlock = new[] {CheckType.TerrainUnlock};
    CheckType[] CheckType_DeviceLv = new[] {CheckType.DeviceLvMore};
    CheckType[] CheckType_Guide = new[] {CheckType.FinishGuideGroup, CheckType.UnFinishGuideGroup};
    CheckType[] CheckType_SystemUnlock = new[] {CheckType.SystemUnlock};
    CheckType[] CheckType_EquipCountMore = new[] {CheckType.EquipCountMore};
    CheckType[] CheckType_CompeleteTask = new[] {CheckType.CompeleteTask};
    CheckType[] CheckType_Havemanager = new[] {CheckType.HaveManager};

    CheckType[] CheckType_BattleBoosUnlock = new[] {CheckType.BattleBoosUnlock};
}
