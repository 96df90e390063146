/*
 * Drives one tab of the skin screen: Character, Gallery or Get. Clicking it broadcasts
 * "Player_Tab_Change" with the tab's enum as an int. InitView sets the label and the initial
 * highlight, and only Character starts highlighted. ChangeState toggles the highlight. The red dot
 * is hidden while the tab is highlighted, and it is recomputed on each bound player event.
 */
using System;
using UnityEngine;
using ET;
using Dortario.Framework;

public class UISkinTabItem : UIElement
{
    [UIViewBinding] private uiUISkinTabItem ui;
    private readonly PlayerDataService playerService = GameEntity.DataCtrl.PlayerData;

    private UISkinTabEnum myTabEnum;

    protected override async ETTask OnAwake()
    {
        // The tab only raises the event. Changing the highlight is left to whoever calls
        // ChangeState.
        ui.TabButton.AddListener(() =>
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Player_Tab_Change", (int)myTabEnum));
        });
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(UISkinTabEnum tabEnum)
    {
        myTabEnum = tabEnum;
        switch (myTabEnum)
        {
            case UISkinTabEnum.Character:
                ui.TabText.SetTextID("Skin_6");
                ui.ActiveBackground.SetActive(true);
                ui.TabText.SetColor(Color.white);
                break;
            case UISkinTabEnum.Gallery:
                ui.TabText.SetTextID("Skin_7");
                ui.ActiveBackground.SetActive(false);
                ui.TabText.SetColor(ColorUtils.HexToColor("C09C7B"));
                break;
            case UISkinTabEnum.Get:
                ui.TabText.SetTextID("Skin_8");
                ui.ActiveBackground.SetActive(false);
                ui.TabText.SetColor(ColorUtils.HexToColor("C09C7B"));
                break;
            default:
                // Any value outside the three known tabs throws before the red dot is computed.
                throw new ArgumentOutOfRangeException(nameof(tabEnum), tabEnum, null);
        }

        RefreshRedDot();
    }

    public void ChangeState(bool isSelected)
    {
        ui.ActiveBackground.SetActive(isSelected);
        ui.TabText.SetColor(isSelected ? Color.white : ColorUtils.HexToColor("C09C7B"));
    }

    private void RefreshRedDot()
    {
        // This check reads the background's active flag, so the red dot depends on InitView or
        // ChangeState having set that flag first.
        if (ui.ActiveBackground.gameObject.activeSelf)
        {
            ui.RedDot.SetActive(false);
            return;
        }

        switch (myTabEnum)
        {
            case UISkinTabEnum.Character:
                // Character shows the dot for a new role or a claimable star reward in the current
                // star phase.
                ui.RedDot.SetActive(playerService.HasNewRole() ||
                                    PlayerCfgHelper.IsRoleStarRewardCanGet(PlayerCfgHelper.GetCurrentStarPhaseId()));
                break;
            case UISkinTabEnum.Gallery:
                ui.RedDot.SetActive(PlayerCfgHelper.HasRelationCanActive());
                break;
            case UISkinTabEnum.Get:
            default:
                ui.RedDot.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// "Player_Tab_Change" is included so the dot is recomputed whenever any tab is clicked.
    /// </summary>
    [EventBinding("Player_RoleOwned_Change")]
    [EventBinding("Player_Role_Upgrade")]
    [EventBinding("Player_StarReward_Claimed")]
    [EventBinding("Player_Skin_Flag_Change")]
    [EventBinding("Player_Relation_Active")]
    [EventBinding("Player_Tab_Change")]
    void OnRedDotChange(BaseEventArgs args)
    {
        RefreshRedDot();
    }
}
