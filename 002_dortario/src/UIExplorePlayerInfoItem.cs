/*
 * Drives a level panel: the level text, an experience progress bar, the level cap text and a
 * looping spine plus bobbing arrow shown when experience is full. OnAwake hides the panel. The
 * spine and arrow share the same show condition, and the arrow runs on a DOTween tweener that is
 * kept in a field so it can be killed before restarting and on destroy.
 */
using Dortario.Framework;
using DG.Tweening;
using Sirenix.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIExplorePlayerInfoItem : UIElement
{
    [UIViewBinding]
    private uiUIExplorePlayerInfoItem ui;
    private Tweener arrowTweener;
    private Vector3 arrowPos;
    private const string SPINE_START = "start";

    protected override async ETTask OnAwake() {
        ui.SetActive(false);
    }

    protected override void OnDestroy() {
        arrowTweener.Kill();
        arrowTweener = null;
    }

    private void RefreshCurrLevelInfo() {
        var lv = GameEntity.DataCtrl.PlayerData.GetLv();
        ui.Level.SetTextID("Common_56", lv);
        var cfg = PlayerCfgHelper.GetPlayerLvCfg(lv);
        // The progress is the fraction of experience toward the next level, for example 30 of 120
        // gives 0.25.
        ui.ProgressBar.SetValue(GameEntity.DataCtrl.PlayerData.GetExp() * 1.0f / cfg.UpgradeNeedExp);
    }

    private void RefreshMaxLevelInfo() {
        ui.MaxLevel.SetTextID("Common_57", PlayerCfgHelper.GetCurrentLvLimit());
    }

    private void updateExpProgressSpine() {
        var isMax = PlayerCfgHelper.IsLvMax();
        var isTrainingUpgrading = GameEntity.DataCtrl.PlayerData.IsRankUpgrading();
        var isExpFull = PlayerCfgHelper.IsExpFull();
        var isLvLimited = PlayerCfgHelper.IsLvMaxWithLimit();

        // The effect shows only when the level is not maxed, no rank upgrade is running,
        // experience is full and the level has reached its current limit.
        var shouldPlaySpine = !isMax && !isTrainingUpgrading && isExpFull && isLvLimited;
        ui.spineLvProgress.gameObject.SetActive(shouldPlaySpine);
        ui.greenArrow.SetActive(shouldPlaySpine);
        if (shouldPlaySpine) {
            ui.spineLvProgress.AnimationState.SetAnimation(0, SPINE_START, true);
            SetGreenArrowAnim();
        }
        else {
            ui.spineLvProgress.AnimationState.ClearTrack(0);
        }
    }

    // 绿色箭头动画
    private void SetGreenArrowAnim() {
        // The old tweener is killed first so two tweens never drive the same transform at once.
        if (arrowTweener != null) {
            arrowTweener.Kill();
            arrowTweener = null;
        }

        ui.greenArrow.rectTransform.anchoredPosition = arrowPos;
        // This moves 18 units up over 0.4665 seconds, with -1 loops in Yoyo mode, so it bobs
        // between arrowPos.y and arrowPos.y + 18 until killed.
        arrowTweener = ui.greenArrow.rectTransform.DOAnchorPosY(
            arrowPos.y + 18,
            0.4665f,
            false
        ).SetLoops(-1, LoopType.Yoyo).Play();
    }
}
