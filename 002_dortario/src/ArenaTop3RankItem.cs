/*
 * Shows one of the top three arena places: name, VIP badge, rank icon, and the role with its pet
 * as spine animations. For the local player, every value is read live from DataCtrl and StoreData.
 * For anyone else, values come from the ActivityRankData row and the extra tuple of equip slots,
 * pet config id and skin flag. UpdateInfo stores both and redraws. Role, pet and skin events
 * redraw the spine only for the local player's entry.
 */
using System;
using ET;
using Google.Protobuf.Collections;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

using Dortario.Framework;


public class ArenaTop3RankItem : UIElement{
    [UIViewBinding]
    private uiArenaTop3RankItem ui;
    private ActivityRankData _data;
    /// <summary>
    /// Item1 is the equip slot map, Item2 the pet config id (0 or less means no pet), and Item3
    /// whether the skin is shown.
    /// </summary>
    private (MapField<int, EquipSlotData>,int, bool) _extraInfo;

    private bool IsMyself => GameEntity.Account.UserIsSelf(_data.Code);

    protected override async ETTask OnAwake() {
        
    }

    protected override void OnDestroy() {
    }

    public void UpdateInfo(ActivityRankData data, (MapField<int, EquipSlotData>,int, bool) extraInfo ) {
        _data = data;
        _extraInfo = extraInfo;
        UpdateUI();
    }

    private void UpdateUI() {
        UpdateName();
        UpdateVIP();
        UpdateRank();
        UpdateRoleSpine();
    }
    
    /// <summary>
    /// 更新VIP标识
    /// </summary>
    private void UpdateVIP() {
        bool isVip = IsMyself ? GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard : _data.IsVip;
        ui.img_vip.gameObject.SetActive(isVip);
    }
    
    /// <summary>
    /// 更新排名
    /// </summary>
    private void UpdateRank() {
        int rank = _data.Index;
        // The icon file is chosen by the rank index; for example, Index 2 loads Icon_Ranking2.png.
        string path = $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{rank}.png";
        ui.img_rank.SetSpritePath(path);
    }
    
    /// <summary>
    /// 更新名称
    /// </summary>
    private void UpdateName() {
        ui.txt_name.text = IsMyself ? GameEntity.DataCtrl.PlayerData.GetName() : _data.Name;
    }

    /// <summary>
    /// 更新角色谱
    /// </summary>
    private void UpdateRoleSpine() {
        int roleId = IsMyself ? GameEntity.DataCtrl.PlayerData.GetCurrentRoleId() : _data.RoleId;
        var skillEquips = IsMyself ? GameEntity.DataCtrl.Equip.GearIngEquipData : _extraInfo.Item1;
        int currPetCfgId = IsMyself ? GameEntity.DataCtrl.Pet.UsingPetCfgId : _extraInfo.Item2;
        var isShowSkin = IsMyself ? GameEntity.DataCtrl.PlayerData.IsShowSkin : _extraInfo.Item3;
        
        // A role id below 1, such as 0, is raised to 1 before drawing.
        roleId = Mathf.Max(roleId, 1);
        
        if (currPetCfgId > 0) {
            var petPathAndSkin = PetCfgHelper.GetPetSkeletonDataPathAndSkin(currPetCfgId);
            ui.spine_pet.SetActive(true);
            ui.spine_pet.SetDataAsset(petPathAndSkin.Item1, petPathAndSkin.Item2);
            ui.spine_pet.Play("idle");
        }else {
            ui.spine_pet.SetActive(false);
        }
        
        ui.spine_role.ShowPlayerRoleSpine(roleId, skillEquips, "normal/idle", isShowSkin);
    }
    
    [EventBinding(GameEventDefines.Player_Name_Change)]
    void OnPlayerNameChange(BaseEventArgs args) {
        UpdateName();
    }
    
    [EventBinding(GameEventDefines.Player_Role_Change)]
    [EventBinding(GameEventDefines.Pet_UsingPet_Change)]
    [EventBinding(GameEventDefines.Player_Role_IsShowSkin_Change)]
    void OnRoleOrPetChange(BaseEventArgs args) {
        // Other players' looks come from the stored snapshot, which these local events do not
        // change.
        if (!IsMyself) return;
        UpdateRoleSpine();
    }
    
}
