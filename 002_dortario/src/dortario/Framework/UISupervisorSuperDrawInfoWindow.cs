/*
 * Shows the super draw's odds for four supervisor qualities as percentages, plus a tip text built
 * from two config counts. OnAwake hooks the close button and OnDestroy unhooks it. The button
 * closes this window through the UI controller. InitView fills all the texts, and nothing inside
 * the window calls it.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
namespace Dortario.Framework
{
    [UIWindowConfigBinding((int)UIWindowEnum.UISupervisorSuperDrawInfoWindow)]
    public class UISupervisorSuperDrawInfoWindow : UIWindow
    {
        #region Param
        [UIViewBinding]
        uiUISupervisorSuperDrawInfoWindow ui;
        #endregion
        #region Override
        protected override async ETTask OnAwake()
        {
            ui.CloseBtn.AddListener(OnClickCloseBtn);
        }

        protected override void OnDestroy()
        {
            ui.CloseBtn.RemoveListener(OnClickCloseBtn);
        }
        #endregion 
        #region Public
        public void InitView()
        {
            float rateRare = SupervisorConfigHelper.GetSuperDrawRate(SupervisorQuality.Rare);
            float rateEpic = SupervisorConfigHelper.GetSuperDrawRate(SupervisorQuality.Epic);
            float rateLegendary = SupervisorConfigHelper.GetSuperDrawRate(SupervisorQuality.Legendary);
            float rateMythical= SupervisorConfigHelper.GetSuperDrawRate(SupervisorQuality.Mythical);
            // Scaling by 100 and then dividing by the total cancels out, so each value becomes its
            // share of the four-rate sum. For example, 0.6, 0.3, 0.08 and 0.02 become 60, 30, 8
            // and 2, with a total of 100, giving back 0.6, 0.3, 0.08 and 0.02. If all four rates
            // are zero, every quotient is NaN.
            rateRare *= 100f;
            rateEpic *= 100f;
            rateLegendary *= 100f;
            rateMythical *= 100f;

            float total = rateRare + rateEpic + rateLegendary + rateMythical;
            rateRare /= total;
            rateEpic /= total;
            rateLegendary /= total;
            rateMythical /= total;

            // The "0.##%" format multiplies by 100 and keeps at most two decimals, so 0.1234 shows
            // as "12.34%" and 0.6 as "60%".
            ui.RareRate.SetText(rateRare.ToString("0.##%"));
            ui.EpicRate.SetText(rateEpic.ToString("0.##%"));
            ui.LegendaryRate.SetText(rateLegendary.ToString("0.##%"));
            ui.MythicalRate.SetText(rateMythical.ToString("0.##%"));
            // The localized "Supervisor_SuperTips1" text receives the pity count and the
            // cumulative count as its two format arguments, in that order.
            ui.DrawTips.SetTextID("Supervisor_SuperTips1", SupervisorConfigHelper.GetSuperLegendaryPityCount(),SupervisorConfigHelper.GetSuperCumulativeNeedCount());
        }
        #endregion

        #region Private
        void OnClickCloseBtn()
        {
            GameEntity.UICtrl.CloseWindow<UISupervisorSuperDrawInfoWindow>();
        }
        #endregion
    }
}
