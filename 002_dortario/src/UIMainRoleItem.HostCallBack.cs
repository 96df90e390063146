/*
 * Draws the role button from blueprint and player data and redraws it on events. Unlock status
 * changes trigger a full redraw. Level changes update only the level text, and the listed avatar,
 * role, star and relation events update only the red dot.
 */
using Dortario;
using Dortario.PB;
using Dortario.Framework;
using UnityEngine;

public partial class UIMainRoleItem : UIElement
{
    private void UpdateUI()
    {
        // The whole button is shown only while the Blueprint system is unlocked.
        this.SetActivatedState(IsSysOpen);
        // The portrait's own level is hidden because txtLv shows the blueprint level instead.
        commonPlayerItem.UpdateSelfInfo().ShowLv(false);
        UpdateLv();
        RefreshRedDot();
    }

    private void UpdateLv()
    {
        int spriteLv = GameEntity.DataCtrl.Blueprint.GetLv();
        // For example, blueprint level 12 shows as "Lv.12".
        ui.txtLv.SetText($"Lv.{spriteLv}");
    }

    private void RefreshRedDot()
    {
        // The dot lights if any one of the four checks is true: a new avatar, a new role, a
        // claimable star reward for the current phase, or a relation that can be activated.
        ui.RedDot.SetActive(GameEntity.DataCtrl.PlayerData.HasNewAvatar()
                            || GameEntity.DataCtrl.PlayerData.HasNewRole()
                            || PlayerCfgHelper.IsRoleStarRewardCanGet(PlayerCfgHelper.GetCurrentStarPhaseId())
                            || PlayerCfgHelper.HasRelationCanActive());
    }
    
    private void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UISkinWindow>();
    }
    
    [EventBinding("Blueprint_ShopLv_Change")]
    private void OnPlayerLevelChange(BaseEventArgs args)
    {
        UpdateLv();
    }
    
    [SystemStatusEventBinding(SystemIDEnum.Blueprint)]
    private void OnStatusChange(BaseEventArgs args)
    {
        UpdateUI();
    }
    
    [EventBinding("Player_Avatar_Unlock")]
    [EventBinding("Player_Avatar_Flag_Change")]
    [EventBinding("Player_RoleOwned_Change")]
    [EventBinding("Player_Skin_Flag_Change")]
    [EventBinding("Player_StarReward_Claimed")]
    [EventBinding("Player_Role_Upgrade")]
    [EventBinding("Player_Relation_Active")]
    private void OnRedDotChange(BaseEventArgs args)
    {
        RefreshRedDot();
    }
}
