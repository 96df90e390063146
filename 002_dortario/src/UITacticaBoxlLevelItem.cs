/*
 * Shows the tactical chest's level, experience bar and experience text, read from the tactical
 * data service and the chest config for that level. Awake wires the probability button and fills
 * the view, and the lottery window calls RefreshLevelInfo again after draws.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UITacticaBoxlLevelItem : UIElement
{
    [UIViewBinding]
    private uiUITacticaBoxlLevelItem ui;

    private const string SpineBoneName = "Tx_Lev";
    private const string AnimName = "start";

    protected override async ETTask OnAwake()
    {
        ui.ShowBoxProbBtn.onClick.AddListener(OnShowBoxProbBtnClick);
        RefreshLevelInfo();
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshLevelInfo()
    {
        var tacticalDataService = GameEntity.DataCtrl.Tactical;
        var lv = tacticalDataService.GetChestLv();
        var cfg = TacticalCfgHelper.GetChestCfg(lv);
        // With no config for the level, the view keeps whatever it showed before.
        if (cfg == null)
        {
            return;
        }

        var exp = tacticalDataService.GetChestExp();
        var needExp = cfg.UpgradeNeedExp;
        var isMax = TacticalCfgHelper.IsChestLvMax();

        // Multiplying by 1f forces float division, so 30 of 120 gives 0.25; at max level the bar
        // is set full instead.
        ui.ProgressBar.SetValue(isMax ? 1 : (exp * 1f) / needExp);
        ui.Exp.SetText(isMax ? "已满级" : $"{exp}/{needExp}");
        ui.Level.SetText($"Lv.{lv}");
    }

    /// <summary>
    /// 点击打开概率展示界面.
    /// </summary>
    private void OnShowBoxProbBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UITacticalBoxProbabilityWindow>();
    }
}
