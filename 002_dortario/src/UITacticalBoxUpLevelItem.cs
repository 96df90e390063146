/*
 * Shows the tactical chest's level and exp progress, opens the probability window from a button,
 * and plays the level-up animation. Every refresh reads the level and exp straight from the
 * tactical data service. The animation therefore shows new values only if that data already holds
 * them when each step runs. PlayLvUpSpineAnim updates the bar first and the level number later,
 * then hands control back through its callback.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine.UI;

public class UITacticalBoxUpLevelItem : UIElement
{
    [UIViewBinding]
    private uiUITacticalBoxUpLevelItem ui;
    private const string SpineBoneName = "Tx_Lev";
    private const string AnimName = "start";
    private const string ChestLevelUpAnimName = "levelup";

    protected override async ETTask OnAwake()
    {
        ui.ShowBoxProbBtn.onClick.AddListener(OnShowBoxProbBtnClick);
        RefreshLevelInfo();
        // The item starts hidden, with its texts already filled in.
        ui.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshLevelInfo()
    {
        RefreshProgressAndExp();
        RefreshLevel();
    }

    private void RefreshProgressAndExp()
    {
        TacticalEquipDataService service = GameEntity.DataCtrl.Tactical;
        var cfg = TacticalCfgHelper.GetChestCfg(service.GetChestLv());
        if (cfg == null)
        {
            return;
        }

        int currExp = service.GetChestExp();
        int maxExp = cfg.UpgradeNeedExp;
        bool isMaxLevel = TacticalCfgHelper.IsChestLvMax();
        // Below max level the bar is exp over need: 30 of 120 gives 0.25 and "30/120". At max
        // level the bar is full.
        ui.ProgressBar.SetValue(isMaxLevel ? 1f : (currExp * 1f / maxExp));
        ui.Exp.SetText(isMaxLevel ? "已满级" : $"{currExp}/{maxExp}");
    }

    private void RefreshLevel()
    {
        int level = GameEntity.DataCtrl.Tactical.GetChestLv();
        ui.Level.SetText($"Lv.{level}");
    }

    public void PlayLvUpSpineAnim(Action callBack)
    {
        // The bar pulses to 1.3 scale and back, 0.5 s each way, before any value on screen
        // changes.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(ui.ProgressBar.image.rectTransform.DOScale(1.3f, 0.5f));
        sequence.Append(ui.ProgressBar.image.rectTransform.DOScale(1f, 0.5f));
        sequence.OnComplete(() =>
        {
            RefreshProgressAndExp();
            ui.LvBoneFollower.SetBone(SpineBoneName);
            ui.SpineBar.Play(AnimName, 0, false).OnComplete(_ =>
            {
                RefreshLevel();
                ui.SpineChest.Play(ChestLevelUpAnimName, 0, false).OnComplete(trackEntry =>
                {
                    // 还原骨骼
                    ui.LvBoneFollower.bone = null;
                    // Resetting the scale and clearing track 0 with a zero-mix empty animation put
                    // the label and bar back at rest for the next level-up.
                    ui.LvBoneFollower.gameObject.transform.localScale = UnityEngine.Vector3.one;
                    ui.SpineBar.AnimationState.SetEmptyAnimation(0, 0);
                    callBack?.Invoke();
                });
            });
        });
    }

    private void OnShowBoxProbBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UITacticalBoxProbabilityWindow>();
    }
}
