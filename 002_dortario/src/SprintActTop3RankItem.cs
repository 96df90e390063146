/*
 * Fills in one top-three ranking entry: name, rank badge, score and a role spine. UpdateInfo
 * stores the rank data and the extra info, then refreshes every part. When the entry belongs to
 * the local player, the name, role, equipment and skin flag come from local player data rather
 * than from the rank data. This is why the name, role and skin change events re-read them.
 */
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class SprintActTop3RankItem : UIElement
{
    [UIViewBinding]
    private uiSprintActTop3RankItem ui;

    private ActivityRankData _data;

    /// <summary>
    /// Item1 is the equipment map and Item3 the skin flag used for other players; Item2 is not read
    /// here.
    /// </summary>
    private (MapField<int, EquipSlotData>, int, bool) _extraInfo;

    private bool IsMyself => GameEntity.Account.UserIsSelf(_data.Code);
    
    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {
        
    }

    public void UpdateInfo(ActivityRankData data, (MapField<int, EquipSlotData>, int, bool) extraInfo)
    {
        _data = data;
        _extraInfo = extraInfo;
        UpdateUI();
    }

    private void UpdateUI()
    {
        UpdateName();
        UpdateRank();
        UpdateScore();
        UpdateRoleSpine();
    }

    private void UpdateRank()
    {
        var rank = _data.Index;
        // The badge sprite is picked by the entry's index; for example, index 2 loads
        // Icon_Ranking2.
        var rankImgPath = $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{rank}.png";
        ui.rankImg.SetSpritePath(rankImgPath);
    }

    private void UpdateName()
    {
        ui.nameText.text = IsMyself ? GameEntity.DataCtrl.PlayerData.GetName() : _data.Name;
    }

    private void UpdateScore()
    {
        ui.scoreText.SetText($"{GameEntity.LanguageCtrl.GetById("propsName12")}:{UnitUtils.ConvertCurrencyFormatDynamic(_data.Score)}");
    }
    
    private void UpdateRoleSpine()
    {
        var roleId = IsMyself ? GameEntity.DataCtrl.PlayerData.GetCurrentRoleId() : _data.RoleId;
        // Role ids below 1 are raised to 1; for example, 0 becomes 1.
        roleId = Mathf.Max(roleId, 1);
        var equips = IsMyself ? GameEntity.DataCtrl.Equip.GearIngEquipData : _extraInfo.Item1;
        var isNeedSkin = IsMyself ? GameEntity.DataCtrl.PlayerData.IsShowSkin : _extraInfo.Item3;
        ui.spine_role.ShowPlayerRoleSpine(roleId, equips, "normal/idle", isNeedSkin);
    }

    [EventBinding("Player_Name_Change")]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        UpdateName();
    }

    [EventBinding("Player_Role_Change")]
    [EventBinding("Player_Role_IsShowSkin_Change")]
    private void OnRoleOrSkinChange(BaseEventArgs args)
    {
        // Another player's spine depends only on the rank data, so local role and skin events
        // leave it alone.
        if (!IsMyself)
        {
            return;
        }
        UpdateRoleSpine();
    }
}
