/*
 * Equips an item into a slot: it plays a replace or new-equip sound depending on whether the slot
 * was filled, stores the id and level, then fires Equip_SlotEquip_Change with the slot.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class EquipCtrl : BaseCtrl
{
     public void Dress(EquipSlotInfo slotInfo)
     {
          var slot = slotInfo.Slot;
          // Checked before writing, because after SetEquipDataBySlot the slot would always look
          // occupied and the new-equip sound would never play.
          if (GameEntity.DataCtrl.Equip.IsSlotExistEquip(slot))
          {
               AudioCtrlExtension.Play2DAudioByTag(GameEntity.AudioCtrl,AutoPlayTag.ReplaceEquipment);
          }
          else
          {
               AudioCtrlExtension.Play2DAudioByTag(GameEntity.AudioCtrl,AutoPlayTag.EquipNew); 
          }
          GameEntity.DataCtrl.Equip.SetEquipDataBySlot(slot,slotInfo.BaseEquipId,slotInfo.Lv);
          GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args1(GameEventDefines.Equip_SlotEquip_Change,slot));
     }
}
