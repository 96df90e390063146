/*
 * Shows the player level button on the explore screen, with level text, an experience slider, a
 * red dot and two spine animations, and opens the level window on click. OnAwake registers the
 * button as the fly-animation target for player experience, then draws everything and picks the
 * spine state. Several player events are bound to more than one handler, so a rank change runs
 * UpdateUI, UpdateLvlText and UpdateSlider together. During battle the button is grayed out and
 * cannot be clicked.
 */
using DG.Tweening;
using Dortario.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIExploreUpgardeBtnItem : UIElement
{
    [UIViewBinding]
    private uiUIExploreUpgardeBtnItem ui;

    protected override async ETTask OnAwake() {
        // Registering the button transform here lets experience fly animations elsewhere land on
        // it.
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.PlayerExp, ui.Btn.transform);
        ui.Btn.onClick.AddListener(OnClick);
        // The red dot starts hidden until updateReddot, called through UpdateUI, decides its real
        // state.
        ui.imgRedDot.SetActive(false);

        UpdateUI();
        CheckPlaySpine();
    }

    protected override void OnDestroy() {
        
    }

    /// <summary>
    /// CheckPlaySpine is not part of UpdateUI, so events that only reach OnUpgradeStatusChange,
    /// such as an upgrade start or a terrain change, leave the spines unchanged.
    /// </summary>
    private void UpdateUI() {
        UpdateSliderAndTime();
        UpdateBtn();
        UpdateLvlText();
        updateReddot();
        UpdateSlider();
    }

    private void UpdateSliderAndTime() {
        
    }

    private void UpdateBtn() {
        // In battle, the button is tinted gray, the arrow is set to white and clicks are disabled;
        // outside battle, the colors are restored.
        if (GameEntity.Battle.IsInBattle) {
            UIHelper.SetBtnToColor(ui.Btn, ButtonColor.Gray);
            UIHelper.SetImageColorWhite(ui.imgArrow);
            ui.Btn.interactable = false;
        } else {
            UIHelper.ResetBtnColor(ui.Btn);
            UIHelper.ResetImageColor(ui.imgArrow);
            ui.Btn.interactable = true;
        }
    }

    private void UpdateLvlText() {
        var lv = GameEntity.DataCtrl.PlayerData.GetLv();
        ui.txt.SetTextID("Common_56", lv);
    }

    private void updateReddot() {
        var isMax = PlayerCfgHelper.IsLvMax();
        var isTrainingUpgrading = GameEntity.DataCtrl.PlayerData.IsRankUpgrading();
        var isExpFull = PlayerCfgHelper.IsExpFull();
        var isLvLimited = PlayerCfgHelper.IsLvMaxWithLimit();
        bool isEnableTerrain = PlayerCfgHelper.IsEnableTerrain(GameEntity.DataCtrl.PlayerData.GetRank());

        // The same four conditions as CheckPlaySpine, plus the terrain check for the current rank,
        // so the red dot can be off while the slider spine still plays.
        ui.imgRedDot.gameObject.SetActive(!isMax && !isTrainingUpgrading && isExpFull && isLvLimited && isEnableTerrain);
    }

    private void UpdateSlider() {
        var cfg = PlayerCfgHelper.GetPlayerLvCfg(GameEntity.DataCtrl.PlayerData.GetLv());
        // The slider shows the fraction of experience toward the next level, for example 30 of 120
        // gives 0.25.
        ui.progressSlider.SetValue(GameEntity.DataCtrl.PlayerData.GetExp() * 1.0f / cfg.UpgradeNeedExp);
    }

    private void CheckPlaySpine() {
        var isMax = PlayerCfgHelper.IsLvMax();
        var isTrainingUpgrading = GameEntity.DataCtrl.PlayerData.IsRankUpgrading();
        var isExpFull = PlayerCfgHelper.IsExpFull();
        var isLvLimited = PlayerCfgHelper.IsLvMaxWithLimit();

        // The slider spine loops "start" only when the level is not maxed, no rank upgrade is
        // running, experience is full and the level has reached its limit; the button spine
        // switches between "idle_02" and "idle_01" on the same condition.
        var shouldPlaySpine = !isMax && !isTrainingUpgrading && isExpFull && isLvLimited;
        ui.sliderSpine.gameObject.SetActive(shouldPlaySpine);
        if (shouldPlaySpine) {
            ui.sliderSpine.AnimationState.SetAnimation(0, "start", true);
            ui.btnSpine.Play("idle_02", 0, true);
        }
        else {
            // Clearing track 0 stops the looping animation even though the object is already
            // hidden.
            ui.sliderSpine.AnimationState.ClearTrack(0);
            ui.btnSpine.Play("idle_01", 0, true);
        }
    }

    private void OnClick() {
        GameEntity.UICtrl.OpenWindow<UIExploreLevelWindow>();
    }

    [EventBinding("Player_Rank_UpgradeStart")]
    [EventBinding("Event_MainTerrain_Change")]
    [EventBinding("Player_Rank_Change")]
    [EventBinding("Player_Exp_Change")]
    private void OnUpgradeStatusChange(BaseEventArgs args) {
        UpdateUI();
    }

    [EventBinding("Player_Rank_UpgradeTimerTick")]
    private void OnUpgradeTimerTick(BaseEventArgs args) {
        UpdateSliderAndTime();
    }

    [EventBinding("Battle_IsInBattle_ValueChange")]
    private void OnBattleStartOrEnd(BaseEventArgs args) {
        UpdateBtn();
    }

    [EventBinding("Player_Lv_Change")]
    [EventBinding("Player_Rank_Change")]
    [EventBinding("Event_Change_Language")]
    private void OnChangeLanguage(BaseEventArgs args) {
        // The handler name mentions language, but level and rank changes also route here to
        // rewrite the level text.
        UpdateLvlText();
    }

    [EventBinding("Player_Exp_Change")]
    [EventBinding("Player_Lv_Change")]
    [EventBinding("Player_Rank_Change")]
    private void OnChangeSlider(BaseEventArgs args) {
        // This is the only path besides OnAwake that reevaluates the spines, and it runs for
        // experience, level and rank changes.
        UpdateSlider();
        CheckPlaySpine();
    }
}
