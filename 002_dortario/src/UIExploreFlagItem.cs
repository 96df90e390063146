/*
 * Shows the equipped flag on the explore screen as a tile: a lock overlay, the flag's quality
 * background and icon, a star row and a red dot, with a click that opens the flag window. All
 * displayed values are read live from the flag data and system controllers through the
 * expression-bodied properties, so each redraw reflects current state. OnAwake wires the star
 * widget and button, then draws once. Event handlers later redraw either the whole tile, only the
 * red dot, or only the lock overlay, depending on which event fired.
 */
using Dortario.Framework;
using Dortario.PB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIExploreFlagItem : UIElement
{
    [UIViewBinding]
    private uiUIExploreFlagItem ui;

    private UIStarsItem starsItem = new UIStarsItem();

    /// <summary>
    /// These getters query the controllers on every read and cache nothing, so repeated calls
    /// within one UpdateUI may hit the data layer several times.
    /// </summary>
    private int flagId => GameEntity.DataCtrl.Flag.GetUsingFlag();
    private int rank => GameEntity.DataCtrl.Flag.GetRank();
    private bool isSysUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Flag);
    /// <summary>
    /// Quality comes from the flag rank, not from flagId, so a rank change alone changes the
    /// background and star count.
    /// </summary>
    private EquipQuality quality => FlagCfgHelper.GetFlagQuality(rank);

    protected override async ETTask OnAwake() {
        // The star widget is located by child name under the button, so renaming that child in the
        // prefab breaks this lookup.
        starsItem.Awake(ui.Btn.transform.Find("#UIStarsItem#").gameObject).Coroutine();
        ui.Btn.AddListener(Btn);
        UpdateUI();
    }
    protected override void OnDestroy() {
        starsItem.Destroy();
    }

    private void UpdateUI() {
        UpdateUnlockNode();
        UpdateFlag();
        UpdateRedDot();
    }

    private void UpdateUnlockNode() {
        // Mask and lock icon are toggled together and are both visible only while the flag system
        // is locked.
        ui.imgMask.gameObject.SetActive(!isSysUnlock);
        ui.imgLock.gameObject.SetActive(!isSysUnlock);
    }

    private void UpdateFlag() {
        // When no flag is dressed, fixed placeholder sprites with fixed tints and zero stars are
        // shown; the dressed branch resets tints to opaque white so a previous placeholder tint
        // does not linger.
        if (GameEntity.DataCtrl.Flag.IsDressedFlag()) {
            ui.imgBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(quality));
            ui.imgBg.SetColor(new Color(1f, 1f, 1f, 1f));

            ui.imgFlag.SetSpritePath(FlagCfgHelper.GetFlagIconPath(flagId));
            ui.imgFlag.SetColor(new Color(1f, 1f, 1f, 1f));
            starsItem.SetStar(quality.GetStar());
        }
        else {
            ui.imgBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Explore/Common/Img_ItemBox0_2.png");
            ui.imgBg.SetColor(new Color(0.7411765f, 0.67058825f, 0.53333336f, 1f));

            ui.imgFlag.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Explore/Common/Icon_Equip7.png");
            ui.imgFlag.SetColor(new Color(0.48235294f, 0.42745098f, 0.33333334f, 1f));
            starsItem.SetStar(0);
        }
    }

    private void UpdateRedDot() {
        // The red dot needs both the system unlocked and the config helper's check, so a locked
        // system never shows it.
        ui.imgRedDot.SetActive(isSysUnlock && FlagCfgHelper.IsFlagUIHasRedDot());
    }

    private void Btn() {
        if (isSysUnlock) {
            GameEntity.UICtrl.OpenWindow<UIFlagWindow>();
        }
        else {
            GameEntity.TipCtrl.SystemLockTip(SystemIDEnum.Flag);
        }
    }

    [EventBinding("Flag_Unlock")]
    [EventBinding("Flag_Rank_Change")]
    [EventBinding("Flag_UsingFlag_Change")]
    private void OnFlagDataChange(BaseEventArgs args) {
        // Flag_Unlock and Flag_UsingFlag_Change also trigger OnRedDotShouldUpdate, so the red dot
        // is set twice for those events.
        UpdateUI();
    }

    [EventBinding("Event_Thread_Change")]
    [EventBinding("Event_GoldThread_Change")]
    [EventBinding("Flag_Unlock")]
    [EventBinding("Flag_Unlock_Batch")]
    [EventBinding("Flag_UsingFlag_Change")]
    private void OnRedDotShouldUpdate(BaseEventArgs args) {
        UpdateRedDot();
    }

    [SystemStatusEventBinding(SystemIDEnum.Flag)]
    private void OnSystemUnlock(BaseEventArgs args) {
        // Only the overlay is refreshed here; the red dot waits for one of the events bound above.
        UpdateUnlockNode();
    }
}
