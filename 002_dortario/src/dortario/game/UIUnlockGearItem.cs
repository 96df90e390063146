/*
 * List card for one unlocked gear. InitView stores the gear and fills the quality background, gear
 * icon and income bonus text. A tap opens the gear detail window for the stored gear, so InitView
 * must run before the first tap.
 */
using Dortario.Framework;

namespace Dortario.Game
{
    public class UIUnlockGearItem: UIElement
    {
        [UIViewBinding] private uiUIUnlockGearItem ui;
        
        private GearInfo m_GearInfo;
            
        protected override async ETTask OnAwake()
        {
            ui.Btn.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
            
        }

        public void InitView(GearInfo gear)
        {
            m_GearInfo = gear;

            ui.Bg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(gear.Quality));

            ui.imgGear.SetSpritePath(BlueprintCfgHelper.GetGearIconPath(gear.GearId));
            // The bonus is shown as "+", then the dynamically formatted percentage, then "%".
            ui.txtIncomeAddition.SetText("+" + UnitUtils.ConvertCurrencyFormatDynamic(gear.IncomeAdditionPercent) + "%");
        }

        void OnClick()
        {
            GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>(win =>
            {
                win.InitView(m_GearInfo, false);
            });
        }
    }
}
