/*
 * Shows one reward row of the slot machine: it prints the reward chance as a percentage and the
 * prop icon. Timed-income props show their count as minutes, and all other props show it with an
 * "x".
 */
using ET;
using Dortario.Game;

namespace Dortario.Framework
{
    public class UISlotFinishInfoItem : UIElement
    {
        [UIViewBindingAttribute]
        private uiUISlotFinishInfoItem ui;

        protected override async ETTask OnAwake()
        {
        }
        protected override void OnDestroy()
        {
        }

        public void InitView(Data_SlotMachineReward cfg)
        {
            // RewardRatio is divided by 1000 and then multiplied by 100. For example, a ratio of
            // 250 becomes 0.25 and is shown as "25%".
            ui.procentageTxt.SetText($"{cfg.RewardRatio / 1000f * 100f}%");
            ui.propIcon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(cfg.PropId));

            bool isTimerProp = GamePropCfgHelper.GetPropType(cfg.PropId) == GamePropsTypeEnum.CurrencyTimeIncome;
            // The prefix and suffix depend on the prop type. A count of 30 shows as "x30" for an
            // ordinary prop and "30min" for a CurrencyTimeIncome prop.
            string txt = (isTimerProp ? "" : "x") + $"{cfg.PropCount}";
            if (isTimerProp)
            {
                txt += "min";
            }
            ui.propCount.SetText(txt);
        }
    }
}
