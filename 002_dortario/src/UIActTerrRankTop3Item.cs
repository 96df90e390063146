/*
 * Shows one podium slot of the terrain rank: player name, rank icon, score and an idle Spine model
 * of the player's role wearing their equipment. When the entry is the local player, live local
 * data replaces the ranking snapshot for name, score, role, equipment and skin, and a name-change
 * event refreshes the name. InitViewByNone swaps in the empty placeholder instead.
 */
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UIActTerrRankTop3Item: UIElement
{
    [UIViewBinding] private uiUIActTerrRankTop3Item ui;
    private ActivityRankData m_rankData;
    /// <summary>
    /// Set by InitView; the name-change handler acts only when this is true.
    /// </summary>
    private bool m_isSelf;
    
    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(ActivityRankData rankData, (MapField<int, EquipSlotData>, int, bool) extraInfo)
    {
        ui.tranPlayerInfo.SetActive(true);
        ui.tranPlayerNone.SetActive(false);

        m_rankData = rankData;
        m_isSelf = GameEntity.Account.UserIsSelf(rankData.Code);
        var name = m_isSelf ? GameEntity.DataCtrl.PlayerData.GetName() : rankData.Name;
        // 替换掉空格 用空白符号
        name = name.Replace(" ", "\u00A0");
        ui.txtPlayerName_MyText.SetText(name);
        
        var rankSpritePath = $"Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking{rankData.Index}.png";
        ui.imgRankIcon.SetSpritePath(rankSpritePath);

        var scoreStr = UnitUtils.ConvertCurrencyFormatDynamic(m_isSelf ? GameEntity.DataCtrl.ActivityTerrain.MilestoneScore : rankData.Score, false, false);
        ui.txtScore.SetText(scoreStr);

        var roleId = m_isSelf ? GameEntity.DataCtrl.PlayerData.GetCurrentRoleId() : rankData.RoleId;
        // Role ids below 1 are raised to 1, e.g. 0 becomes 1, so the Spine call gets a positive
        // id.
        roleId = Mathf.Max(roleId, 1);
        // For other players the equipment comes from extraInfo.Item1 and the skin flag from
        // extraInfo.Item3.
        var equipData = m_isSelf ? GameEntity.DataCtrl.Equip.GearIngEquipData : extraInfo.Item1;
        var isSkinWear = m_isSelf ? GameEntity.DataCtrl.PlayerData.IsShowSkin : extraInfo.Item3;
        
        ui.spineRole.ShowPlayerRoleSpine(roleId, equipData, "normal/idle", isSkinWear);
    }
    
    // 排行榜第一名为空的站位
    public void InitViewByNone()
    {
        ui.tranPlayerInfo.SetActive(false);
        ui.tranPlayerNone.SetActive(true);
    }
    
    #region 事件绑定

    [EventBinding("Player_Name_Change")]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        if (!m_isSelf)
        {
            return;
        }

        var name = GameEntity.DataCtrl.PlayerData.GetName();
        // 替换掉空格 用空白符号
        name = name.Replace(" ", "\u00A0");
        ui.txtPlayerName_MyText.SetText(name);
    }
    #endregion
}
