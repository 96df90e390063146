/*
 * Mirrors the player's equipment, tactical gear, pet, flag, roles and relations into a
 * UserDetailInfo record exposed as DetailInfo. The constructor rebuilds both tactical collections
 * from the data layer and subscribes handlers; each handler rereads only the part its event names
 * and writes it into the record. Tactical state lives in two places that the handlers keep
 * aligned: a list of every unlocked piece, and a dictionary from dressed slot index to piece,
 * where an absent key means an empty slot.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

namespace Dortario.Game
{
    public class UserDetailInfoService
    {
        private UserDetailInfo _detailInfo;
        
        public UserDetailInfo DetailInfo => _detailInfo;

        public UserDetailInfoService(UserDetailInfo detailInfo)
        {
            _detailInfo = detailInfo;
            ResetTacticalEquipData();
            GameEntity.EventCtrl.AddListener(GameEventDefines.Equip_SlotEquip_Change, SetEquipData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Pet_Lv_Change, SetPetData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Pet_Quality_Change, SetPetData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Pet_UsingPet_Change, SetPetData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Flag_UsingFlag_Change, SetFlagData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Flag_Lv_Change, SetFlagData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Flag_Rank_Change, SetFlagData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Tactical_DressedChange, SetGearTacticalEquipData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Tactical_Unlock, SetAddTacticalEquipData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Player_Role_Unlock, SetRoleData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Player_Role_Upgrade, SetRoleData);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Player_Relation_Active, SetRelationData);
        }

        /// <summary>
        /// Clears both collections before refilling, so a rebuild never keeps stale pieces. Slots 0
        /// to 3 are filled only when a piece is dressed, and empty slots stay absent from the
        /// dictionary.
        /// </summary>
        private void ResetTacticalEquipData()
        {
            _detailInfo.HasTacticalEquipDataList.Clear();
            _detailInfo.TacticalEquipData.Clear();
            var equips = GameEntity.DataCtrl.Tactical.GetAllUnlockedTacticals();
            foreach (var equipId in equips)
            {
                var eqData = GameEntity.DataCtrl.Tactical.TryGetTacticalEquipById(equipId);
                _detailInfo.HasTacticalEquipDataList.Add(eqData);
            }
            
            for (int i = 0; i < 4; i++)
            {
                var eqData = GameEntity.DataCtrl.Tactical.TryGetDressedTacticalEquipByIndex(i);
                if (eqData != null)
                {
                    _detailInfo.TacticalEquipData[i] = eqData;
                }
            }
        }
        
        public void SetEquipData(BaseEventArgs args)
        {
            // Only single-EquipSlot events are handled; the slot's enum value is the index written
            // in EquipData.
            if (args is EventArgsOne<EquipSlot> evet)
            {
                var equipSlot = evet.param1;
                var eData = GameEntity.DataCtrl.Equip.GetEquipSlotDataByEquipSlot(equipSlot);
                _detailInfo.EquipData[(int)equipSlot] = eData;
            }
        }
        
        // 战术穿戴更换
        public void SetGearTacticalEquipData(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> evet)
            {
                // param1 为战术部位
                var equipInSlot = GameEntity.DataCtrl.Tactical.TryGetDressedTacticalEquipByIndex(evet.param1);
                // A slot left empty is removed rather than stored as null, matching
                // ResetTacticalEquipData.
                if (equipInSlot != null)
                {
                    _detailInfo.TacticalEquipData[evet.param1] = equipInSlot;
                }
                else
                {
                    _detailInfo.TacticalEquipData.Remove(evet.param1);
                }
            }
        }
        
        // 战术背包更换（解锁）
        public void SetAddTacticalEquipData(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> evet)
            {
                var equipInSlot = GameEntity.DataCtrl.Tactical.TryGetTacticalEquipById(evet.param1);
                // Appends without checking for the ID, so a repeated unlock event for one ID
                // leaves two entries.
                _detailInfo.HasTacticalEquipDataList.Add(equipInSlot);
            }
        }
        
        // 战术背包更换（强化）
        public void SetEnhanceTacticalEquipData(BaseEventArgs args)
        {
            // Replaces the first list entry with the enhanced ID by the fresh object, which moves
            // it to the end: [A3, B5] enhanced for 3 becomes [B5, A3']. An ID not in the list adds
            // nothing, and at most one dressed slot holding it is updated.
            if (args is EventArgsOne<int> evet)
            {
                // param1 为战术ID
                var id = evet.param1;
                var equipInSlot = GameEntity.DataCtrl.Tactical.TryGetTacticalEquipById(id);
                
                TacticalEquip oldDbModels = null;
                
                foreach (var dbModel in _detailInfo.HasTacticalEquipDataList)
                {
                    if (dbModel.Id == id)
                    {
                        oldDbModels = dbModel;
                        break; 
                    }
                }
                
                if (oldDbModels != null)
                {
                    _detailInfo.HasTacticalEquipDataList.Remove(oldDbModels);
                    _detailInfo.HasTacticalEquipDataList.Add(equipInSlot);
                }
                
                // 改穿戴相关的
                for (int i = 0; i < 4; i++)
                {
                    // An empty slot leaves eq null, which the check below skips.
                    _detailInfo.TacticalEquipData.TryGetValue(i, out var eq);
                    if (eq != null && eq.Id == id)
                    {
                        _detailInfo.TacticalEquipData[i] = equipInSlot;
                        break;
                    }
                }
            }
        }
        
        public void SetAllEnhanceTacticalEquipData(BaseEventArgs args)
        {
            // Rebuilds all tactical data from scratch instead of patching single pieces.
            ResetTacticalEquipData();
        }
        
        public void SetPetData(BaseEventArgs args)
        {
            // With no pet in use, the previous PetData is left as it was.
            if (GameEntity.DataCtrl.Pet.UsingPetUid <= 0)
            {
                return;
            }
            var pet = GameEntity.DataCtrl.Pet.GetPetByUid(GameEntity.DataCtrl.Pet.UsingPetUid);

            // Fields are copied one by one into the existing PetData, not replaced with the pet
            // object.
            _detailInfo.PetData.Uid = pet.Uid;
            _detailInfo.PetData.Id = pet.Id;
            _detailInfo.PetData.Level = pet.Level;
            _detailInfo.PetData.Exp = pet.Exp;
            _detailInfo.PetData.Quality = pet.Quality;
            _detailInfo.PetData.IsLock = pet.IsLock;
        }
        
        public void SetFlagData(BaseEventArgs args)
        {
            _detailInfo.FlagData.UsingFlagId = GameEntity.DataCtrl.Flag.GetUsingFlag();
            _detailInfo.FlagData.Level = GameEntity.DataCtrl.Flag.GetLv();
            _detailInfo.FlagData.Rank = GameEntity.DataCtrl.Flag.GetRank();
        }
        
        public void SetRoleData(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> evt)
            {
                var roleId = evt.param1;
                // A role seen for the first time gets a new entry; its star of 1 is overwritten
                // right away by the stored star.
                if (!_detailInfo.OwnedRoles.TryGetValue(roleId, out var roleData))
                {
                    roleData = new RoleData()
                    {
                        ID = roleId,
                        Star = 1
                    };
                }
                
                roleData.Star = GameEntity.DataCtrl.PlayerData.GetRoleStar(roleId);
                // Writing back is what adds a new role to OwnedRoles.
                _detailInfo.OwnedRoles[roleId] = roleData;
            }
        }

        public void SetRelationData(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> evt)
            {
                var relationId = evt.param1;
                // The relation ID from the event is added as it is.
                _detailInfo.ActiveRelations.Add(relationId);
            }
        }

    }
}
