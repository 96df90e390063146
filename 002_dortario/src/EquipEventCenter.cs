/*
 * Recomputes the player's battle info whenever a slot's equipment changes, such as after
 * EquipCtrl.Dress.
 */
using Dortario.Framework;

public class EquipEventCenter : MonoEventBinder
{
    [EventBinding(GameEventDefines.Equip_SlotEquip_Change)]
    void OnEquipDataChange(BaseEventArgs args)
    {
        BattleCfgHelper.RefreshPlayerBattleInfo();
    }
}
