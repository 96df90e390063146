/*
 * Shows the player's battle power as a currency-formatted number, reading it at awake and again
 * each time the player battle info changes.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UIExplorePlayerPowerItem : UIElement
{
    [UIViewBinding]
    private uiUIExplorePlayerPowerItem ui;

    protected override async ETTask OnAwake() {
        UpdatePower();
    }

    protected override void OnDestroy() {

    }

    private void UpdatePower() {
        ui.txtPower.SetCurrencyCountText(BattleCfgHelper.PlayerBattleInfo.Power);
    }

    [EventBinding("Battle_PlayerInfo_Change")]
    private void OnPlayerBattleInfoChange(BaseEventArgs args) {
        UpdatePower();
    }
}
