/*
 * Shows one cumulative lottery milestone and lets the player claim it once total draws reach its
 * threshold. InitView builds a reward item from the config row, picks a layout by reward type,
 * flags big prizes, then refreshes the claim state and the spine head. RefreshView reads the
 * shared Christmas data service, which the claim handler writes to before granting the reward.
 * InitView must run first, since RefreshView and both click handlers read currentConfig and
 * reward.
 */
using System;
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UIChristmasLotteryTotalCell : UIElement {
    [UIViewBinding]
    private uiUIChristmasLotteryTotalCell ui;
    /// <summary>
    /// Shared Christmas state: RefreshView and the claim handler read TotalDrawTimes and the per-id
    /// claimed flag from it, and the claim handler sets that flag.
    /// </summary>
    private readonly ChristmasDataService dataService = GameEntity.DataCtrl.Christmas;
    private Data_ChristmasLotteryTotal currentConfig;
    /// <summary>
    /// Built in InitView; also used by the click handlers, the special spine handling and the event
    /// tracking call after a claim.
    /// </summary>
    public BaseRewardItem reward;

    protected override async ETTask OnAwake() {
        // The common background hands off to the reward item's own click behaviour, and the
        // receive background claims the milestone.
        ui.CommonBackground.AddListener(OnClickCommon);
        ui.CanReceiveBackground.AddListener(OnCLickCanReceive);
    }

    protected override void OnDestroy() {
    }

    public void InitView(Data_ChristmasLotteryTotal config) {
        currentConfig = config;
        reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
        // Blueprint rewards use the equip frame, tactical rewards use the quality frame with
        // stars, and all other rewards use the plain icon; the main icon is hidden in the first
        // two layouts.
        switch (reward) {
            case Blueprint_DynamicLv_RewardItem:
                ui.TacticalBackground_Image.SetActive(false);
                ui.EquipBackground_Image.SetActive(true);
                ui.EquipIcon.SetSpritePath(reward.IconPath);
                ui.Icon.SetActive(false);
                break;
            case TacticalRewardItem tacticalRewardItem: {
                ui.TacticalBackground_Image.SetActive(true);
                ui.EquipBackground_Image.SetActive(false);
                ui.Icon.SetActive(false);
                EquipQuality quality = tacticalRewardItem.TacticalConfig.Quality;
                // The template Star already sits in StarArea, so GetStar() - 1 clones make the
                // total match the quality. For example, 3 stars needs 2 clones.
                for (int i = 0; i < quality.GetStar() - 1; ++i) {
                    Object.Instantiate(ui.Star.gameObject, ui.StarArea.transform);
                }

                ui.TacticalBackground_Image.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(tacticalRewardItem.TacticalConfig.Quality));
                ui.TaticalIcon.SetSpritePath(tacticalRewardItem.TacticalConfig.IconPath);
                break;
            }
            default:
                ui.TacticalBackground_Image.SetActive(false);
                ui.EquipBackground_Image.SetActive(false);
                ui.Icon.SetSpritePath(reward.IconPath);
                break;
        }

        ui.Count_MyText.SetText($"x{currentConfig.RewardNumber}");
        ui.Point_MyText.SetText(currentConfig.TotalCount.ToString());
        ui.imgQuality.SetSpritePath(reward.QualityBgPath);
        // With 10 entries in LotteryTotalItemDict, ids 10 and 9 get the big prize animation, but
        // only while GetTotalRewardState reports them unclaimed.
        bool isBigPrize = (config.Id == ChristmasCfgHelper.LotteryTotalItemDict.Count ||
                           config.Id == ChristmasCfgHelper.LotteryTotalItemDict.Count - 1) &&
                          !GameEntity.DataCtrl.Christmas.GetTotalRewardState(config.Id);
        ui.BigPrizeSpine.SetActive(isBigPrize);
        RefreshView();
        ProcessSpecialRewardType();
    }

    public void RefreshView() {
        // There are three states: a claimed milestone shows the check mark; an unclaimed one below
        // the threshold hides all markers; an unclaimed one at or above the threshold shows the
        // red dot and the receive button.
        if (dataService.GetTotalRewardState(currentConfig.Id)) {
            ui.RedDot.SetActive(false);
            ui.CheckedBackground.SetActive(true);
            ui.CanReceiveBackground.SetActive(false);
        } else {
            // For a TotalCount of 50, 49 draws keep the milestone locked and 50 draws make it
            // claimable.
            if (dataService.TotalDrawTimes < currentConfig.TotalCount) {
                ui.RedDot.SetActive(false);
                ui.CheckedBackground.SetActive(false);
                ui.CanReceiveBackground.SetActive(false);
            } else {
                ui.RedDot.SetActive(true);
                ui.CheckedBackground.SetActive(false);
                ui.CanReceiveBackground.SetActive(true);
            }
        }
    }

    private void ProcessSpecialRewardType() {
        // Only avatar rewards and role piece props resolve to an avatar id; other rewards leave
        // spineHead untouched.
        if (reward.RewardType == RewardTypeEnum.Avatar) {
            int avatarId = ((AvatarRewardItem)reward).AvatarId;
            UpdateSpineAndStreamLight(avatarId);
        } else {
            if (reward is GamePropsRewardItem rewardItem) {
                if (rewardItem.PropType == GamePropsTypeEnum.RolePiece) {
                    int avatarId = PlayerCfgHelper.GetRoleAvatarId(((RolePiecePropDetail)rewardItem.PropDetail)
                        .RoleId);
                    UpdateSpineAndStreamLight(avatarId);
                }
            }
        }
    }

    private void UpdateSpineAndStreamLight(int avatarId) {
        // The animation starts in the load callback, so the skeleton data is set before Play runs;
        // it loops on track 0.
        if (PlayerCfgHelper.IsAvatarHasSpine(avatarId)) {
            ui.spineHead.SetActive(true);
            ui.spineHead.SetDataAsset(PlayerCfgHelper.GetAvatarSpinePath(avatarId), "default", () => {
                ui.spineHead.Play(PlayerCfgHelper.GetAvatarSpineAnimName(avatarId), 0, true);
            });
        } else {
            ui.spineHead.SetActive(false);
        }
    }

    private void OnClickCommon() {
        reward.OnClick(ui.CommonBackground.transform);
    }

    private void OnCLickCanReceive() {
        // This repeats RefreshView's threshold check, so a click below the required draw count
        // grants nothing.
        if (dataService.TotalDrawTimes < currentConfig.TotalCount) {
            return;
        }

        // The claimed flag is set and the receive event raised before any reward is granted.
        dataService.SetTotalRewardState(this.currentConfig.Id, true);
        GameEntity.EventCtrl.TriggerEvent("Christmas_ReceiveTotalReward");
        // The big prize skips BaseRewardItem granting: its props go straight into the backpack,
        // and the skin award window shows the first prop parameter.
        if (currentConfig.Id == ChristmasCfgHelper.LotteryBigPrize.Id) {
            GameEntity.EventCtrl.TriggerEvent("Christmas_ReceiveBigPrize");
            
            GameEntity.BackpackCtrl.AddProps(currentConfig.RewardId, currentConfig.RewardNumber);
            GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>((win) => {
                win.InitView(GamePropCfgHelper.GetPropParams(currentConfig.RewardId)[0]);
            });
        } else {
            bool fly = true;
            BaseRewardItem item =
                BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
            // Role pieces, tactical equipment and pets each open their own award window, call
            // RewardGet(false) and clear fly.
            if (item.RewardType == RewardTypeEnum.GameProps &&
                GamePropCfgHelper.GetPropType(item.PropId) == GamePropsTypeEnum.RolePiece) {
                GameEntity.UICtrl.OpenWindow<UISkinAwardWindow>((win) => {
                    win.InitView(GamePropCfgHelper.GetPropParams(item.PropId)[0]);
                });
                item.RewardGet(false);
                fly = false;
            } else if (item.RewardType == RewardTypeEnum.TacticalEquip) {
                TacticalRewardItem tacRewardItem = item as TacticalRewardItem;
                GameEntity.UICtrl.OpenWindow<UITacticalAwardWindow>((win) => {
                    win.InitView(tacRewardItem.TacticalId);
                });
                item.RewardGet(false);
                fly = false;
            } else if (item.RewardType == RewardTypeEnum.Pet) {
                Data_Reward config = RewardCfgHelper.GetCfgByID(item.AwardPropId);
                GameEntity.UICtrl.OpenWindow<UIPetBoxOpenWindow>((win) => {
                    // The pet quality comes from the first param of the reward config looked up by
                    // AwardPropId.
                    win.InitView(config.PropId, (EquipQuality)config.Params[0]);
                });
                item.RewardGet(false);
                fly = false;
            }

            if (fly) {
                // All other reward types are granted with the fly effect starting at the receive
                // button's world position.
                item.RewardGet(true, 1, ui.CanReceiveBackground.transform.position);
            }
        }

        // This tracks the reward built in InitView, then refreshes so the cell shows its claimed
        // state.
        GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.christmaslottery,reward);
        RefreshView();
    }

    public void PlayZoomInAnim() {
        RectTransform rectTransform = ui.CommonBackground.GetComponent<RectTransform>();
        // Killing the tween without completing it and resetting the scale to 1 stops repeated
        // calls from stacking. The tween grows to 1.4 over 0.3 s and yoyos back, 0.6 s in total.
        rectTransform.DOKill(false);
        rectTransform.localScale = Vector3.one;
        rectTransform
            .DOScale(1.4f, 0.3f)
            .SetLoops(2, LoopType.Yoyo);
    }

    /// <summary>
    /// Refreshes this cell whenever a big prize claim raises the event.
    /// </summary>
    [EventBinding("Christmas_ReceiveBigPrize")]
    private void OnReceiveBigPrize(BaseEventArgs args) {
        RefreshView();
    }
}
