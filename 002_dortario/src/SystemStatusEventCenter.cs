using Dortario.Framework;

public class SystemStatusEventCenter : MonoEventBinder
{

    [EventBinding(GameEvent.Event_Money_Change)]
    void OnMoneyChanged(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_CoinCount);
    }

    [EventBinding(GameEvent.Event_Diamond_Change)]
    void OnDiamondChanged(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_DiamondCount);
    }

    [EventBinding(GameEvent.Player_Lv_Change)]
    void OnPlayerLvChanged(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_RoleLv);
    }

    [EventBinding(GameEvent.LoadTerrain_OnLoadDone)]
    void OnTerrainUnlock(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_TerrainUnlock);
    }

    [EventBinding(GameEvent.Event_OnDeviceUpgradeLvl)]
    void OnDeviceUpgradeLv(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_DeviceLv);
    }

    [EventBinding(GameEvent.Event_Guide_FinishGroup)]
    void OnFinishGuide(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_Guide);
    }

    [EventBinding(GameEvent.Event_SystemStatus_Change)]
    void OnUnlockSystem(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_SystemUnlock);
    }

    [EventBinding(GameEvent.Blueprint_Gear_OwnedChange)]
    void OnEquipCountChange(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_EquipCountMore);
    }

    [EventBinding(GameEvent.MainTask_StatusChange)]
    void OnTaskCompelete(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_CompeleteTask);
    }
    [EventBinding(GameEvent.Manager_Unlock)]
    void OnManagerChange(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_Havemanager);
    }

    
    [EventBinding(GameEvent.Battle_Lv_Change)]
    void OnBattleBoosChange(BaseEventArgs args)
    {
        GameEntity.SystemCtrl.TryUnlockSystemByCheckTypes(CheckType_BattleBoosUnlock);
    }

    /// <summary>
    /// Both the Less and More variants are re-checked on every change, because a drop in the amount
    /// can satisfy a Less condition.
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
