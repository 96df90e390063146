/*
 * Panel for a proficiency upgrade in progress: it shows elapsed progress, remaining time, the
 * diamond price to finish now, and a time reduction through the video button.
 * UpdateCountDownAndCost recomputes everything from the stored start time, the configured minutes
 * for the current level and GameEntity.DateTime.Now. It runs from RefreshUI and on every
 * Blueprint_ProficiencyLv_UpgradeTimerTick event. Finishing immediately recomputes the price from
 * the helper's left seconds and completes only if CostProps succeeds.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIUpgradingAreaItem : UIElement
{
    [UIViewBinding] private uiUIUpgradingAreaItem ui;

    protected override async ETTask OnAwake()
    {
        ui.ImmediatelyCompleteBtn.onClick.AddListener(OnImmediatelyCompleteBtnClick);
        ui.SubTimeBtn.AddListener(OnSubTimeBtnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshUI()
    {
        RefreshUpgradeCostInfo();
        UpdateCountDownAndCost();
    }

    private void RefreshUpgradeCostInfo()
    {
        Image image = ui.CostPropIcon;
        PropsIdEnum costPropId = PropsIdEnum.Diamond;
        image.SetPropSprite(costPropId);
        ui.NotEnoughPropIcon.SetPropSprite(costPropId);
    }

    private void UpdateCountDownAndCost()
    {
        var lv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();
        System.DateTime startTime = GameEntity.DataCtrl.Blueprint.GetProficiencyLvUpgradeStartTime();
        var totalMinutes = BlueprintCfgHelper.GetShopProficiencyLvUpgradeNeedMinutes(lv);
        // Duration always equals the configured minutes. Example: a 30-minute upgrade started 10
        // minutes ago gives progress 600/1800 ≈ 0.33 and 20 minutes left.
        System.DateTime endTime = startTime.AddMinutes(totalMinutes);
        var duration = endTime - startTime;
        var passTime = GameEntity.DateTime.Now - startTime;
        var leftTime = endTime - GameEntity.DateTime.Now;

        int immediatelyCompleteCost =
            BlueprintCfgHelper.GetImmediatelyUpgradeCostDiamondCountBySeconds(leftTime.TotalSeconds);
        var enough = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, immediatelyCompleteCost);

        ui.TimeProgress.SetValue((float)(passTime.TotalSeconds / duration.TotalSeconds));
        ui.CountDown.SetText(TimeFormatUtils.ToString(leftTime.TotalSeconds));

        // Exactly one of the two buttons shows, depending on affordability, and both count texts
        // get the same cost.
        ui.ImmediatelyCompleteBtn.gameObject.SetActive(enough);
        ui.NotEnoughBtn.gameObject.SetActive(!enough);
        ui.CostPropCount.SetCurrencyCountText(immediatelyCompleteCost);
        ui.NotEnoughPropCount.SetCurrencyCountText(immediatelyCompleteCost);
        ui.SubTime.SetText("-"+TimeFormatUtils.ToString((double)BlueprintCfgHelper.GetWatchAdSubtractUpgradeSeconds()));
    }

    private void OnImmediatelyCompleteBtnClick()
    {
        // The price is recomputed from the helper's left seconds at click time, not from the value
        // last displayed.
        var cost = BlueprintCfgHelper.GetImmediatelyUpgradeCostDiamondCountBySeconds(BlueprintCfgHelper
            .GetShopProficiencyLvUpgradeLeftSeconds());

        // Completion happens only when CostProps returns true.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, cost))
        {
            GameEntity.Blueprint.FinishUpgradeProficiencyLv();
        }
    }

    private void OnSubTimeBtnClick()
    {
        // Passes the same configured seconds that the SubTime label shows with a leading minus.
        GameEntity.Blueprint.UpgradeProficiencyLvSpeedUp(BlueprintCfgHelper
            .GetWatchAdSubtractUpgradeSeconds());
    }

    [EventBinding("Blueprint_ProficiencyLv_UpgradeTimerTick")]
    private void OnUpgradeCountDownUpdate(BaseEventArgs args)
    {
        UpdateCountDownAndCost();
    }
}
